/*
 * Hosts a WCF test service on a free loopback port and calls it through clients set up with the
 * same serialization replacer, exception-marshalling and stopwatch-trace behaviours as the
 * service. The plain host is shared by one test class through an xUnit fixture, while the
 * user-name test builds its own host. The tests check the results, the timeout and channel closing
 * that ServiceHolder handles, trace lines from both ends, server exceptions rethrown on the
 * client, and password checks by the service's validator.
 */
using System;
using System.Diagnostics;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Xml;
using SynoVex.Utility.WCF;
using SynoVex.Utility.WCF.ClearText;
using SynoVex.Utility.WCF.ExceptionMarshalling;
using SynoVex.Utility.WCF.StopwatchTrace;
using Xunit;

namespace SynoVex.Utility.Tests
{
    [ServiceContract]
    public interface ITestService
    {
        [OperationContract]
        int[] Split(string csv);

        [OperationContract]
        void Fail();

        [OperationContract]
        string WhoAmI();
    }

    public class TestService : ITestService
    {
        public int[] Split(string csv)
        {
            // Each comma-separated piece is parsed as an int in input order, so "3,1,2" gives 3,
            // 1, 2.
            return Array.ConvertAll(csv.Split(','), int.Parse);
        }

        public void Fail()
        {
            // The parameter name and message are what the client tests look for after the
            // exception crosses the wire.
            throw new ArgumentOutOfRangeException("idLot", "out of range on the server");
        }

        public string WhoAmI()
        {
            // Returns the user name that the service's validator accepted for this call.
            return ServiceSecurityContext.Current.PrimaryIdentity.Name;
        }
    }

    public class TestValidator : UserNamePasswordValidator
    {
        public override void Validate(string userName, string password)
        {
            // Any other pair throws, which the client sees as a communication failure.
            if (userName != "lecteur" || password != "s3cret")
            {
                throw new SecurityTokenException("Unknown user name or bad password");
            }
        }
    }

    /// <summary>
    /// A test service on a localhost port, with the behaviours the client's ServiceFactory adds, on both sides.
    /// </summary>
    public class WcfHost : IDisposable
    {
        public readonly Uri Uri;
        public readonly ServiceHost Host;

        public WcfHost(Binding binding, UserNamePasswordValidator validator)
        {
            // Binding to port 0 lets the operating system pick a free port. Stopping the listener
            // releases that port so the service host can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Uri = new Uri("http://localhost:" + port + "/TestService.svc");
            Binding = binding;

            Host = new ServiceHost(typeof(TestService));
            // The same Configure runs on each client factory's endpoint, so both ends carry
            // matching behaviours.
            Configure(Host.AddServiceEndpoint(typeof(ITestService), binding, Uri));
            // A null validator leaves user-name authentication at its default; the plain host
            // passes null.
            if (validator != null)
            {
                Host.Credentials.UserNameAuthentication.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Custom;
                Host.Credentials.UserNameAuthentication.CustomUserNamePasswordValidator = validator;
            }
            // Opening in the constructor means the service listens before any test creates a
            // factory.
            Host.Open();
        }

        public Binding Binding { get; private set; }

        public ChannelFactory<ITestService> CreateFactory()
        {
            // Each call builds a new factory, and the caller must Abort it when done.
            var factory = new ChannelFactory<ITestService>(Binding, new EndpointAddress(Uri));
            Configure(factory.Endpoint);
            return factory;
        }

        private static void Configure(ServiceEndpoint endpoint)
        {
            SerializationReplacer.Replace(endpoint);
            endpoint.Behaviors.Add(new ExceptionMarshallingBehavior());
            endpoint.Behaviors.Add(new StopwatchTraceBehavior());
        }

        public void Dispose()
        {
            // Abort tears the host down at once without waiting for calls in progress.
            Host.Abort();
        }
    }

    /// <summary>
    /// Text over HTTP: the ClearUsernameBinding's encoding and transport, without its security element.
    /// </summary>
    public sealed class PlainWcfHost : WcfHost
    {
        public PlainWcfHost() : base(new CustomBinding(new TextMessageEncodingBindingElement(), new HttpTransportBindingElement()), null)
        {
        }
    }

    /// <summary>
    /// xUnit creates one PlainWcfHost for all tests in this class and disposes it after the last
    /// one.
    /// </summary>
    public class WcfTests : IClassFixture<PlainWcfHost>
    {
        private readonly WcfHost m_Host;

        public WcfTests(PlainWcfHost host)
        {
            m_Host = host;
        }

