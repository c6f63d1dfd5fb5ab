/*
 * Attaches an entity reference and a free-form XML context, Contexte, to the shared control-action
 * row members.
 */
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
    [DataContract]
    public class EntiteControleActionRowDetailsData : ControleActionRowDetailsData
    {
        [DataMember]
        public EntiteReference EntiteReference { get; set; }

        [DataMember]
        public XElement Contexte { get; set; }
    }
}
