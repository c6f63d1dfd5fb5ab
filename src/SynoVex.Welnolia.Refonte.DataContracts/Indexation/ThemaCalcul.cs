/*
 * Reads one thema assignment rule from XML into include/exclude string lists for Theme, Genre,
 * Dewey and Public, next to the rule id and the thema id it yields. Each criterion element goes to
 * the nested IncludeExclude, which fills Include and Exclude from its children. Both lists are
 * left empty rather than null when parts are absent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class ThemaCalcul
    {
        /// <summary>
        /// Description d'une règle d'affectation d'un thema
        /// </summary>
        /// <param name="idRegle">Id de la règle d'affectation</param>
        /// <param name="idThema">Id Thema résultat</param>
        /// <param name="regles">Description XML des critères d'affectation de la règle d'affectation</param>
        public ThemaCalcul(int idRegle, int idThema, XElement regles)
        {
            IdRegle = idRegle;
            IdThema = idThema;
            // regles must be non-null. DeweyLH is not read here, so any DeweyLH child in the XML
            // is ignored.
            Theme = new IncludeExclude(regles.Element("Theme"));
            Genre = new IncludeExclude(regles.Element("Genre"));
            Dewey = new IncludeExclude(regles.Element("Dewey"));
            Public = new IncludeExclude(regles.Element("Public"));
        }

        [DataMember]
        public int IdRegle { get; set; }

        [DataMember]
        public int IdThema { get; set; }

        [DataMember]
        public ThemaCalcul.IncludeExclude Theme { get; set; }

        [DataMember]
        public ThemaCalcul.IncludeExclude Genre { get; set; }

        [DataMember]
        public ThemaCalcul.IncludeExclude Dewey { get; set; }

        [DataMember]
        public ThemaCalcul.IncludeExclude Public { get; set; }

        /// <summary>
        /// Enregistrement pour encoder les critères Inclure/Exclure d'une règle d'affectation d'un thema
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
                    // Element returns only the first matching child, so a second Include block is
                    // ignored. Nested elements inside one item contribute their concatenated text.
                    var inc = regle.Element("Include");
                    if (inc != null)
                    {
                        Include = inc.Elements().Select(e => (string)e).ToList();
                    }
                    var exc = regle.Element("Exclude");
                    if (exc != null)
                    {
                        Exclude = exc.Elements().Select(e => (string)e).ToList();
                    }
                }
                // Example: <Genre><Exclude><g>4</g></Exclude></Genre> gives Include [] and Exclude
                // ["4"].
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
