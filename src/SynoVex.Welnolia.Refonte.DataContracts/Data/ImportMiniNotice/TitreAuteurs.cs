using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ImportMiniNotice
{
    /// <summary>
    /// Auteur d'un produit
    /// </summary>
    [DataContract]
    public class Auteur
    {
        /// <summary>
        /// Référence Code Contribution
        /// </summary>
        [DataMember]
        public string CodeContribution { get; set; }

        /// <summary>
        /// Nom et Prenom de la personne (personne physique)
        /// </summary>
        [DataMember]
        public string NomPersonne { get; set; }

        /// <summary>
        /// Nom de la collectivité (personne moral)
        /// </summary>
        [DataMember]
        public string NomCollectivite { get; set; }
    }

    /// <summary>
    /// Titre et auteurs d'un produit
    /// </summary>
    [DataContract]
    public class TitreAuteurs
    {
        /// <summary>
        /// Titre du produit
        /// </summary>
        [DataMember]
        public string Titre { get; set; }

        /// <summary>
        /// Sous Titre du produit
        /// </summary>
        [DataMember]
        public string SousTitre { get; set; }

        /// <summary>
        /// Contributions de personnes
        /// </summary>
        [DataMember]
        public List<Auteur> Auteurs { get; set; }

        /// <summary>
        /// Joins with " : " only when SousTitre has text, e.g. "Titre" and "Tome 1" give "Titre :
        /// Tome 1"; a null or empty SousTitre returns Titre unchanged.
        /// </summary>
        public string GetTitre()
        {
            if (!string.IsNullOrEmpty(SousTitre))
                return Titre + " : " + SousTitre;
            else
                return Titre;
        }

        /// <summary>
        /// Auteurs must not be null. Only NomPersonne is used, so an author known only by
        /// NomCollectivite adds an empty entry, e.g. "A; ; B".
        /// </summary>
        public string GetAuteurs()
        {
            return string.Join("; ", Auteurs.Select(a => a.NomPersonne));
        }
    }
}
