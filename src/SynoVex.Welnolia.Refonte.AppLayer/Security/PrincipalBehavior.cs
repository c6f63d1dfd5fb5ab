/*
 * Hooks a call context initializer onto every operation of the endpoint. Before each invocation it
 * saves the thread's principal and sets the caller's CustomPrincipal, which UtilisateurValidator
 * builds from the security context's identity name. After the invocation it puts the saved
 * principal back, passed along through WCF's correlation state.
 */
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;

namespace SynoVex.Welnolia.Refonte.AppLayer.Security
{
    /// <summary>
    /// Runs every operation of an endpoint under the CustomPrincipal of the user whose credentials the
    /// call carries (none on an anonymous call), and puts the thread's principal back after.
    /// </summary>
    public class PrincipalBehavior : IEndpointBehavior
    {
        private readonly UtilisateurValidator m_Utilisateurs;

        public PrincipalBehavior(UtilisateurValidator utilisateurs)
        {
            m_Utilisateurs = utilisateurs;
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            foreach (DispatchOperation operation in endpointDispatcher.DispatchRuntime.Operations)
            {
                operation.CallContextInitializers.Add(new Initializer(m_Utilisateurs));
            }
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
        public void Validate(ServiceEndpoint endpoint) { }

        private sealed class Initializer : ICallContextInitializer
        {
            private readonly UtilisateurValidator m_Utilisateurs;

            public Initializer(UtilisateurValidator utilisateurs)
            {
                m_Utilisateurs = utilisateurs;
            }

            public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
            {
                IPrincipal previous = Thread.CurrentPrincipal;
                ServiceSecurityContext context = ServiceSecurityContext.Current;
                // With the plain binding there is no user name token, so the operation runs with a
                // null principal; an unknown name makes GetPrincipal throw a SecurityException.
                Thread.CurrentPrincipal = context == null || context.IsAnonymous ? null : m_Utilisateurs.GetPrincipal(context.PrimaryIdentity.Name);
                return previous;
            }

            public void AfterInvoke(object correlationState)
            {
                // Restores the principal saved by BeforeInvoke, so a reused thread keeps nothing
                // of this caller.
                Thread.CurrentPrincipal = (IPrincipal)correlationState;
            }
        }
    }
}
