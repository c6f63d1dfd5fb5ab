/*
 * Reads one qualificatif assignment rule from XML into include/exclude string lists for IndiceGeo,
 * CodePays, Public and Genre, alongside the rule id and the qualificatif id it assigns. The
 * constructor looks up one child element per criterion and passes it to the nested IncludeExclude.
 * That class guarantees two non-null lists, which are empty when the criterion or its
 * Include/Exclude part is absent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class QualificatifCalcul
    {
        /// <summary>
        /// Description d'une règle d'affectation d'un qualificatif
        /// </summary>
        /// <param name="idRegle">Id de la règle d'affectation</param>
        /// <param name="idQualificatif">Id Qualificatif résultat</param>
        /// <param name="regles">Description XML des critères d'affectation de la règle d'affectation</param>
        public QualificatifCalcul(int idRegle, int idQualificatif, XElement regles)
        {
            IdRegle = idRegle;
            IdQualificatif = idQualificatif;

            // A null regles throws here. A missing criterion element reaches IncludeExclude as
            // null and gives empty lists.
            IndiceGeo = new IncludeExclude(regles.Element("IndiceGeo"));
            CodePays = new IncludeExclude(regles.Element("CodePays"));
            Public = new IncludeExclude(regles.Element("Public"));
            Genre = new IncludeExclude(regles.Element("Genre"));
        }

        [DataMember]
        public int IdRegle { get; set; }

        [DataMember]
        public int IdQualificatif { get; set; }

        [DataMember]
        public IncludeExclude IndiceGeo { get; set; }

        [DataMember]
        public IncludeExclude CodePays { get; set; }

        [DataMember]
        public IncludeExclude Public { get; set; }

        [DataMember]
        public IncludeExclude Genre { get; set; }

        /// <summary>
        /// Enregistrement pour encoder les critères Inclure/Exclure d'une règle d'affectation d'un qualificatif
        /// </summary>
        [DataContract]
        public class IncludeExclude
        {
            [DataMember]
            public List<string> Include;
            [DataMember]
            public List<string> Exclude;

            /// <summary>
            /// This nested type is separate from the IncludeExclude classes of the other rule
            /// contracts, so a change here does not reach them.
            /// </summary>
            public IncludeExclude(XElement regle)
            {
                if (regle != null)
                {
                    var inc = regle.Element("Include");
                    if (inc != null)
                    {
                        // Each child's string value is kept whatever its tag:
                        // <Include><c>FR</c><c>BE</c></Include> gives ["FR", "BE"]. A child with
                        // no text gives an empty string.
                        Include = inc.Elements().Select(e => (string)e).ToList();
                    }
                    var exc = regle.Element("Exclude");
                    if (exc != null)
                    {
                        Exclude = exc.Elements().Select(e => (string)e).ToList();
                    }
                }
                if (Include == null)
                {
                    Include = new List<string>();
                }
                if (Exclude == null)
                {
                    Exclude = new List<string>();
                }
            }
        }
    }
}