        [Fact]
        public void CallThroughServiceHolderReturnsTheResultAndTracesItsDuration()
        {
            var trace = new StringWriter();
            var listener = new TextWriterTraceListener(trace);
            // The listener is global to Trace, so it is removed in the finally block to keep other
            // tests' output out of this writer.
            Trace.Listeners.Add(listener);
            var factory = m_Host.CreateFactory();
            ICommunicationObject channel;
            try
            {
                using (var holder = new ServiceHolder<ITestService>(factory, TimeSpan.FromSeconds(30)))
                {
                    Assert.Equal(new[] { 3, 1, 2 }, holder.Proxy.Split("3,1,2"));
                    // The timeout passed to ServiceHolder becomes the proxy channel's
                    // OperationTimeout.
                    Assert.Equal(TimeSpan.FromSeconds(30), ((IContextChannel)holder.Proxy).OperationTimeout);
                    // The channel is kept so its state can be checked after the holder has been
                    // disposed and has closed it.
                    channel = (ICommunicationObject)holder.Proxy;
                }
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                factory.Abort();
            }
            Assert.Equal(CommunicationState.Closed, channel.State);
            // The client and service behaviours each write a line with the action and the elapsed
            // milliseconds.
            Assert.Matches(@"Client http://tempuri.org/ITestService/Split: \d+ ms", trace.ToString());
            Assert.Matches(@"Service http://tempuri.org/ITestService/Split: \d+ ms", trace.ToString());
        }

        [Fact]
        public void ServiceExceptionTravelsInTheFaultAndIsRethrownOnTheClient()
        {
            // Mono's client turns a fault into an exception before its message inspectors run, so
            // the service's fault is taken raw and handed to the behaviour's client inspector.
            var factory = m_Host.Binding.BuildChannelFactory<IRequestChannel>();
            try
            {
                factory.Open();
                var channel = factory.CreateChannel(new EndpointAddress(m_Host.Uri));
                channel.Open();
                // The request is built by hand with the binding's message version. MessageId and
                // ReplyTo are set as a proxy would set them for a request-reply call.
                var request = Message.CreateMessage(m_Host.Binding.MessageVersion, "http://tempuri.org/ITestService/Fail",
                    XmlReader.Create(new StringReader("<Fail xmlns=\"http://tempuri.org/\"/>")));
                request.Headers.MessageId = new UniqueId();
                request.Headers.ReplyTo = new EndpointAddress(EndpointAddress.AnonymousUri);
                Message reply = channel.Request(request);
                Assert.True(reply.IsFault);

                // The client inspector is called directly with no correlation state. It must
                // rethrow the exception carried in the fault, keeping its type and parameter name.
                var e = Assert.Throws<ArgumentOutOfRangeException>(() => new ExceptionMarshallingBehavior.ClientInspector().AfterReceiveReply(ref reply, null));
                Assert.Equal("idLot", e.ParamName);
                // StartsWith is used because ArgumentOutOfRangeException appends the parameter
                // name to its message.
                Assert.StartsWith("out of range on the server", e.Message);
            }
            finally
            {
                factory.Abort();
            }
        }
    }

    /// <summary>
    /// Runs on .NET Framework only: Mono 6.8 has no AllowInsecureTransport and no TransportSecurityBindingElement.
    /// </summary>
    public sealed class NotOnMonoFactAttribute : FactAttribute
    {
        public NotOnMonoFactAttribute()
        {
            // The Mono.Runtime type exists only under Mono. Setting Skip makes xUnit report the
            // test as skipped instead of running it.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Skip = "Mono's WCF lacks the transport security element";
            }
        }
    }

    public class ClearUsernameBindingTests
    {
        [NotOnMonoFact]
        public void UserNameAndPasswordAreCheckedByTheServiceValidator()
        {
            // This host gets its own port and is torn down when the using block ends.
            using (var host = new WcfHost(new ClearUsernameBinding(), new TestValidator()))
            {
                var factory = host.CreateFactory();
                factory.Credentials.UserName.UserName = "lecteur";
                factory.Credentials.UserName.Password = "s3cret";
                using (var holder = new ServiceHolder<ITestService>(factory, TimeSpan.FromSeconds(30)))
                {
                    Assert.Equal("lecteur", holder.Proxy.WhoAmI());
                    // Server exceptions are also rethrown with their type over the secured
                    // binding.
                    Assert.Throws<ArgumentOutOfRangeException>(() => holder.Proxy.Fail());
                }

                var refused = host.CreateFactory();
                refused.Credentials.UserName.UserName = "lecteur";
                refused.Credentials.UserName.Password = "wrong";
                using (var holder = new ServiceHolder<ITestService>(refused, TimeSpan.FromSeconds(30)))
                {
                    // A refused password may surface as any subtype of CommunicationException, so
                    // ThrowsAny is used.
                    Assert.ThrowsAny<CommunicationException>(() => holder.Proxy.WhoAmI());
                }
                factory.Abort();
                refused.Abort();
            }
        }
    }
}
