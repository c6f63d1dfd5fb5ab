using System;
using System.ServiceModel;

namespace SynoVex.Utility.WCF
{
    /// <summary>
    /// One channel of a factory, for one or a few calls; Dispose closes it, or aborts it when it
    /// is faulted or fails to close.
    /// </summary>
    public class ServiceHolder<T> : IDisposable
    {
        private readonly T m_Proxy;

        public ServiceHolder(ChannelFactory<T> factory, TimeSpan operationTimeout)
        {
            m_Proxy = factory.CreateChannel();
            ((IContextChannel)m_Proxy).OperationTimeout = operationTimeout;
        }

        public T Proxy
        {
            get { return m_Proxy; }
        }

        public void Dispose()
        {
            var channel = (ICommunicationObject)m_Proxy;
            if (channel.State == CommunicationState.Faulted)
            {
                channel.Abort();
                return;
            }
            try
            {
                channel.Close();
            }
            catch
            {
                channel.Abort();
            }
        }
    }
}
