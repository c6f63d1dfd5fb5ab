/*
 * Carries a Message and two Matiere flags for an author deletion; it has no logic, so the sender
 * sets all three.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur
{
    [DataContract]
    public class AuteurDeleteData
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public bool UtilisationMatiere { get; set; }

        [DataMember]
        public bool MatiereDeletable { get; set; }
    }
}
