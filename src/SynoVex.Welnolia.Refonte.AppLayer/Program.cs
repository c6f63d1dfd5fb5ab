/*
 * Starts the data layer and opens every service host from the BaseUrl, PlainBinding and TraceLog
 * app settings, where each flag is on only when set to "1". It prints each endpoint address, waits
 * for Enter on the console, then closes the hosts.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.AppLayer.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer
{
    /// <summary>The host: loads the data layer's caches, opens every service, runs until Enter.</summary>
    public static class Program
    {
        public static void Main()
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            // Must run before the hosts open, because service operations read the shared
            // DataServices it builds.
            ServiceBase.Start();
            var hosts = AppHost.Open(settings["BaseUrl"], settings["PlainBinding"] == "1", new UtilisateurValidator(), settings["TraceLog"] == "1");
            foreach (ServiceHost host in hosts)
            {
                foreach (var endpoint in host.Description.Endpoints)
                {
                    Console.WriteLine(endpoint.Address);
                }
            }
            Console.WriteLine("{0} services ouverts. Entrée pour arrêter.", hosts.Count);
            Console.ReadLine();
            foreach (ServiceHost host in hosts)
            {
                host.Close();
            }
        }
    }
}
