using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere
{
    /// <summary>
    /// Identifiers that link a subject authority to its ObvoLio record: the planned ObvoLio record id and
    /// the ARK, both kept as strings.
    /// </summary>
    [DataContract]
    public class MatiereSignaletiqueData : DomainBase
    {
        [DataMember]
        public int IdAutorite { get; set; }

        [DataMember]
        public string IdNoticeObvoLioPrevu { get; set; }

        [DataMember]
        public string ARK { get; set; }

        public MatiereSignaletiqueData() : base() { }
    }
}
