/*
 * Builds and holds one WCF channel factory per service contract, each pointed at an endpoint under
 * a single base URL, and hands out ServiceHolder wrappers around them. The static constructor
 * works out that base URL and then registers every factory, so the first use of any member
 * triggers all of this. When the application is network deployed, the URL comes from the
 * deployment update location; otherwise it comes from the BaseUrl app setting.
 * InitializeCredentials checks a user name and password against the user service and, if the call
 * succeeds, copies them onto every registered factory. Terminate closes the factories and
 * registers fresh ones that carry no credentials.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Adapters;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility.WCF;
using SynoVex.Utility.WCF.ClearText;
using SynoVex.Utility.WCF.ExceptionMarshalling;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Deployment.Application;
using System.Net;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Services
{
    public static class ServiceFactory
    {
        /// <summary>
        /// Always ends with '/', so service file names can be appended directly.
        /// </summary>
        public static readonly string BaseUrl;

        /// <summary>
        /// A 20 MB cap on a received message, applied to every binding this class builds.
        /// </summary>
        private const int MaxReceivedMessageSize = 20 * 1024 * 1024;

        /// <summary>
        /// Keyed by contract interface type. Each type appears at most once, because Dictionary.Add
        /// throws on a duplicate key.
        /// </summary>
        private static readonly IDictionary<Type, ChannelFactory> m_Factories = new Dictionary<Type, ChannelFactory>();
        private static readonly TimeSpan DefaultOperationTimeout = TimeSpan.FromMinutes(2);

        static ServiceFactory()
        {
            // This is a process-wide ServicePointManager setting, and it is applied before any
            // factory is created.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12; // TLS 1.2
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                // Example: an update location path of /app/Deploy.ashx/setup.application loses its
                // last segment to give /app/Deploy.ashx. Because that ends in .ashx, it loses that
                // segment too, leaving /app as the base path.
                UriBuilder uri = new UriBuilder(ApplicationDeployment.CurrentDeployment.UpdateLocation);
                string path = uri.Path;
                if (!string.IsNullOrEmpty(path))
                {
                    int index = path.LastIndexOf('/');
                    // The index > 0 check leaves a path with only a leading slash, such as
                    // /setup.application, untouched.
                    if (index > 0)
                    {
                        path = path.Substring(0, index);
                    }
                    if (path.EndsWith(".ashx", StringComparison.OrdinalIgnoreCase))
                    {
                        path = path.Substring(0, path.LastIndexOf('/'));
                    }
                    uri.Path = path;
                }
                BaseUrl = uri.ToString();
            }
            else
            {
                // The setting must be present and non-empty. A null or empty value makes the
                // indexing below throw inside the type initializer, after which every use of
                // ServiceFactory throws TypeInitializationException.
                BaseUrl = ConfigurationManager.AppSettings["BaseUrl"];
            }
            if (BaseUrl[BaseUrl.Length - 1] != '/')
            {
                BaseUrl = BaseUrl + "/";
            }

            // Factories are created here once; Terminate is the only other place that rebuilds
            // them.
            CreateFactories();
        }

        private static void CreateFactories()
        {
            AddFactory<IListDataService>(new Uri(BaseUrl + "ListDataService.svc"));
            AddFactory<IActeurJuridiqueService>(new Uri(BaseUrl + "ActeurJuridiqueService.svc"));
            AddFactory<IAuteurService>(new Uri(BaseUrl + "AuteurService.svc"));
            AddFactory<IEnregistrementService>(new Uri(BaseUrl + "EnregistrementService.svc"));
            AddFactory<ILotService>(new Uri(BaseUrl + "LotService.svc"));
            AddFactory<IMarqueService>(new Uri(BaseUrl + "MarqueService.svc"));
            AddFactory<IMatiereService>(new Uri(BaseUrl + "MatiereService.svc"));
            AddFactory<IOeuvreService>(new Uri(BaseUrl + "OeuvreService.svc"));
            AddFactory<IPortefeuilleService>(new Uri(BaseUrl + "PortefeuilleService.svc"));
            AddFactory<ISerieService>(new Uri(BaseUrl + "SerieService.svc"));
            AddFactory<ISocieteService>(new Uri(BaseUrl + "SocieteService.svc"));
            AddFactory<ISystemeService>(new Uri(BaseUrl + "SystemeService.svc"));
            AddFactory<ILivresHebdoService>(new Uri(BaseUrl + "LivresHebdoService.svc"));
            AddFactory<IProduitService>(new Uri(BaseUrl + "ProduitService.svc"));
            AddFactory<ITitreFormeService>(new Uri(BaseUrl + "TitreFormeService.svc"));
            AddFactory<IImportONIXService>(new Uri(BaseUrl + "ImportONIXService.svc"));
            AddFactory<IObvoLioService>(new Uri(BaseUrl + "ObvoLioService.svc"));
            AddFactory<IActeurJuridiqueDomainService>(new Uri(BaseUrl + "ActeurJuridiqueDomainService.svc"));
            AddFactory<IAuteurDomainService>(new Uri(BaseUrl + "AuteurDomainService.svc"));
            AddFactory<IBlobDomainService>(new Uri(BaseUrl + "BlobDomainService.svc"));
            AddFactory<ICollectiviteDomainService>(new Uri(BaseUrl + "CollectiviteDomainService.svc"));
            AddFactory<ICongresDomainService>(new Uri(BaseUrl + "CongresDomainService.svc"));
            AddFactory<IContactDomainService>(new Uri(BaseUrl + "ContactDomainService.svc"));
            AddFactory<IControleActionService>(new Uri(BaseUrl + "ControleActionService.svc"));
            AddFactory<IEnregistrementDomainService>(new Uri(BaseUrl + "EnregistrementDomainService.svc"));
            AddFactory<ILotDomainService>(new Uri(BaseUrl + "LotDomainService.svc"));
            AddFactory<IMarqueDomainService>(new Uri(BaseUrl + "MarqueDomainService.svc"));
            AddFactory<IOeuvreDomainService>(new Uri(BaseUrl + "OeuvreDomainService.svc"));
            AddFactory<IPersonneDomainService>(new Uri(BaseUrl + "PersonneDomainService.svc"));
            AddFactory<ISerieDomainService>(new Uri(BaseUrl + "SerieDomainService.svc"));
            AddFactory<ISocieteDomainService>(new Uri(BaseUrl + "SocieteDomainService.svc"));
            AddFactory<IMatiereDomainService>(new Uri(BaseUrl + "MatiereDomainService.svc"));
            AddFactory<IImportONIXDomainService>(new Uri(BaseUrl + "ImportONIXDomainService.svc"));
            AddFactory<IObvoLioDomainService>(new Uri(BaseUrl + "ObvoLioDomainService.svc"));
            AddFactory<IWsRequestService>(new Uri(BaseUrl + "WsRequestService.svc"));
            AddFactory<IFluxAutoGestionService>(new Uri(BaseUrl + "FluxAutoGestionService.svc"));
            AddFactory<IDiagnosticsService>(new Uri(BaseUrl + "DiagnosticsService.svc"));
            AddFactory<IUtilisateurService>(new Uri(BaseUrl + "UtilisateurService.svc"));
            AddFactory<ITableCloseService>(new Uri(BaseUrl + "TableCloseService.svc"));
            AddFactory<ISuiviProductionService>(new Uri(BaseUrl + "SuiviProductionService.svc"));
        }

        /// <summary>
        /// Every endpoint gets the same limits and timeouts. Only UseHttps varies, and it is true
        /// when the URI scheme is https in any letter case.
        /// </summary>
        private static ChannelFactory<T> CreateChannelFactory<T>(Uri uri)
        {
            var clearUsernameBinding = new ClearUsernameBinding
            {
                UseHttps = string.Compare(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase) == 0,
                MaxReceivedMessageSize = MaxReceivedMessageSize,
                ReaderQuotas = new XmlDictionaryReaderQuotas
                {
                    MaxDepth = 2048,
                    MaxStringContentLength = 5 * 1024 * 1024,
                    MaxArrayLength = 32 * 1024 * 1024
                },
                OpenTimeout = TimeSpan.FromMinutes(2), // Default is 1 minute
                SendTimeout = TimeSpan.FromMinutes(2), // Default is 1 minute
                //maximum time allowed between receiving the reply from the remote side; default is 10 minutes 
                ReceiveTimeout = TimeSpan.FromMinutes(10)
            };

            var endpointAddress = new EndpointAddress(uri);
            var factory = new ChannelFactory<T>(clearUsernameBinding, endpointAddress);

            SerializationReplacer.Replace(factory);

            factory.Endpoint.Behaviors.Add(new ExceptionMarshallingBehavior());
            // This setting is read each time a factory is built, so it is picked up again after
            // Terminate. Only the exact string "1" adds the tracing behavior.
            if (ConfigurationManager.AppSettings["TraceLog"] == "1")
            {
                factory.Endpoint.Behaviors.Add(new SynoVex.Utility.WCF.StopwatchTrace.StopwatchTraceBehavior());
            }

            return factory;
        }

        private static void AddFactory<T>(Uri uri)
        {
            // Registering the same contract twice throws ArgumentException. Inside the static
            // constructor, that would make the whole type unusable.
            m_Factories.Add(typeof(T), CreateChannelFactory<T>(uri));
        }

        public static SecurityInfo InitializeCredentials(string userName, string password)
        {
            SecurityInfo utilisateur;
            // A separate, short-lived factory for the same endpoint is used to test the
            // credentials. If the call throws, the loop below never runs and the shared factories
            // keep their previous credentials.
            using (var userFactory = CreateChannelFactory<IUtilisateurService>(m_Factories[typeof(IUtilisateurService)].Endpoint.Address.Uri))
            {
                userFactory.Credentials.UserName.UserName = userName;
                userFactory.Credentials.UserName.Password = password;

                using (var serviceUtilisateur = new ServiceHolder<IUtilisateurService>(userFactory, TimeSpan.FromMinutes(2)))
                {
                    // The returned security info is what SetPrincipal expects as input.
                    utilisateur = serviceUtilisateur.Proxy.GetCurrentUserSecurityInfo();
                }
            }

            // The credentials go onto every registered factory, including the shared one for
            // IUtilisateurService.
            foreach (ChannelFactory factory in m_Factories.Values)
            {
                factory.Credentials.UserName.UserName = userName;
                factory.Credentials.UserName.Password = password;
            }

            return utilisateur;
        }

        public static void SetPrincipal(SecurityInfo securityInfo)
        {
            // Builds the principal from the id, name, habilitations and pole in securityInfo. A
            // null securityInfo throws NullReferenceException.
            CustomPrincipal.SetCurrentPrincipal(new CustomPrincipal(securityInfo.Id, new GenericIdentity(securityInfo.Name), securityInfo.Habilitations, securityInfo.IdPole));
        }

        public static void Terminate()
        {
            foreach (var factory in m_Factories.Values)
            {
                try
                {
                    // Close can throw, for example on a faulted factory. The catch then calls
                    // Abort, so one bad factory does not stop the others from being released.
                    factory.Close();
                }
                catch
                {
                    factory.Abort();
                }
            }
            m_Factories.Clear();
            // The new factories have no user name or password, so InitializeCredentials must run
            // again before calling services that need them.
            CreateFactories();
        }

        /// <summary>
        /// For each operation, replaces the serializer behavior with a new one of the same kind
        /// carrying its own DataContractSurrogate. SerializationReplacer.UseNetSerializer decides
        /// whether that kind is NetDataContractSerializer or DataContractSerializer.
        /// </summary>
        private static void SetDataContractSerializerBehavior(ContractDescription contractDescription)
        {
            foreach (OperationDescription operationDescription in contractDescription.Operations)
            {
                var surrogate = new DataContractSurrogate();

                var dataContractSerializer = SerializationReplacer.UseNetSerializer
                    ? operationDescription.Behaviors.Find<NetDataContractSerializerOperationBehavior>()
                    : operationDescription.Behaviors.Find<DataContractSerializerOperationBehavior>();

                if (dataContractSerializer != null)
                {
                    // Reinserting at the same index keeps the order of the operation's behaviors
                    // unchanged. Operations that lack the behavior are left as they are.
                    int index = operationDescription.Behaviors.IndexOf(dataContractSerializer);
                    operationDescription.Behaviors.Remove(dataContractSerializer);
                    dataContractSerializer = SerializationReplacer.UseNetSerializer
                        ? new NetDataContractSerializerOperationBehavior(operationDescription)
                        : new DataContractSerializerOperationBehavior(operationDescription);
                    dataContractSerializer.DataContractSurrogate = surrogate;
                    operationDescription.Behaviors.Insert(index, dataContractSerializer);
                }
            }
        }

        public static ServiceHolder<T> CreateService<T>(TimeSpan? operationTimeout = null) where T : class
        {
            // Only contracts registered in CreateFactories are found; any other T throws a plain
            // Exception naming the type.
            if (m_Factories.TryGetValue(typeof(T), out var factory))
            {
                // The cast holds because AddFactory<T> stores a ChannelFactory<T> under typeof(T).
                var channelFactory = (ChannelFactory<T>)factory;

                // 2 minutes by default
                return new ServiceHolder<T>(
                    channelFactory,
                    operationTimeout ?? DefaultOperationTimeout);
            }

            throw new Exception(string.Format("There is no factory for the Service Contract {0}", typeof(T)));
        }
    }
}
