/*
 * Turns one CLIL assignment rule, stored as XML, into include/exclude string lists for five
 * criteria: Theme, Genre, DeweyLH, Dewey and Public. The constructor reads one child element per
 * criterion from regles and hands it to the nested IncludeExclude. That class never leaves either
 * list null, so a missing criterion yields two empty lists. The result pairs these criteria with
 * the rule id and the CLIL id the rule assigns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class CLILCalcul
    {
        /// <summary>
        /// Description d'une règle d'affectation d'un CLIL
        /// </summary>
        /// <param name="idRegle">Id de la règle d'affectation</param>
        /// <param name="idCLIL">Id CLIL résultat</param>
        /// <param name="regles">Description XML des critères d'affectation de la règle d'affectation</param>
        public CLILCalcul(int idRegle, int idCLIL, XElement regles)
        {
            IdRegle = idRegle;
            IdCLIL = idCLIL;
            // regles must not be null, or the Element call throws NullReferenceException. A
            // missing child passes null to IncludeExclude, which then builds empty lists.
            Theme = new IncludeExclude(regles.Element("Theme"));
            Genre = new IncludeExclude(regles.Element("Genre"));
            DeweyLH = new IncludeExclude(regles.Element("DeweyLH"));
            Dewey = new IncludeExclude(regles.Element("Dewey"));
            Public = new IncludeExclude(regles.Element("Public"));
        }

        [DataMember]
        public int IdRegle { get; set; }

        [DataMember]
        public int IdCLIL { get; set; }

        [DataMember]
        public CLILCalcul.IncludeExclude Theme { get; set; }

        [DataMember]
        public CLILCalcul.IncludeExclude Genre { get; set; }

        [DataMember]
        public CLILCalcul.IncludeExclude DeweyLH { get; set; }

        [DataMember]
        public CLILCalcul.IncludeExclude Dewey { get; set; }

        [DataMember]
        public CLILCalcul.IncludeExclude Public { get; set; }

        /// <summary>
        /// Enregistrement pour encoder les critères Inclure/Exclure d'une règle d'affectation d'un CLIL
        /// </summary>
        [DataContract]
        public class IncludeExclude
        {
            [DataMember]
            public List<string> Include;
            [DataMember]
            public List<string> Exclude;

            public IncludeExclude(XElement regle)
            {
                if (regle != null)
                {
                    var inc = regle.Element("Include");
                    if (inc != null)
                    {
                        // Only the text value of each child counts and its tag is ignored:
                        // <Include><v>12</v><v>15</v></Include> gives ["12", "15"]. Only the first
                        // Include element is read.
                        Include = inc.Elements().Select(e => (string)e).ToList();
                    }
                    var exc = regle.Element("Exclude");
                    if (exc != null)
                    {
                        Exclude = exc.Elements().Select(e => (string)e).ToList();
                    }
                }
                // These checks fall back to empty lists when the criterion element, or its Include
                // or Exclude child, is missing. A deserialized copy skips this constructor and
                // takes its lists from the payload.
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
