using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.ImportONIX
{
    /// <summary>
    /// Représente la modification groupée de plusieurs mouvements.
    /// </summary>
    [DataContract]
    public class ModificationGroupee
    {
        /// <summary>
        /// Les ids des mouvements.
        /// On ne propose pas ici la possibilité de parcourir un jeu de résultat afin
        /// d'obtenir cette liste d'identifiants de la manière la plus fluide possible.
        /// En effet, cela implique d'avoir une transaction côté serveur et c'est ne
        /// pas gérable et/ou compatible avec les écrans clients. Donc c'est assumé
        /// que cet contrat peut contenir un nombre énorme d'identifiants.
        /// </summary>
        [DataMember(IsRequired = true)]
        public ICollection<int> IdsMouvement { get; set; }
        /// <summary>
        /// Purge de la base de données des modifications à appliquer à tous les
        /// mouvements.
        /// </summary>
        [DataMember]
        public Constants.Operation PurgeChange { get; set; }
    }
}
