/*
 * Data carrier for a message: payload, sending view model and handled flag.
 */
namespace SynoVex.Utility.ViewModels
{
    public class MessageArgs
    {
        public bool Handled { get; set; }
        public ViewModelBase Source { get; set; }
        public object Data { get; set; }
    }
}
