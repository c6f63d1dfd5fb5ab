/*
 * Carries a service-side exception to the client as the exception itself. On the service,
 * ErrorHandler turns any exception into a receiver fault whose detail is the exception written by
 * a NetDataContractSerializer. On the client, ClientInspector looks in each fault reply for a
 * detail of that name and namespace and throws the object it reads back. Both sides get the
 * serializer from CreateSerializer.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("SynoVex.Utility.Tests")]

namespace SynoVex.Utility.WCF.ExceptionMarshalling
{
    /// <summary>
    /// On the service, puts the exception an operation throws in the fault, serialized whole; on
    /// the client, throws that exception again, as the server's type, in place of a FaultException.
    /// Add it to the endpoints on both sides, or to the service's behaviours.
    /// </summary>
    public class ExceptionMarshallingBehavior : IEndpointBehavior, IServiceBehavior
    {
        private const string Namespace = "urn:SynoVex.Utility.WCF.ExceptionMarshalling";
        private const string DetailName = "MarshalledException";

        /// <summary>
        /// The same root name and namespace are used to write the detail and to recognise it;
        /// changing either on one side only makes the client fall back to an ordinary
        /// FaultException.
        /// </summary>
        private static XmlObjectSerializer CreateSerializer()
        {
            return new NetDataContractSerializer(DetailName, Namespace);
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new ClientInspector());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new ErrorHandler());
        }

        /// <summary>
        /// Service-wide use: every channel dispatcher of the host gets a handler; with the
        /// behaviour on an endpoint as well, a dispatcher gets two, each building the same fault.
        /// </summary>
        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channelDispatcher in serviceHostBase.ChannelDispatchers)
            {
                channelDispatcher.ErrorHandlers.Add(new ErrorHandler());
            }
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void Validate(ServiceEndpoint endpoint) { }
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters) { }
        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase) { }

        private sealed class ErrorHandler : IErrorHandler
        {
            public bool HandleError(Exception error)
            {
                // Returns false, so the error is not marked as handled and WCF keeps its default
                // behaviour for it.
                return false;
            }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                // Receiver fault with the exception's message as reason and the whole exception as
                // detail, written under DetailName in Namespace, which is what ClientInspector
                // looks for.
                MessageFault messageFault = MessageFault.CreateFault(FaultCode.CreateReceiverFaultCode(DetailName, Namespace), new FaultReason(error.Message), error, CreateSerializer());
                fault = Message.CreateMessage(version, messageFault, Namespace + "/Fault");
            }
        }

        internal sealed class ClientInspector : IClientMessageInspector
        {
            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                return null;
            }

            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
                if (!reply.IsFault)
                {
                    return;
                }
                // A message can be read only once and buffering reads it, so reply is swapped for
                // a fresh copy that the channel still gets when nothing is thrown, and a second
                // copy is parsed here.
                MessageBuffer buffer = reply.CreateBufferedCopy(int.MaxValue);
                reply = buffer.CreateMessage();
                MessageFault fault = MessageFault.CreateFault(buffer.CreateMessage(), int.MaxValue);
                if (fault.HasDetail)
                {
                    using (var reader = fault.GetReaderAtDetailContents())
                    {
                        // Faults with another detail, or none, pass through and surface as WCF's
                        // usual fault exceptions.
                        if (reader.IsStartElement(DetailName, Namespace))
                        {
                            // Thrown from the inspector, the exception reaches the code that
                            // called the proxy method, with its server-side type.
                            throw (Exception)CreateSerializer().ReadObject(reader);
                        }
                    }
                }
            }
        }
    }
}
