/*
 * Carries titles as one main SingleTitre plus ordered parallel SingleTitre entries, and groups of
 * these for a review. Constructors and the OnDeserialized hooks keep every string member non-null
 * and every list present, which IsEqual and the debugger text depend on. IsEqual compares title by
 * title. TitreRevueDetails wraps lists of TitreDetails together with free-text mentions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain
{
    [DataContract]
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class TitreDetails
    {
        [DataMember]
        public SingleTitre Titre { get; set; }
        [DataMember]
        public IList<SingleTitre> TitresParalleles { get; private set; }

        /// <summary>
        /// Starts with an empty main title and no parallel titles, so Titre and TitresParalleles
        /// are never null after construction.
        /// </summary>
        public TitreDetails()
        {
            Titre = new SingleTitre();
            TitresParalleles = new List<SingleTitre>();
        }

        /// <summary>
        /// Deep copy: each SingleTitre is rebuilt, so editing the copy's titles never changes
        /// other's. The list keeps other's order and is sized to its count.
        /// </summary>
        public TitreDetails(TitreDetails other)
        {
            Titre = new SingleTitre(other.Titre);
            TitresParalleles = new List<SingleTitre>(other.TitresParalleles.Count);
            foreach (var other_titreParallele in other.TitresParalleles)
            {
                TitresParalleles.Add(new SingleTitre(other_titreParallele));
            }
        }

        /// <summary>
        /// Only Libelle is set; the other four strings of the main title stay empty.
        /// </summary>
        public TitreDetails(string titre)
        {
            Titre = new SingleTitre();
            Titre.Libelle = titre;
            TitresParalleles = new List<SingleTitre>();
        }

        /// <summary>
        /// DataContract deserialization does not run the constructors, so absent members arrive as
        /// null; this restores the same defaults the constructors give.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext sc)
        {
            if (Titre == null) Titre = new SingleTitre();
            if (TitresParalleles == null) TitresParalleles = new List<SingleTitre>();
        }

        /// <summary>
        /// The comparison depends on order: parallels [A, B] against [B, A] return false. Lists of
        /// different lengths fail before any element is compared. notUseTermeCache is passed down
        /// to every SingleTitre comparison.
        /// </summary>
        public bool IsEqual(TitreDetails other, bool notUseTermeCache = false)
        {
            if (!Titre.IsEqual(other.Titre, notUseTermeCache)) return false;
            if (TitresParalleles.Count != other.TitresParalleles.Count) return false;
            for (var i = 0; i < TitresParalleles.Count; ++i)
            {
                if (!TitresParalleles[i].IsEqual(other.TitresParalleles[i], notUseTermeCache)) return false;
            }
            return true;
        }

        /// <summary>
        /// Joins the main title and each parallel with " = ", e.g. main "X" and one parallel "Y"
        /// give "X = Y".
        /// </summary>
        private string DebuggerDisplay
        {
            get
            {
                var builder = new StringBuilder(256);
                builder.Append(Titre.DebuggerDisplay);
                foreach (var titreParallele in TitresParalleles)
                    builder.Append(" = ").Append(titreParallele.DebuggerDisplay);
                return builder.ToString();
            }
        }

        [DataContract]
        [DebuggerDisplay("{DebuggerDisplay,nq}")]
        public class SingleTitre
        {
            [DataMember]
            public string TermeRejete { get; set; }
            [DataMember]
            public string Libelle { get; set; }
            [DataMember]
            public string TermeCache { get; set; }
            [DataMember]
            public string SousTitre1 { get; set; }
            [DataMember]
            public string SousTitre2 { get; set; }

            public SingleTitre()
            {
                this.TermeRejete = "";
                this.Libelle = "";
                this.TermeCache = "";
                this.SousTitre1 = "";
                this.SousTitre2 = "";
            }

            public SingleTitre(SingleTitre other)
            {
                this.TermeRejete = other.TermeRejete;
                this.Libelle = other.Libelle;
                this.TermeCache = other.TermeCache;
                this.SousTitre1 = other.SousTitre1;
                this.SousTitre2 = other.SousTitre2;
            }

            /// <summary>
            /// Replaces missing strings with "" so DebuggerDisplay can read Length without a null
            /// check, and IsEqual treats an absent value as empty.
            /// </summary>
            [OnDeserialized]
            private void OnDeserialized(StreamingContext sc)
            {
                if (TermeRejete == null) TermeRejete = "";
                if (Libelle == null) Libelle = "";
                if (TermeCache == null) TermeCache = "";
                if (SousTitre1 == null) SousTitre1 = "";
                if (SousTitre2 == null) SousTitre2 = "";
            }

            /// <summary>
            /// Uses string ==, so the match is ordinal and case-sensitive. TermeCache is skipped
            /// when notUseTermeCache is true.
            /// </summary>
            public bool IsEqual(SingleTitre other, bool notUseTermeCache)
            {
                if (TermeRejete == other.TermeRejete && Libelle == other.Libelle &&
                    (notUseTermeCache || TermeCache == other.TermeCache) &&
                    SousTitre1 == other.SousTitre1 && SousTitre2 == other.SousTitre2)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Trace: TermeRejete "a", Libelle "B", empty TermeCache, empty SousTitre1, SousTitre2
            /// "c" give "(a)B :  : c". The first separator is still written, which keeps SousTitre2
            /// in second position.
            /// </summary>
            internal string DebuggerDisplay
            {
                get
                {
                    var builder = new StringBuilder(256);

                    if (TermeRejete.Length != 0)
                        builder.Append('(').Append(TermeRejete).Append(')');
                    builder.Append(Libelle);
                    if (TermeCache.Length != 0)
                        builder.Append('(').Append(TermeCache).Append(')');
                    // The SousTitre1 separator appears whenever either subtitle is non-empty, even
                    // if SousTitre1 itself is empty.
                    if (SousTitre1.Length + SousTitre2.Length != 0)
                        builder.Append(" : ").Append(SousTitre1);
                    if (SousTitre2.Length != 0)
                        builder.Append(" : ").Append(SousTitre2);

                    return builder.ToString();
                }
            }
        }
    }

    [DataContract]
    public class TitreRevueDetails
    {
        /// <summary>
        /// The group list starts empty and has a private setter, so callers fill it in place.
        /// </summary>
        public TitreRevueDetails()
        {
            IsTitrePrincipalCase = false;
            GroupeDeTitresList = new List<GroupeDeTitres>();
        }

        [DataMember]
        public bool IsTitrePrincipalCase { get; set; }
        [DataMember]
        public IList<GroupeDeTitres> GroupeDeTitresList { get; private set; }

        [DataContract]
        public class GroupeDeTitres
        {
            /// <summary>
            /// Both lists start empty. Their setters are public, so a caller may replace them.
            /// </summary>
            public GroupeDeTitres()
            {
                TitreDetails = new List<TitreDetails>();
                Mentions = new List<string>();
            }

            [DataMember]
            public IList<TitreDetails> TitreDetails { get; set; }
            [DataMember]
            public IList<string> Mentions { get; set; }
        }
    }
}
