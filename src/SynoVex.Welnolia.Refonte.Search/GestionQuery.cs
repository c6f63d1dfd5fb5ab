using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Critères de recherche sur la gestion des enregistrements.
    /// </summary>
    [DataContract]
    public class GestionQuery
    {
        /// <summary>
        /// Création d'une nouvelle instance.
        /// </summary>
        public GestionQuery()
        {
            // All four sets start empty rather than null so callers can Add at once. An empty set
            // places no constraint on the search.
            IdUtilisateurCreationCollection = new HashSet<int>();
            IdUtilisateurMiseAJourCollection = new HashSet<int>();
            EtatCollection = new HashSet<Etat>();
            StatutCollection = new HashSet<Statut>();
        }

        /// <summary>
        /// Création d'une copie d'une instance.
        /// </summary>
        public GestionQuery(GestionQuery original)
        {
            // Copying goes through CopyTo, so a new field only needs adding in one place. A null
            // original throws NullReferenceException.
            original.CopyTo(this);
        }

        /// <summary>
        /// Effectue une copie des propriétés de l'instance dans une autre.
        /// </summary>
        public void CopyTo(GestionQuery dst)
        {
            // Date bounds are value types and are copied as they are. Each set is rebuilt as a new
            // HashSet, so the copy and the source never share a collection.
            dst.CreationDe = CreationDe;
            dst.CreationA = CreationA;
            // Building the copy from the source enumerates it, so a null source collection (for
            // example after a deserializer skipped it) throws here.
            dst.IdUtilisateurCreationCollection = new HashSet<int>(IdUtilisateurCreationCollection);
            dst.MiseAJourDe = MiseAJourDe;
            dst.MiseAJourA = MiseAJourA;
            dst.IdUtilisateurMiseAJourCollection = new HashSet<int>(IdUtilisateurMiseAJourCollection);
            dst.EtatCollection = new HashSet<Etat>(EtatCollection);
            dst.StatutCollection = new HashSet<Statut>(StatutCollection);
        }

        /// <summary>
        /// Date de création minimale.
        /// </summary>
        [DataMember]
        public DateTime? CreationDe { get; set; }

        /// <summary>
        /// Date de création maximale.
        /// </summary>
        [DataMember]
        public DateTime? CreationA { get; set; }

        /// <summary>
        /// Identifiants des utlisateurs ayant créé une des données retournées.
        /// </summary>
        [DataMember]
        public ICollection<int> IdUtilisateurCreationCollection { get; private set; }

        /// <summary>
        /// Date de mise à jour minimale.
        /// </summary>
        [DataMember]
        public DateTime? MiseAJourDe { get; set; }

        /// <summary>
        /// Date de mise à jour maximale.
        /// </summary>
        [DataMember]
        public DateTime? MiseAJourA { get; set; }

        /// <summary>
        /// Identifiants des utlisateurs ayant effectué la dernière mise à jour d'une des données retournées.
        /// </summary>
        [DataMember]
        public ICollection<int> IdUtilisateurMiseAJourCollection { get; private set; }

        /// <summary>
        /// Etats des données à rechercher.
        /// </summary>
        [DataMember]
        public ICollection<Etat> EtatCollection { get; private set; }

        /// <summary>
        /// Statuts des données à rechercher.
        /// </summary>
        [DataMember]
        public ICollection<Statut> StatutCollection { get; private set; }
    }
}
