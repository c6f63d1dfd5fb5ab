/*
 * Builds the display and sort strings of authority forms stored as XML: a normalized form, a
 * nominal form and a list of sort keys. Most public entry points choose one of six strategy
 * objects from a byte code; the objects have no fields and are held in static fields shared by
 * every call. Each strategy walks the children of the forme element in document order and picks
 * separators and brackets from each element's name. Subdivision children are handled last, either
 * chained after " -- " or added as separate sort entries. Helpers strip or split the leading
 * article-detection code, put a space before brackets and flatten title elements into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers
{
    public static class ObvoLioFormeUtils
    {
        /// <summary>
        /// Single shared instances: the strategy classes keep no state, so one instance per kind
        /// serves every caller and every thread.
        /// </summary>
        private static readonly IObvoLioFormeFactory obvolioFormePersonne = new ObvoLioFormePersonne();
        private static readonly IObvoLioFormeFactory obvolioFormeCollectiviteCongres = new ObvoLioFormeCollectiviteCongres();
        private static readonly IObvoLioFormeFactory obvolioFormeOeuvre30 = new ObvoLioFormeOeuvre30();
        private static readonly IObvoLioFormeFactory obvolioFormeOeuvre40 = new ObvoLioFormeOeuvre40();
        private static readonly IObvoLioFormeFactory obvolioFormeMatiere = new ObvoLioFormeMatiere();
        private static readonly IObvoLioFormeFactory obvolioFormeInconnu = new ObvoLioFormeInconnu();

        /// <summary>
        /// Used both as the prefix written before each subject part and as the length removed
        /// afterwards to drop the leading copy, so the two uses must stay in step.
        /// </summary>
        private const string MatiereSeparator = " -- ";

        /// <summary>
        /// Any type other than 1 counts as light, including the 0 that the personne strategy
        /// assigns when the n attribute is missing or unreadable.
        /// </summary>
        public static bool IsLightQualificatif(byte idTypeQualificatif) => idTypeQualificatif != 1 /* 1 pour complet */;

        /// <summary>
        /// Constitution de la forme normée à partir des forme et subdivision du XML des formes.
        /// Ceci inclus la présence des qualificatifs, des dates, etc.
        /// </summary>
        public static string FormeNormeeFromObvoLioFormeXml(byte code, XElement forme, XElement subdivision, bool forTitreDeForme = false, Func<byte, bool> isValidQualificatif = null, bool patronymeToUpper = false)
        {
            // The patronymeToUpper flag reaches the strategies as their forLivresHebdo argument;
            // only the personne strategy reads it or the qualifier filter.
            return SelectObvoLioFormeFactory(code).FormeNormee(forme, subdivision, forTitreDeForme, isValidQualificatif, patronymeToUpper);
        }

        public static string FormeNominaleFromObvoLioFormeXml(byte code, XElement forme, XElement subdivision)
        {
            // The nominal form differs by strategy: personne reorders name parts, collectivité
            // keeps only name and congrès, and the œuvre and unknown strategies return their
            // normalized form.
            return SelectObvoLioFormeFactory(code).FormeNominale(forme, subdivision);
        }

        public static IList<string> SortFormesFromObvoLioFormeXml(byte code, XElement forme, XElement subdivision, bool forTitreDeForme = false)
        {
            // The result holds the main entry first (one entry, or several for collectivité and
            // œuvre splits), followed by one entry per subdivision child.
            return SelectObvoLioFormeFactory(code).SortFormes(forme, subdivision, forTitreDeForme);
        }

        public static string FormeNormeeFromObvoLioCongresXml(XElement forme, XElement subdivision, bool forTitreDeForme = false)
        {
            // Bypasses the code switch, so congress XML is always read with the
            // collectivité/congrès rules; the qualifier filter is passed as null.
            return obvolioFormeCollectiviteCongres.FormeNormee(forme, subdivision, forTitreDeForme, null);
        }

        public static string FormeNominaleFromObvoLioCongresXml(XElement forme, XElement subdivision)
        {
            return obvolioFormeCollectiviteCongres.FormeNominale(forme, subdivision);
        }

        /// <summary>
        /// Codes 0 and 20 share the personne rules and 15, 50 and 80 share the subject rules; any
        /// other byte, unlisted codes included, gets the unknown-form fallback.
        /// </summary>
        private static IObvoLioFormeFactory SelectObvoLioFormeFactory(byte code)
        {
            switch (code)
            {
                case 0:
                case 20:
                    return obvolioFormePersonne;
                case 10:
                    return obvolioFormeCollectiviteCongres;
                case 30:
                    return obvolioFormeOeuvre30;
                case 40:
                    return obvolioFormeOeuvre40;
                case 15:
                case 50:
                case 80:
                    return obvolioFormeMatiere;
                default:
                    return obvolioFormeInconnu;
            }
        }


        /// <summary>
        /// The code is a leading marker followed by the article and a closing marker; both markers
        /// are removed and the article text is kept in place. Example: ":Le :Monde" finds the
        /// second ':' at index 4, joins "Le " and "Monde", and returns "Le Monde".
        /// </summary>
        public static string RemoveArticleDetectionCode(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            char separator;
            switch (text[0])
            {
                case ':': separator = ':'; break;
                case '\u0098': separator = '\u009C'; break;
                default:
                    return text; // si pas de code détection commence l'article, on retourne le texte tel quel
            }

            // The search starts at index 1 so the opening marker itself is not taken as the
            // closer.
            var pos = text.IndexOf(separator, 1);
            if (pos < 0)
                return text.Substring(1);
            return text.Substring(1, pos - 1) + text.Substring(pos + 1);
        }

        /// <summary>
        /// Same parsing as RemoveArticleDetectionCode, but the article comes back through the out
        /// parameter so callers can move it after the word. Example: ":Le :Monde" returns "Monde"
        /// with article "Le ". Article stays null when there is no marker or no closer, and is
        /// empty for "::Monde".
        /// </summary>
        public static string SplitOnArticleDetectionCode(string text, out string article)
        {
            article = null;

            if (string.IsNullOrEmpty(text))
                return text;

            char separator;
            switch (text[0])
            {
                case ':': separator = ':'; break;
                case '\u0098': separator = '\u009C'; break;
                default:
                    return text; // si pas de code détection commence l'article, on retourne le texte tel quel
            }

            var pos = text.IndexOf(separator, 1);
            // With no closer the whole remainder is returned as text and article stays null.
            if (pos < 0)
                return text.Substring(1);
            article = text.Substring(1, pos - 1);
            return text.Substring(pos + 1);
        }

        /// <summary>
        /// Appends the article as given, then leaves any separating space to
        /// FrenchCulture.AppendSpaceIf.
        /// </summary>
        public static void AppendArticle(StringBuilder sb, string article)
        {
            sb.Append(article);
            FrenchCulture.AppendSpaceIf(sb);
        }

        /// <summary>
        /// Each subdivision child is added as " -- " plus its text without the article code, so
        /// with subdivisions "XXe siècle" and "Guerres" a form gains " -- XXe siècle -- Guerres".
        /// </summary>
        private static void AppendSubdivisions(StringBuilder sb, XElement subdivision)
        {
            if (subdivision == null)
                return;

            foreach (var sousDivision in subdivision.Elements())
                sb.Append(MatiereSeparator).Append(RemoveArticleDetectionCode((string)sousDivision));
        }

        /// <summary>
        /// Sort keys put the article after the text: a subdivision ":Les :Alpes" becomes "Alpes Les
        /// " as its own entry, since the article keeps its trailing space.
        /// </summary>
        private static void SortAppendSubdivisions(IList<string> sl, XElement subdivision)
        {
            if (subdivision == null)
                return;

            foreach (var sousDivision in subdivision.Elements())
            {
                var text = SplitOnArticleDetectionCode((string)sousDivision, out var article);
                var sb = new StringBuilder(text);
                if (!string.IsNullOrEmpty(article))
                {
                    sb.Append(" ").Append(article);
                }

                sl.Add(sb.ToString());
            }
        }

        /// <summary>
        /// Every part, forme children then subdivisions, is prefixed with the separator, and the
        /// first one is cut off at the end. Example: forme "Histoire" with subdivision "XXe siècle"
        /// gives " -- Histoire -- XXe siècle", then "Histoire -- XXe siècle".
        /// </summary>
        private static string ChainMatiereParts(XElement forme, XElement subdivision)
        {
            if (forme == null)
                return "";

            var sb = new StringBuilder();

            foreach (var f in forme.Elements())
                sb.Append(MatiereSeparator).Append(RemoveArticleDetectionCode(SpaceBeforeBracket((string)f)));

            AppendSubdivisions(sb, subdivision);
            // Guards the Remove call, which would fail on a builder shorter than the separator
            // when no part was written.
            if (sb.Length == 0) return "";
            // When forme has no children but subdivisions exist, the first subdivision loses the
            // separator instead, so the result still starts with text.
            sb.Remove(0, MatiereSeparator.Length);
            return sb.ToString();
        }

        /// <summary>
        /// The list form of ChainMatiereParts: forme children keep their article stripped in place,
        /// while subdivisions go through SortAppendSubdivisions and get their article moved to the
        /// end.
        /// </summary>
        private static List<string> GetMatiereParts(XElement forme, XElement subdivision)
        {
            var result = new List<string>();

            if (forme == null)
                return result;

            foreach (var f in forme.Elements())
                result.Add(RemoveArticleDetectionCode(SpaceBeforeBracket((string)f)));

            SortAppendSubdivisions(result, subdivision);
            return result;
        }

        /// <summary>
        /// Inserts a space before each '(' that follows a non-space character. Example:
        /// "Paris(France)" has '(' at 5 after 's', so it becomes "Paris (France)" and the search
        /// resumes at 7. A '(' at index 0 is left alone.
        /// </summary>
        public static string SpaceBeforeBracket(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            int from = 0;
            int pos;
            while ((pos = text.IndexOf('(', from)) != -1)
            {
                if (pos > 0 && text[pos - 1] != ' ')
                {
                    text = text.Insert(pos, " ");
                    // Skips both the inserted space and the bracket, because the bracket moved one
                    // place right.
                    from = pos + 2;
                }
                else
                {
                    from = pos + 1;
                }
            }
            return text;
        }



        /// <summary>
        /// Builds a key from element a (article code removed) and element b in brackets. Example: a
        /// "Mémoires", b "1990" gives "Mémoires (1990)". Only the first a and b count, and other
        /// children are ignored.
        /// </summary>
        public static string TitreCleFromObvoLioTitreXml(XElement titre)
        {
            if (titre == null)
                return "";
            var sb = new StringBuilder();
            var el = titre.Element("a");
            if (el != null)
            {
                sb.Append(RemoveArticleDetectionCode(el.Value));
            }
            el = titre.Element("b");
            if (el != null)
            {
                sb.Append(" (");
                sb.Append(el.Value);
                sb.Append(")");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Walks the title's children in order: a is appended bare, e follows " : ", and h or i
        /// follow ". " or, right after another h or i, ", ". Example: a "Titre", h "Partie 1", i
        /// "Section" gives "Titre. Partie 1, Section". Other element names are skipped.
        /// </summary>
        public static string TitreFromObvoLioTitreXml(XElement titre)
        {
            if (titre == null)
                return "";
            var sb = new StringBuilder();
            var isDate = false;
            foreach (var e in titre.Elements())
            {
                if (e.Name == "a")
                {
                    sb.Append(RemoveArticleDetectionCode(e.Value));
                    // Resetting the flag makes the next h or i start a new ". " segment rather
                    // than join with ", ".
                    isDate = false;
                }
                else if (e.Name == "e")
                {
                    sb.Append(" : ").Append(RemoveArticleDetectionCode(e.Value));
                    isDate = false;
                }
                else if (e.Name == "h" || e.Name == "i")
                {
                    if (!isDate)
                        sb.Append(". ");
                    else
                        sb.Append(", ");
                    sb.Append(e.Value);
                    isDate = true;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each child of titre is itself read as a title element, giving one string per child in
        /// document order; a null titre gives an empty list.
        /// </summary>
        public static List<string> ListTitreFromObvoLioTitreXml(XElement titre)
        {
            var result = new List<string>();
            if (titre != null)
            {
                foreach (var t in titre.Elements())
                    result.Add(TitreFromObvoLioTitreXml(t));
            }
            return result;
        }



        /// <summary>
        /// isValidQualificatif and forLivresHebdo are read only by the personne strategy; the
        /// others accept and ignore them.
        /// </summary>
        private interface IObvoLioFormeFactory
        {
            string FormeNormee(XElement forme, XElement subdivision, bool forTitreDeForme, Func<byte, bool> isValidQualificatif, bool forLivresHebdo = false);

            string FormeNominale(XElement forme, XElement subdivision);

            IList<string> SortFormes(XElement forme, XElement subdivision, bool forTitreDeForme);
        }


        /// <summary>
        /// Person names: a is the patronyme, b the first name, d the dates, and c or f qualifiers
        /// go in a single bracket group closed at the end.
        /// </summary>
        private class ObvoLioFormePersonne : IObvoLioFormeFactory
        {
            public string FormeNormee(XElement forme, XElement subdivision, bool forTitreDeForme, Func<byte, bool> isValidQualificatif, bool forLivresHebdo = false)
            {
                if (forme == null)
                    return "";
                // A caller-supplied filter takes precedence; PersonneFormeXml's title filter is
                // used only when none is given.
                if (forTitreDeForme && isValidQualificatif == null)
                    isValidQualificatif = PersonneFormeXml.IsValidQualificatifTitreDeForme;
                var sb = new StringBuilder();
                var hasQualif = false;
                var rtl = false;
                foreach (var e in forme.Elements())
                {
                    if (e.Name == "a") // patronyme
                    {
                        var patronymeValue = RemoveArticleDetectionCode(e.Value);
                        // Upper-cases with FrenchCulture's culture so that case mapping follows
                        // French rules rather than the current thread culture.
                        if (forLivresHebdo)
                        {
                            patronymeValue = patronymeValue.ToUpper(FrenchCulture.CultureInfo);
                        }

                        sb.Append(patronymeValue);
                        // The flag is set only by an a element, so it affects qualifiers only if
                        // the patronyme comes before them.
                        if (RTL.IsRTL(patronymeValue))
                        {
                            rtl = true;
                        }
                    }
                    else if (e.Name == "b") // prénom
                    {
                        // Example: a "Nom", b "Prénom", d "1900-1980", c n=2 "peintre" gives "Nom,
                        // Prénom 1900-1980 (peintre)"; with forLivresHebdo it gives "NOM Prénom
                        // 1900-1980 (peintre)".
                        sb.Append(forLivresHebdo ? " " : ", ").Append(e.Value);
                    }
                    else if (e.Name == "d") // dates
                    {
                        sb.Append(" ").Append(e.Value);
                    }
                    else if (e.Name == "c" || e.Name == "f") // qualificatif (n = type, 1 pour complet)
                    {
                        // f always counts as type 1; c reads its type from the n attribute, and 0
                        // when that is missing or not a byte, so a filter sees a type for every
                        // qualifier.
                        byte t;
                        if (e.Name == "f")
                            t = 1;
                        else
                        {
                            var attr = e.Attribute("n");
                            if (attr == null || !byte.TryParse(attr.Value, out t))
                                t = 0;
                        }
                        // Rejected qualifiers leave no trace; the bracket opens only for the first
                        // accepted one, so if all are rejected no empty "()" appears.
                        if (isValidQualificatif == null || isValidQualificatif(t))
                        {
                            if (!hasQualif)
                            {
                                if (rtl)
                                {
                                    // The left-to-right mark after a right-to-left patronyme makes
                                    // the bracketed qualifiers that follow lay out left-to-right
                                    // under the Unicode bidi algorithm.
                                    sb.Append('\u200E');
                                }

                                sb.Append(" (");
                                hasQualif = true;
                            }
                            else
                                sb.Append(" ; ");
                            sb.Append(e.Value);
                        }
                    }
                }
                if (hasQualif)
                    sb.Append(")");

                AppendSubdivisions(sb, subdivision);
                return sb.ToString();
            }

            /// <summary>
            /// Rebuilds a natural-order name: first name, then a particle qualifier, then a saint
            /// or religious title only when there is no first name, then the patronyme. Example: b
            /// "Louis", c n=2 "duc de", a "Nom" gives "Louis, duc de Nom"; no b with c n=3 "saint"
            /// gives "saint Nom".
            /// </summary>
            public string FormeNominale(XElement forme, XElement subdivision)
            {
                if (forme == null)
                    return "";

                var pat = (string)forme.Element("a") ?? "";
                var pren = (string)forme.Element("b") ?? "";
                string de = null, saint = null;
                foreach (var e in forme.Elements())
                {
                    if (e.Name == "c" && e.Attribute("n") != null)
                    {
                        // Only qualifier types 2 and 3 are inspected; when several match, the last
                        // one in document order wins.
                        if (byte.Parse(e.Attribute("n").Value) == 3
                            || byte.Parse(e.Attribute("n").Value) == 2)
                        {
                            // The leading space in each ending makes a value such as "comte de"
                            // match, while a bare "de" does not.
                            if (e.Value.EndsWith(" de") || e.Value.EndsWith(" d'") || e.Value.EndsWith(" von") || e.Value.EndsWith(" vom"))
                                de = e.Value;
                            // The match is exact and case-sensitive, so "Saint" or "saint " is not
                            // recognised.
                            if (new[] { "saint", "saints", "sainte", "saintes", "frère", "frères", "sœur", "sœurs" }.Contains(e.Value))
                                saint = e.Value;
                        }
                    }
                }
                var sb = new StringBuilder();
                if (pren.Length != 0)
                    sb.Append(pren);
                if (de != null)
                {
                    if (sb.Length != 0)
                        sb.Append(", ");
                    sb.Append(de);
                }
                if (pren.Length == 0 && saint != null)
                {
                    if (sb.Length != 0)
                        sb.Append(" ");
                    sb.Append(saint);
                }
                if (sb.Length != 0)
                    sb.Append(" ");
                sb.Append(pat);
                return sb.ToString();
            }

            /// <summary>
            /// Unlike FormeNormee, sort keys move the patronyme's article after it, keep every
            /// qualifier without filtering or a right-to-left mark, and drop all qualifiers when
            /// forTitreDeForme is set. Subdivisions follow as separate entries.
            /// </summary>
            public IList<string> SortFormes(XElement forme, XElement subdivision, bool forTitreDeForme)
            {
                var result = new List<string>();

                if (forme == null)
                    return result;

                StringBuilder sb = new StringBuilder();
                var hasQualif = false;
                foreach (var e in forme.Elements())
                {
                    if (e.Name == "a") // patronyme
                    {
                        var text = SplitOnArticleDetectionCode(e.Value, out var article);
                        sb.Append(text);
                        if (!string.IsNullOrEmpty(article))
                        {
                            // Example: ":Le :Goff" becomes "Goff Le " before any first name is
                            // appended.
                            sb.Append(" ").Append(article);
                        }
                    }
                    else if (e.Name == "b") // prénom
                        sb.Append(", ").Append(e.Value);
                    else if (e.Name == "d") // dates
                        sb.Append(" ").Append(e.Value);
                    else if (!forTitreDeForme)
                    {
                        if (e.Name == "c" || e.Name == "f") // qualificatif
                        {
                            if (!hasQualif)
                            {
                                sb.Append(" (");
                                hasQualif = true;
                            }
                            else
                                sb.Append(" ; ");
                            sb.Append(e.Value);
                        }
                    }
                }
                if (hasQualif)
                    sb.Append(")");

                // The main entry is added even when empty, so the list always has at least one
                // item for a non-null forme.
                result.Add(sb.ToString());
                SortAppendSubdivisions(result, subdivision);
                return result;
            }
        }



        /// <summary>
        /// Corporate names: a is the body, b starts a congress part after ". ", and c, d, e or f go
        /// in brackets that a congress element closes first.
        /// </summary>
        private class ObvoLioFormeCollectiviteCongres : IObvoLioFormeFactory
        {
            public string FormeNormee(XElement forme, XElement subdivision, bool forTitreDeForme, Func<byte, bool> isValidQualificatif, bool forLivresHebdo = false)
            {
                if (forme == null)
                    return "";

                var sb = new StringBuilder();
                var hasQual = false;
                foreach (var e in forme.Elements())
                {
                    if (e.Name == "a") // collectivité
                        sb.Append(RemoveArticleDetectionCode(e.Value));
                    else if (e.Name == "b") // congrès
                    {
                        // Closing the open group here keeps qualifiers of the body separate from
                        // those of the congress that follows.
                        if (hasQual)
                        {
                            sb.Append(")");
                            hasQual = false;
                        }
                        sb.Append(". ").Append(e.Value);
                    }
                    else
                    {
                        // In title mode these qualifiers are dropped entirely, so no bracket group
                        // is ever opened.
                        if (!forTitreDeForme && (e.Name == "c" || e.Name == "d" || e.Name == "e" || e.Name == "f")) // date
                        {
                            if (!hasQual)
                            {
                                sb.Append(" (");
                                hasQual = true;
                            }
                            else
                                sb.Append(" ; ");
                            sb.Append(e.Value);
                            // Removes the final ')' just appended, so a value that ends with its
                            // own bracket does not put a second ')' right after it when the group
                            // closes.
                            if (e.Value.EndsWith(")"))
                                sb.Length--;
                        }
                    }
                }
                if (hasQual)
                    sb.Append(")");

                AppendSubdivisions(sb, subdivision);
                return sb.ToString();
            }

            /// <summary>
            /// Only body and congress names are kept, joined by ". ", and subdivisions are not
            /// used; for a and b "Congrès" it gives "a. Congrès".
            /// </summary>
            public string FormeNominale(XElement forme, XElement subdivision)
            {
                if (forme == null)
                    return "";

                var sb = new StringBuilder();
                foreach (var e in forme.Elements())
                {
                    if (e.Name == "a") // collectivité
                        sb.Append(RemoveArticleDetectionCode(e.Value));
                    else if (e.Name == "b") // congrès
                        sb.Append(". ").Append(e.Value);
                }
                return sb.ToString();
            }

            /// <summary>
            /// Each congress element ends the current entry and starts a new one, so body and
            /// congresses sort as separate keys. Example: a ":La :Société", b "Congrès" gives
            /// "Société, La " and "Congrès".
            /// </summary>
            public IList<string> SortFormes(XElement forme, XElement subdivision, bool forTitreDeForme)
            {
                var result = new List<string>();

                if (forme == null)
                    return result;

                var sb = new StringBuilder();
                var hasQual = false;
                foreach (var e in forme.Elements())
                {
                    if (e.Name == "a") // collectivité
                    {
                        var text = SplitOnArticleDetectionCode(e.Value, out var article);
                        sb.Append(text);
                        if (!string.IsNullOrEmpty(article))
                        {
                            sb.Append(", ").Append(article);
                        }
                    }
                    else if (e.Name == "b") // congrès
                    {
                        if (hasQual)
                        {
                            sb.Append(")");
                            hasQual = false;
                        }

                        // Skips an empty entry when the first element is already a congress.
                        if (sb.Length != 0)
                            result.Add(sb.ToString());

                        sb.Clear();
                        sb.Append(e.Value);
                    }
                    else
                    {
                        if (!forTitreDeForme && (e.Name == "c" || e.Name == "d" || e.Name == "e" || e.Name == "f")) // date
                        {
                            if (!hasQual)
                            {
                                sb.Append(" (");
                                hasQual = true;
                            }
                            else
                                sb.Append(" ; ");
                            sb.Append(e.Value);
                            if (e.Value.EndsWith(")"))
                                sb.Length--;
                        }
                    }
                }
                if (hasQual)
                    sb.Append(")");

                if (sb.Length != 0)
                    result.Add(sb.ToString());
                SortAppendSubdivisions(result, subdivision);
                return result;
            }
        }



        /// <summary>
        /// Titles: a is the title, h and i add parts after ". ", and n qualifiers form a bracket
        /// group that the next non-n element closes.
        /// </summary>
        private class ObvoLioFormeOeuvre30 : IObvoLioFormeFactory
        {
            public string FormeNormee(XElement forme, XElement subdivision, bool forTitreDeForme, Func<byte, bool> isValidQualificatif, bool forLivresHebdo = false)
            {
                if (forme == null)
                    return "";

                var sb = new StringBuilder();
                var hasQualif = false;
                foreach (var e in forme.Elements())
                {
                    // In title mode n elements reach the code below, which closes no group and
                    // matches no branch, so they are silently skipped.
                    if (!forTitreDeForme && e.Name == "n") // qualificatif
                    {
                        if (!hasQualif)
                        {
                            sb.Append(" (");
                        }
                        else
                        {
                            sb.Append(" ; ");
                        }

                        hasQualif = true;
                        sb.Append(e.Value);
                        continue;
                    }

                    // Any element other than n, unknown names included, closes the open group.
                    // Example: a "Titre", n "Film", n "2001", h "Partie 2" gives "Titre (Film ;
                    // 2001). Partie 2".
                    if (hasQualif)
                    {
                        sb.Append(')');
                    }

                    hasQualif = false;
                    if (e.Name == "a") // titre
                        sb.Append(RemoveArticleDetectionCode(e.Value));
                    else if (e.Name == "i" || e.Name == "h") // mention de m.e.s. ou division
                    {
                        sb.Append(". ");
                        sb.Append(RemoveArticleDetectionCode(e.Value));
                    }
                }
                if (hasQualif)
                {
                    sb.Append(')');
                }

                AppendSubdivisions(sb, subdivision);
                return sb.ToString();
            }

            public string FormeNominale(XElement forme, XElement subdivision)
            {
                // The nominal form is the normalized form without title mode and with no filter,
                // subdivisions included.
                return FormeNormee(forme, subdivision, false, null);
            }

            /// <summary>
            /// Same walk as FormeNormee, but each h or i starts a new entry, so "Titre (Film).
            /// Partie 2" sorts as "Titre (Film)" and "Partie 2".
            /// </summary>
            public IList<string> SortFormes(XElement forme, XElement subdivision, bool forTitreDeForme)
            {
                var result = new List<string>();

                if (forme == null)
                    return result;

                var sb = new StringBuilder();
                var hasQualif = false;
                foreach (var e in forme.Elements())
                {
                    if (!forTitreDeForme && e.Name == "n") // qualificatif
                    {
                        if (!hasQualif)
                        {
                            sb.Append(" (");
                        }
                        else
                        {
                            sb.Append(" ; ");
                        }

                        hasQualif = true;
                        sb.Append(e.Value);
                        continue;
                    }

                    if (hasQualif)
                    {
                        sb.Append(')');
                    }

                    hasQualif = false;
                    if (e.Name == "a") // titre
                        sb.Append(RemoveArticleDetectionCode(e.Value));
                    else if (e.Name == "i" || e.Name == "h") // mention de m.e.s. ou division
                    {
                        // Flushes the bracketed group too, since it was closed just above when the
                        // group was open.
                        if (sb.Length != 0)
                            result.Add(sb.ToString());
                        sb.Clear();

                        // no trailing ". " in these cases:
                        sb.Append(RemoveArticleDetectionCode(e.Value));
                    }
                }
                if (hasQualif)
                    sb.Append(')');

                if (sb.Length != 0)
                    result.Add(sb.ToString());

                SortAppendSubdivisions(result, subdivision);
                return result;
            }
        }



        /// <summary>
        /// Author-title forms: a, b and d build the author as for persons; t adds a title after ".
        /// " and closes any open group; n forms a bracket group; c, f and e become bracketed
        /// qualifiers only outside title mode.
        /// </summary>
        private class ObvoLioFormeOeuvre40 : IObvoLioFormeFactory
        {
            public string FormeNormee(XElement forme, XElement subdivision, bool forTitreDeForme, Func<byte, bool> isValidQualificatif, bool forLivresHebdo = false)
            {
                if (forme == null)
                    return "";

                var sb = new StringBuilder();
                var hasQualif = false;
                foreach (var e in forme.Elements())
                {
                    // The author is appended as is; unlike the other a handlers, its article code
                    // is not removed.
                    if (e.Name == "a") // auteur
                        sb.Append(e.Value);
                    else if (e.Name == "b") // partenaire
                        sb.Append(", ").Append(e.Value);
                    else if (e.Name == "d") // dates
                        sb.Append(" ").Append(e.Value);
                    else if (forTitreDeForme || (e.Name != "c" && e.Name != "f" && e.Name != "e")) // qualificatifs
                    {
                        if (e.Name == "t") // titre
                        {
                            if (hasQualif)
                            {
                                sb.Append(")");
                                hasQualif = false;
                            }
                            sb.Append(". ").Append(RemoveArticleDetectionCode(e.Value));
                        }
                        else if (e.Name == "n") // sous-titre
                        {
                            if (!hasQualif)
                            {
                                sb.Append(" (");
                                hasQualif = true;
                            }
                            else
                                sb.Append(" ; ");
                            // Example: a "Nom", b "Prénom", c "compositeur", t "Sonate", n "op. 1"
                            // gives "Nom, Prénom (compositeur). Sonate (op. 1)".
                            sb.Append(e.Value);
                        }
                    } 
                    else
                    {
                        // Reached only for c, f or e outside title mode.
                        if (!hasQualif)
                        {
                            sb.Append(" (");
                            hasQualif = true;
                        }
                        else
                            sb.Append(" ; ");
                        sb.Append(e.Value);
                    }
                }
                if (hasQualif)
                    sb.Append(")");

                AppendSubdivisions(sb, subdivision);
                return sb.ToString();
            }

            public string FormeNominale(XElement forme, XElement subdivision)
            {
                // The nominal form is the normalized form outside title mode, subdivisions
                // included.
                return FormeNormee(forme, subdivision, false, null, false);
            }

            /// <summary>
            /// Each t starts a new entry without the ". " prefix; n elements match no branch here
            /// and are left out of sort keys, while c, f and e are still bracketed outside title
            /// mode.
            /// </summary>
            public IList<string> SortFormes(XElement forme, XElement subdivision, bool forTitreDeForme)
            {
                var result = new List<string>();

                if (forme == null)
                    return result;

                var sb = new StringBuilder();
                var hasQualif = false;
                foreach (var e in forme.Elements())
                {
                    if (e.Name == "a") // auteur
                        sb.Append(e.Value);
                    else if (e.Name == "b") // partenaire
                        sb.Append(", ").Append(e.Value);
                    else if (e.Name == "d") // dates
                        sb.Append(" ").Append(e.Value);
                    else if (forTitreDeForme || (e.Name != "c" && e.Name != "f" && e.Name != "e")) // qualificatifs
                    {
                        if (e.Name == "t") // titre
                        {
                            if (hasQualif)
                            {
                                sb.Append(")");
                                hasQualif = false;
                            }

                            // Skips an empty entry when a title comes before any author element.
                            if (sb.Length != 0)
                                result.Add(sb.ToString());
                            sb.Clear();

                            sb.Append(RemoveArticleDetectionCode(e.Value));
                        }
                    }
                    else
                    {
                        if (!hasQualif)
                        {
                            sb.Append(" (");
                            hasQualif = true;
                        }
                        else
                            sb.Append(" ; ");
                        sb.Append(e.Value);
                    }
                }
                if (hasQualif)
                    sb.Append(")");

                if (sb.Length != 0)
                    result.Add(sb.ToString());

                SortAppendSubdivisions(result, subdivision);
                return result;
            }
        }



        /// <summary>
        /// Subject headings: every child of forme is a part, chained with " -- " for both display
        /// forms and listed one per entry for sorting.
        /// </summary>
        private class ObvoLioFormeMatiere : IObvoLioFormeFactory
        {
            public string FormeNormee(XElement forme, XElement subdivision, bool forTitreDeForme, Func<byte, bool> isValidQualificatif, bool forLivresHebdo = false)
            {
                return ChainMatiereParts(forme, subdivision);
            }

            public string FormeNominale(XElement forme, XElement subdivision)
            {
                return ChainMatiereParts(forme, subdivision);
            }

            public IList<string> SortFormes(XElement forme, XElement subdivision, bool forTitreDeForme)
            {
                return GetMatiereParts(forme, subdivision);
            }
        }



        /// <summary>
        /// Fallback for unrecognised codes: the raw forme XML, unformatted on one line, after a
        /// "Forme inconnue: " prefix so the entry can be spotted.
        /// </summary>
        private class ObvoLioFormeInconnu : IObvoLioFormeFactory
        {
            public string FormeNormee(XElement forme, XElement subdivision, bool forTitreDeForme, Func<byte, bool> isValidQualificatif, bool forLivresHebdo = false)
            {
                if (forme == null)
                    return "";

                var sb = new StringBuilder("Forme inconnue: " + forme.ToString(SaveOptions.DisableFormatting));
                AppendSubdivisions(sb, subdivision);
                return sb.ToString();
            }

            public string FormeNominale(XElement forme, XElement subdivision)
            {
                return FormeNormee(forme, subdivision, false, null);
            }

            public IList<string> SortFormes(XElement forme, XElement subdivision, bool forTitreDeForme)
            {
                var result = new List<string>();

                if (forme == null)
                    return result;

                // Null is passed for subdivisions so they are not chained into the first entry and
                // appear only as the separate entries added next.
                result.Add(FormeNormee(forme, null, forTitreDeForme, null));
                SortAppendSubdivisions(result, subdivision);
                return result;
            }
        }
    }
}
