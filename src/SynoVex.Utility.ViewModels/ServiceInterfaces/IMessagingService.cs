namespace SynoVex.Utility.ViewModels.ServiceInterfaces
{
    /// <summary>
    /// This interface provides a messaging API through which ViewModels can message one another.
    /// </summary>
    public interface IMessagingService
    {
        /// <summary>
        /// The sending view model passes itself as myViewModel alongside the message.
        /// </summary>
        void BubbleMessage(object myViewModel, MessageArgs messageArgs);
    }
}
