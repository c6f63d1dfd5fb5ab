/*
 * Builds and opens one ServiceHost per public concrete service class of this assembly, with one
 * endpoint per [ServiceContract] interface it implements. Each endpoint gets the binding from
 * CreateBinding, the NetDataContractSerializer, exception marshalling, the caller's principal and,
 * optionally, timing traces. Non-plain hosts also check user name and password with the same
 * UtilisateurValidator that builds the principals. If any host fails, those already built are
 * aborted and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Xml;
using SynoVex.Utility.WCF;
using SynoVex.Utility.WCF.ClearText;
using SynoVex.Utility.WCF.ExceptionMarshalling;
using SynoVex.Utility.WCF.StopwatchTrace;
using SynoVex.Welnolia.Refonte.AppLayer.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer
{
    /// <summary>
    /// Opens the service classes of this assembly, each at BaseUrl + "&lt;contract name without I&gt;.svc",
    /// set up as the client's ServiceFactory expects them.
    /// </summary>
    public static class AppHost
    {
        /// <summary>
        /// 20 MB, used for both the received message size and the buffer size in each binding.
        /// </summary>
        private const int MaxReceivedMessageSize = 20 * 1024 * 1024;

        /// <summary>The public classes of this assembly that implement a [ServiceContract] interface.</summary>
        public static IEnumerable<Type> ServiceTypes
        {
            get { return typeof(AppHost).Assembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract && Contracts(t).Any()); }
        }

        public static IEnumerable<Type> Contracts(Type serviceType)
        {
            // The attribute must be on the interface itself (inherit false); GetInterfaces also
            // returns interfaces that come from base types.
            return serviceType.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false));
        }

        /// <summary>
        /// One ServiceHost a service class, one endpoint a contract, opened. plain: text over HTTP,
        /// no user name check (Mono); else the ClearUsernameBinding checked by utilisateurs.
        /// </summary>
        public static IList<ServiceHost> Open(string baseUrl, bool plain, UtilisateurValidator utilisateurs, bool traceLog = false)
        {
            // Without the trailing slash the address parts would run together: a base ending in
            // "/App" with contract IFoo would give ".../AppFoo.svc" instead of ".../App/Foo.svc".
            if (!baseUrl.EndsWith("/"))
            {
                baseUrl += "/";
            }
            var hosts = new List<ServiceHost>();
            try
            {
                foreach (Type serviceType in ServiceTypes)
                {
                    var host = new ServiceHost(serviceType);
                    // Each call gets a new service object.
                    host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.PerCall;
                    // PrincipalBehavior sets the thread's principal; WCF must leave it alone.
                    host.Authorization.PrincipalPermissionMode = PrincipalPermissionMode.None;
                    foreach (Type contract in Contracts(serviceType))
                    {
                        // Substring(1) drops the contract name's first character, the leading I.
                        var uri = new Uri(baseUrl + contract.Name.Substring(1) + ".svc");
                        ServiceEndpoint endpoint = host.AddServiceEndpoint(contract, CreateBinding(uri, plain), uri);
                        // Done before Open, while the description can still change.
                        SerializationReplacer.Replace(endpoint);
                        endpoint.Behaviors.Add(new ExceptionMarshallingBehavior());
                        endpoint.Behaviors.Add(new PrincipalBehavior(utilisateurs));
                        if (traceLog)
                        {
                            endpoint.Behaviors.Add(new StopwatchTraceBehavior());
                        }
                    }
                    if (!plain)
                    {
                        // Only the secured binding carries a user name token; plain hosts take
                        // calls without one, and PrincipalBehavior then runs them with no
                        // principal.
                        host.Credentials.UserNameAuthentication.UserNamePasswordValidationMode = UserNamePasswordValidationMode.Custom;
                        host.Credentials.UserNameAuthentication.CustomUserNamePasswordValidator = utilisateurs;
                    }
                    // Listed before Open so that a host whose Open throws is aborted in the catch
                    // too.
                    hosts.Add(host);
                    host.Open();
                }
            }
            catch
            {
                foreach (ServiceHost host in hosts)
                {
                    host.Abort();
                }
                // Rethrows the original exception once every host built so far has been aborted.
                throw;
            }
            return hosts;
        }

        /// <summary>The client's binding (ServiceFactory): same sizes and timeouts; plain keeps its encoding and transport only.</summary>
        public static Binding CreateBinding(Uri uri, bool plain)
        {
            // The scheme decides the HTTPS transport, compared case-insensitively.
            bool https = string.Compare(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase) == 0;
            // Reader quotas for both branches: depth 2048, strings up to 5 MB, arrays up to 32 MB.
            var quotas = new XmlDictionaryReaderQuotas
            {
                MaxDepth = 2048,
                MaxStringContentLength = 5 * 1024 * 1024,
                MaxArrayLength = 32 * 1024 * 1024
            };
            Binding binding;
            if (plain)
            {
                var encoding = new TextMessageEncodingBindingElement();
                quotas.CopyTo(encoding.ReaderQuotas);
                HttpTransportBindingElement transport = https ? new HttpsTransportBindingElement() : new HttpTransportBindingElement();
                transport.MaxReceivedMessageSize = MaxReceivedMessageSize;
                // MaxBufferSize is an int; 20 MB fits, so it is set equal to the received size.
                transport.MaxBufferSize = MaxReceivedMessageSize;
                binding = new CustomBinding(encoding, transport);
            }
            else
            {
                binding = new ClearUsernameBinding { UseHttps = https, MaxReceivedMessageSize = MaxReceivedMessageSize, ReaderQuotas = quotas };
            }
            // These timeouts are set on whichever binding was built: 2 minutes to open and to
            // send, 10 minutes to receive.
            binding.OpenTimeout = TimeSpan.FromMinutes(2);
            binding.SendTimeout = TimeSpan.FromMinutes(2);
            binding.ReceiveTimeout = TimeSpan.FromMinutes(10);
            return binding;
        }
    }
}
