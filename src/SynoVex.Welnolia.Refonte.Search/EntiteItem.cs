using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Représente l'identifiant d'une entité.
    /// </summary>
    [DataContract]
    public class EntiteItem
    {
        /// <summary>
        /// Le type d'une entité.
        /// </summary>
        [DataMember]
        public byte IdTypeEntite { get; set; }

        /// <summary>
        /// Identifiant d'une entité.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Création d'une instance par défaut.
        /// </summary>
        public EntiteItem()
        {
        }
    }
}
