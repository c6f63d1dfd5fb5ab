using System.ComponentModel;

namespace SynoVex.Utility.ViewModels
{
    public static class PropertyObserver
    {
        /// <summary>
        /// Lets the source type be inferred from the argument instead of written out.
        /// </summary>
        public static PropertyObserver<TPropertySource> New<TPropertySource>(TPropertySource propertySource)
            where TPropertySource : INotifyPropertyChanged
        {
            return new PropertyObserver<TPropertySource>(propertySource);
        }
    }
}
