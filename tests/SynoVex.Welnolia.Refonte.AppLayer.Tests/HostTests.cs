/*
 * Tests that the application host opens on a free loopback port and that clients built the way the
 * real client builds them can reach it. The first test opens the host in plain mode, checks that
 * every host is Opened and that each contract is served at its own .svc address, then calls the
 * diagnostics service. The second test opens the real binding with the user validator. It checks
 * that a right password runs the call as that user and that a wrong one is refused. Both tests
 * abort every host in a finally block, so a failed assertion still frees the port.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using SynoVex.Utility.WCF;
using SynoVex.Utility.WCF.ExceptionMarshalling;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using Xunit;

namespace SynoVex.Welnolia.Refonte.AppLayer.Tests
{
    public class HostTests
    {
        private static string FreeBaseUrl()
        {
            // Port 0 asks the operating system for an unused port, which is then read back from
            // the bound endpoint.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            // The probe is stopped so the port is free again for AppHost to bind.
            probe.Stop();
            return "http://localhost:" + port + "/Calipse";
        }

        /// <summary>A channel set up as the client's ServiceFactory sets its own, on the host's binding.</summary>
        private static ChannelFactory<T> CreateFactory<T>(string baseUrl, bool plain)
        {
            // Substring(1) drops the interface's leading letter, so IDiagnosticsService maps to
            // DiagnosticsService.svc, the same address the first test finds on the host.
            var uri = new Uri(baseUrl + "/" + typeof(T).Name.Substring(1) + ".svc");
            // The binding comes from AppHost.CreateBinding with the same plain flag the host was
            // opened with, so client and host agree on security.
            var factory = new ChannelFactory<T>(AppHost.CreateBinding(uri, plain), new EndpointAddress(uri));
            SerializationReplacer.Replace(factory);
            factory.Endpoint.Behaviors.Add(new ExceptionMarshallingBehavior());
            return factory;
        }

        /// <summary>Mono's WCF can't open the ClearUsernameBinding: the host is opened in its plain mode (no login).</summary>
        [Fact]
        public void HostOpensEveryServiceAtItsNameAndTheDiagnosticsServiceAnswers()
        {
            string baseUrl = FreeBaseUrl();
            var hosts = AppHost.Open(baseUrl, true, Users.Validator());
            try
            {
                // All endpoints of all hosts are flattened into address strings, so the checks
                // below do not depend on which host serves which contract.
                var addresses = hosts.SelectMany(h => h.Description.Endpoints).Select(e => e.Address.Uri.ToString()).ToList();
                Assert.All(hosts, h => Assert.Equal(CommunicationState.Opened, h.State));
                Assert.Contains(baseUrl + "/DiagnosticsService.svc", addresses);
                Assert.Contains(baseUrl + "/UtilisateurService.svc", addresses);
                Assert.Contains(baseUrl + "/ListDataService.svc", addresses);
                // The count of distinct addresses must equal the total number of contracts over
                // all service types, so no two contracts share an address.
                Assert.Equal(AppHost.ServiceTypes.SelectMany(AppHost.Contracts).Count(), addresses.Distinct().Count());

                var factory = CreateFactory<IDiagnosticsService>(baseUrl, true);
                using (var holder = new ServiceHolder<IDiagnosticsService>(factory, TimeSpan.FromSeconds(30)))
                {
                    holder.Proxy.CallTest();
                    // The host runs in this process, so the server name it reports must be this
                    // machine's name.
                    Assert.Equal(Environment.MachineName, holder.Proxy.GetWebServerName());
                }
                factory.Abort();
            }
            finally
            {
                // Hosts are aborted rather than closed, which tears them down at once without
                // waiting for open sessions.
                foreach (var host in hosts)
                {
                    host.Abort();
                }
            }
        }

        /// <summary>The real binding, on .NET Framework: the validator lets the right password in, under the user's principal.</summary>
        [NotOnMonoFact]
        public void ClearUsernameHostChecksThePasswordAndRunsTheCallAsTheUser()
        {
            string baseUrl = FreeBaseUrl();
            // Passing false opens the credential-checking binding rather than the plain one.
            var hosts = AppHost.Open(baseUrl, false, Users.Validator());
            try
            {
                var factory = CreateFactory<IUtilisateurService>(baseUrl, false);
                // Credentials must be set on the factory before the holder creates the channel
                // from it.
                factory.Credentials.UserName.UserName = "jdupont";
                factory.Credentials.UserName.Password = "Secret";
                using (var holder = new ServiceHolder<IUtilisateurService>(factory, TimeSpan.FromSeconds(30)))
                {
                    // The returned name equals the login, which shows the call ran under the
                    // validated user's principal.
                    Assert.Equal("jdupont", holder.Proxy.GetCurrentUserSecurityInfo().Name);
                }

                // A separate factory is used so the refused credentials do not affect the accepted
                // one above.
                var refused = CreateFactory<IDiagnosticsService>(baseUrl, false);
                refused.Credentials.UserName.UserName = "jdupont";
                refused.Credentials.UserName.Password = "wrong";
                using (var holder = new ServiceHolder<IDiagnosticsService>(refused, TimeSpan.FromSeconds(30)))
                {
                    // Any CommunicationException is accepted, since security faults such as
                    // MessageSecurityException derive from it.
                    Assert.ThrowsAny<CommunicationException>(() => holder.Proxy.CallTest());
                }
                factory.Abort();
                refused.Abort();
            }
            finally
            {
                foreach (var host in hosts)
                {
                    host.Abort();
                }
            }
        }
    }

    /// <summary>Runs on .NET Framework only: Mono 6.8's WCF lacks the ClearUsernameBinding's security element.</summary>
    public sealed class NotOnMonoFactAttribute : FactAttribute
    {
        public NotOnMonoFactAttribute()
        {
            // Type.GetType returns non-null for Mono.Runtime only under Mono, and setting Skip
            // makes xUnit report the test as skipped.
            if (Type.GetType("Mono.Runtime") != null)
            {
                Skip = "Mono's WCF lacks the transport security element";
            }
        }
    }
}
