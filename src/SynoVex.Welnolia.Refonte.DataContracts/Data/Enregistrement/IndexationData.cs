/*
 * Contracts for a record's title blocks and its subject indexing. BlocTitreDetailData fully
 * describes one title block, including its kind flags, work link and tree node.
 * BlocTitreSummaryData keeps only the id, local title, mentions, completeness and priority;
 * IsuHeaderData uses it in its title block lists. IndexationData, built on DomainBase, gathers the
 * theme, genre, Dewey, audience, lexicon, CLIL and Thema codes, along with subject headings and
 * the open dialogue records.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class BlocTitreDetailData
    {
        /// <summary>
        /// Block ids are 64-bit. The summary's Id has the same type, so a detail and its summary
        /// can share one id.
        /// </summary>
        [DataMember]
        public long IdBlocTitre { get; set; }

        /// <summary>
        /// Several Is flags classify the block, and nothing here stops more than one from being
        /// true at once.
        /// </summary>
        [DataMember]
        public bool IsTitreEnsemble { get; set; }

        [DataMember]
        public bool IsTitreDependant { get; set; }

        [DataMember]
        public bool IsTitreContenu { get; set; }

        [DataMember]
        public bool IsNouveauGroupe { get; set; }

        [DataMember]
        public byte IdTypeTitre { get; set; }

        [DataMember]
        public int? IdOeuvre { get; set; }

        [DataMember]
        public bool IsSerieRevue { get; set; }

        [DataMember]
        public bool IsRevue { get; set; }

        [DataMember]
        public bool IsProduit { get; set; }

        /// <summary>
        /// OeuvreNode resolves through the static using of RechercheControleResultTree above.
        /// </summary>
        [DataMember]
        public OeuvreNode OeuvreTreeInfo { get; set; }

        [DataMember]
        public string TitreLocal { get; set; }

        [DataMember]
        public IList<string> MentionsLocales { get; set; }

        [DataMember]
        public byte IdNiveauCompletudeTitre { get; set; }

        [DataMember]
        public bool Prioritaire { get; set; }
    }

    [DataContract]
    public class BlocTitreSummaryData
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public string TitreLocal { get; set; }

        [DataMember]
        public bool IsNouveauGroupe { get; set; }

        [DataMember]
        public IList<string> MentionsLocales { get; set; }

        [DataMember]
        public byte IdNiveauCompletudeTitre { get; set; }

        [DataMember]
        public bool Prioritaire { get; set; }
    }

    [DataContract]
    public class IndexationData : DomainBase
    {
        /// <summary>
        /// A null Theme means no theme is set; Nullable&lt;int&gt; is the same type as int?.
        /// </summary>
        [DataMember]
        public Nullable<int> Theme { get; set; }

        [DataMember]
        public IList<int> Genre { get; set; }

        [DataMember]
        public IList<LienDewey> Dewey { get; set; }

        [DataMember]
        public IList<int> Public { get; set; }

        [DataMember]
        public IList<int> Lexiques { get; set; }

        [DataMember]
        public IList<short> IdDeweyLH { get; set; }

        [DataMember]
        public IList<VedetteData> Vedettes { get; set; }

        [DataMember]
        public Nullable<int> IdCLIL_FEL { get; set; }

        /// <summary>
        /// Declared as List&lt;int&gt;, not IList&lt;int&gt; like the other code lists, so callers
        /// must supply a concrete List.
        /// </summary>
        [DataMember]
        public List<int> IdCLIL { get; set; }

        [DataMember]
        public LienThema Thema { get; set; }

        [DataMember]
        public string CodeSearchDewey { get; set; }

        /// <summary>
        /// A public field, not a property; DataContractSerializer serializes fields marked with
        /// DataMember in the same way.
        /// </summary>
        [DataMember]
        public IList<EnregistrementFD> FichesDialogueOuvertes;
    }

}
