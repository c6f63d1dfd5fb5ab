using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere
{
    /// <summary>
    /// Answer to a delete request: a message to show and flags on the author use.
    /// </summary>
    [DataContract]
    public class MatiereDeleteData
    {
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public bool UtilisationAuteur { get; set; }
        [DataMember]
        public bool AuteurDeletable { get; set; }
    }
}
