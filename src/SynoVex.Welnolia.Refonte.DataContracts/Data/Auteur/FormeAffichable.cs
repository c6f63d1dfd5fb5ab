/*
 * Describes one author form for display: FormeNormee and FormeNominale strings, a source id, a
 * form type id and a Marked flag. AuteurListData holds lists of these.
 */
using System.Runtime.Serialization;


namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur
{
    [DataContract]
    public class FormeAffichable
    {
        [DataMember]
        public byte IdSource { get; set; }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string FormeNormee { get; set; }

        [DataMember]
        public string FormeNominale { get; set; }

        [DataMember]
        public byte IdTypeForme { get; set; }

        [DataMember]
        public bool Marked { get; set; }
    }
}
