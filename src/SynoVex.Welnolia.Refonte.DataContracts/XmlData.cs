/*
 * Wraps one XElement in a data contract with an empty namespace, set only through the constructor.
 */
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataContracts
{
    [DataContract(Namespace = "")]
    public class XmlData
    {
        [DataMember]
        public XElement Xml { get; private set; }

        public XmlData(XElement xml)
        {
            Xml = xml;
        }
    }
}
