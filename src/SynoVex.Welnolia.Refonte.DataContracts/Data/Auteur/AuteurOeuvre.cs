/*
 * Describes one work tied to an author through its int id, with the contribution code, type,
 * category and title all carried as strings.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur
{
    [DataContract]
    public class AuteurOeuvre
    {
        [DataMember]
        public int IdOeuvre { get; set; }

        [DataMember]
        public string CodeContribution { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Categorie { get; set; }

        [DataMember]
        public string Titre { get; set; }
    }
}
