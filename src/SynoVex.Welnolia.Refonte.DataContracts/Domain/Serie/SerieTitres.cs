/*
 * Groups a series' appellations, its TitreDetails forms (TitreCle, TitreAbrege, TitreCouverture,
 * TitreDos, TitreJaquette and Titre4emeCouverture) and the ObvoLio titles kept as plain strings or
 * string lists, along with a TitreSignificatif flag. No constructor is declared, so each list and
 * title starts null.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// All title forms of a series; the members ending in ObvoLio hold the national library's values
    /// next to the local ones.
    /// </summary>
    [DataContract]
    public class SerieTitres : DomainBase {
        #region Membres

        [DataMember]
        public IList<Appellation> Appellations { get; set; }
        [DataMember]
        public IList<String> TitresObvoLio { get; set; }
        [DataMember]
        public IList<String> VariantesObvoLio { get; set; }
        [DataMember]
        public IList<String> TitresPrecedentsObvoLio { get; set; }
        [DataMember]
        public TitreDetails TitreCle { get; set; }
        [DataMember]
        public String TitreCleObvoLio { get; set; }
        [DataMember]
        public TitreDetails TitreAbrege { get; set; }
        [DataMember]
        public String TitreCleAbregeObvoLio { get; set; }
        [DataMember]
        public TitreDetails TitreCouverture { get; set; }
        /// <summary>
        /// The ObvoLio cover and dos titles are lists of strings, while TitreCleObvoLio and
        /// TitreCleAbregeObvoLio are single strings.
        /// </summary>
        [DataMember]
        public IList<String> TitreCouvertureObvoLio { get; set; }
        [DataMember]
        public TitreDetails TitreDos { get; set; }
        [DataMember]
        public IList<String> TitreDosObvoLio { get; set; }
        [DataMember]
        public TitreDetails TitreJaquette { get; set; }
        [DataMember]
        public TitreDetails Titre4emeCouverture { get; set; }
        [DataMember]
        public bool TitreSignificatif { get; set; }

        #endregion Membres
    }
}
