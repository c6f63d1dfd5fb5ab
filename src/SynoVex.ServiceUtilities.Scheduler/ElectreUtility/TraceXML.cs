using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ElectreUtility
{
    /// <summary>Host program a scheduled task runs in; 0 stands for none named.</summary>
    public enum enumServices
    {
        Exports_Host = 1,
        FluxAuto_Host = 2,
    }

    /// <summary>
    /// Keeps the status of each scheduled task in one XML file a host, ServiceStatut_&lt;service&gt;.xml in the folder given;
    /// an empty folder writes nothing.
    /// </summary>
    public class TraceXML
    {
        private static readonly object s_Lock = new object();
        private readonly string m_Folder;

        public TraceXML(string folder)
        {
            m_Folder = folder;
        }

        public void WriteXMLServiceStatut(enumServices service, string taskName, string statut, bool execution, string version)
        {
            if (String.IsNullOrEmpty(m_Folder))
                return;

            string path = Path.Combine(m_Folder, "ServiceStatut_" + service + ".xml");
            lock (s_Lock)
            {
                XElement root = File.Exists(path) ? XElement.Load(path) : new XElement("Services", new XAttribute("Service", service));
                XElement task = root.Elements("Task").FirstOrDefault(t => (string) t.Attribute("Name") == taskName);
                if (task == null)
                    root.Add(task = new XElement("Task", new XAttribute("Name", taskName)));

                DateTime now = DateTime.Now;
                task.SetAttributeValue("Statut", statut);
                task.SetAttributeValue("Date", now);
                if (execution)
                    task.SetAttributeValue("DateExecution", now);
                if (!String.IsNullOrEmpty(version))
                    task.SetAttributeValue("Version", version);
                root.Save(path);
            }
        }
    }
}
