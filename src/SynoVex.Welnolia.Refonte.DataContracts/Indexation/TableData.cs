/*
 * Bundles the indexation reference tables in one serializable object. No constructor sets the
 * lists, so each stays null until it is assigned. DeweyLH, CLIL, Thema and Qualificatif each
 * appear twice: once as a base list and once as a matching Calcul list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class TableData
    {
        /// <summary>
        /// Unlike the other tables, this one uses the generic IdCodeLibelle&lt;short&gt; directly
        /// rather than a dedicated type.
        /// </summary>
        [DataMember]
        public IList<IdCodeLibelle<short>> DeweyLHList { get; set; }
        [DataMember]
        public IList<DeweyLHCalcul> DeweyLHCalculList { get; set; }
        [DataMember]
        public IList<Dewey> DeweyList { get; set; }
        [DataMember]
        public IList<NotationGeographique> NotationGeographiqueList { get; set; }
        [DataMember]
        public IList<Genre> GenreList { get; set; }
        [DataMember]
        public IList<Public> PublicList { get; set; }
        [DataMember]
        public IList<Theme> ThemeList { get; set; }
        [DataMember]
        public IList<MotCle> LexiqueMotCleList { get; set; }
        [DataMember]
        public IList<ChampSemantique> LexiqueChampSemantiqueList { get; set; }
        [DataMember]
        public IList<CLIL> CLILList { get; set; }
        [DataMember]
        public IList<CLILCalcul> CLILCalculList { get; set; }
        [DataMember]
        public IList<Thema> ThemaList { get; set; }
        [DataMember]
        public IList<ThemaCalcul> ThemaCalculList { get; set; }
        [DataMember]
        public IList<Qualificatif> QualificatifList { get; set; }
        [DataMember]
        public IList<QualificatifCalcul> QualificatifCalculList { get; set; }
    }
}
