/*
 * Times each call through the correlation state WCF hands between an inspector's paired methods.
 * The first method creates a Call, which starts its stopwatch; the second gets that Call back and
 * writes one trace line with the side, the action and the elapsed milliseconds. One Inspector
 * class serves both the client runtime and the dispatch runtime.
 */
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace SynoVex.Utility.WCF.StopwatchTrace
{
    /// <summary>
    /// Traces (Trace.TraceInformation) the action and the duration of each call, on the client
    /// from request sent to reply received, on the service from request received to reply sent.
    /// </summary>
    public class StopwatchTraceBehavior : IEndpointBehavior
    {
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            clientRuntime.MessageInspectors.Add(new Inspector());
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.DispatchRuntime.MessageInspectors.Add(new Inspector());
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void Validate(ServiceEndpoint endpoint) { }

        private sealed class Call
        {
            public readonly string Action;
            /// <summary>
            /// Started when the Call is built, so the time runs from the first inspector method.
            /// </summary>
            public readonly Stopwatch Stopwatch = Stopwatch.StartNew();

            public Call(string action)
            {
                Action = action;
            }

            public void Trace(string side, Message reply)
            {
                // Writes a line such as "Client Foo/Bar: 42 ms (fault)"; a null reply is not
                // treated as a fault, and the check keeps it from failing the trace.
                System.Diagnostics.Trace.TraceInformation("{0} {1}: {2} ms{3}", side, Action, Stopwatch.ElapsedMilliseconds, reply != null && reply.IsFault ? " (fault)" : "");
            }
        }

        private sealed class Inspector : IClientMessageInspector, IDispatchMessageInspector
        {
            public object BeforeSendRequest(ref Message request, IClientChannel channel)
            {
                // The returned Call is the correlation state WCF passes to AfterReceiveReply for
                // this request.
                return new Call(request.Headers.Action);
            }

            public void AfterReceiveReply(ref Message reply, object correlationState)
            {
                ((Call)correlationState).Trace("Client", reply);
            }

            public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
            {
                // Same on the service side, paired with BeforeSendReply.
                return new Call(request.Headers.Action);
            }

            public void BeforeSendReply(ref Message reply, object correlationState)
            {
                ((Call)correlationState).Trace("Service", reply);
            }
        }
    }
}
