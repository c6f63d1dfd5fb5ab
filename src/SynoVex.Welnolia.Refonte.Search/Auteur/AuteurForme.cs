/*
 * Serializable record pairing a form type and form identifier with a source byte, exchanged
 * through data contracts.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Auteur
{
    [DataContract]
    public class AuteurForme
    {
        [DataMember] public byte IdTypeForme { get; set; }

        [DataMember] public int IdForme { get; set; }

        [DataMember] public byte Source { get; set; }
    }
}
