using System;

namespace SynoVex.Utility.ViewModels.Attributes
{
    /// <summary>Marks a view model that views refer to by its type.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelReferenceAttribute : Attribute
    {
    }
}
