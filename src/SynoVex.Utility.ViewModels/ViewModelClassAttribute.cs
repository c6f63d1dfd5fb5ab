using System;

namespace SynoVex.Utility.ViewModels
{
    /// <summary>Names the view that shows the marked view model.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelClassAttribute : Attribute
    {
        public string RefViewName { get; set; }
    }
}
