/*
 * Turns authority-heading XML elements into display strings: a normalised form, a nominal form for
 * persons and collectivities, and lists of sort keys, with one family of builders per heading
 * type. The builders hand coded elements to ObvoLioFormeUtils with a per-type number. Otherwise
 * they concatenate named children such as p, pr, nd, e, dd, df or l, using fixed punctuation and
 * parenthesised qualifiers. Each string builder ends by calling Subdivision and each sort builder
 * ends by calling SortSubdivision. These two read the subdivision's children and call back into
 * the builders by element name, passing no further subdivision, so nesting stops after one level.
 * No state is shared beyond one constant separator, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers
{
    /// <summary>
    /// Builds the normalised (normée), nominal and sort forms of authority headings from their XML
    /// records. Every public builder follows the same precedence. An "a" child hands the whole
    /// rendering to ObvoLioFormeUtils under a per-type numeric code. Otherwise an "x" child is taken
    /// verbatim. Only when neither is present is the heading assembled from its parts. Subject
    /// subdivisions are always appended last.
    /// </summary>
    public static class FormeXml
    {
        /// <summary>
        /// Written before each subject subdivision that Subdivision appends. SortSubdivision does
        /// not use it, because there each subdivision becomes its own list entry instead of being
        /// joined.
        /// </summary>
        private const string MatiereSeparator = " -- ";

        /// <summary>
        /// Builds the normalised person heading. isValidQualificatif filters qualifiers by the byte
        /// parsed from each item's n attribute; when it is null, every qualifier is kept.
        /// forLivresHebdo uppercases nd or p with the French culture and puts a space instead of ",
        /// " before pr or in. Example: p "Dupont", pr "Jean", one qualifier "peintre" gives
        /// "Dupont, Jean (peintre)", or "DUPONT Jean (peintre)" with forLivresHebdo.
        /// </summary>
        public static string FormeNormeePersonne(XElement forme,
            XElement subdivision = null,
            Func<byte, bool> isValidQualificatif = null,
            bool forLivresHebdo = false)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null)
            {
                // Coded path under number 0. The qualifier block further down sits in the else
                // branch, so for coded elements only subdivisions are added to the delegated text.
                builder.Append(ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(0, forme, null, false, null, false));
            }
            else
            {
                XElement e = forme.Element("x");
                if (e != null)
                {
                    // The x text is used as is, but unlike SortFormesPersonne, qualifiers from q
                    // are still appended after it, because the qualifier block follows this inner
                    // if/else.
                    builder.Append(e.Value);
                }
                else
                {
                    // nd takes precedence over p. On this path pr, in and tr are ignored, and only
                    // n is added after a space.
                    string nd = (string)forme.Element("nd");
                    if (nd != null)
                    {
                        if (forLivresHebdo)
                        {
                            builder.Append(nd.ToUpper(FrenchCulture.CultureInfo));
                        }
                        else
                        {
                            builder.Append(nd);
                        }
                        string n = (string)forme.Element("n");
                        if (n != null)
                        {
                            builder.Append(" ").Append(n);
                        }
                    }
                    else
                    {
                        // If p is missing, none of these parts are written. A q element can then
                        // make the result begin with " (".
                        string p = (string)forme.Element("p");
                        string pr = (string)forme.Element("pr");
                        string @in = (string)forme.Element("in");
                        string tr = (string)forme.Element("tr");
                        string n = (string)forme.Element("n");

                        if (p != null)
                        {
                            if (forLivresHebdo)
                            {
                                p = p.ToUpper(FrenchCulture.CultureInfo);
                            }
                            builder.Append(p);
                            // pr wins over in: when both exist, only pr is written. n and then tr
                            // follow, each after a single space.
                            if (pr != null)
                            {
                                builder.Append(forLivresHebdo ? " " : ", ").Append(pr);
                            }
                            else if (@in != null)
                            {
                                builder.Append(forLivresHebdo ? " " : ", ").Append(@in);
                            }
                            if (n != null)
                            {
                                builder.Append(" ").Append(n);
                            }
                            if (tr != null)
                            {
                                builder.Append(" ").Append(tr);
                            }
                            // Appends U+200E, the Unicode left-to-right mark, after a p that
                            // RTL.IsRTL flags (checked after any uppercasing). Under the
                            // bidirectional algorithm this keeps the neutral characters that
                            // follow, such as parentheses, in left-to-right order.
                            if (RTL.IsRTL(p))
                            {
                                builder.Append("\u200E");
                            }
                        }
                    }
                }
                // header stays true until the first accepted qualifier. The first one opens " (",
                // later ones get " ; ", and ")" is written only if at least one was accepted. So a
                // q whose items are all rejected adds nothing. Example: "peintre", "graveur" gives
                // " (peintre ; graveur)".
                bool header = true;
                if (forme.Element("q") != null)
                {
                    foreach (XElement i in forme.Element("q").Elements("i"))
                    {
                        // byte.Parse runs only when a filter is given, because || short-circuits.
                        // With a filter, a missing n attribute throws NullReferenceException, and
                        // a non-numeric value or one outside 0–255 makes Parse throw.
                        if (isValidQualificatif == null || isValidQualificatif(byte.Parse(i.Attribute("n").Value)))
                        {
                            if (header)
                                builder.Append(" (");

                            if (!header)
                                builder.Append(" ; ");

                            builder.Append(i.Value);

                            header = false;
                        }
                    }
                    if (!header)
                    {
                        builder.Append(")");
                    }
                }
            }
            // Runs on every path, including the coded one, so subdivisions are appended even to
            // delegated text.
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Generates a Forme Nominale for a given 'formeXml' accepting personne mapping only.
        /// </summary>
        /// <param name="forme">Actual 'personne' XML forme to be used.</param>
        /// <param name="subdivision">Given 'subdivision' to be applied in the forme nominale.</param>
        public static string FormeNominalePersonne(XElement forme, XElement subdivision)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null)
            {
                // Coded path under number 0, using the nominal variant of the ObvoLioFormeUtils
                // builder.
                builder.Append(ObvoLioFormeUtils.FormeNominaleFromObvoLioFormeXml(0, forme, null));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    builder.Append(x.Value);
                }
                else
                {
                    // Pulls two kinds of qualifier into the name itself instead of parentheses. A
                    // nobility or religious title ending in " de", " d'", " von" or " vom" goes
                    // before p (or nd). A case-sensitive exact match of the saint/frère/sœur forms
                    // goes before nd only. When several match, the last one in document order
                    // wins, and all other qualifiers are left out of this form.
                    string insertDe2 = null;
                    string insertSaintFrere2 = null;
                    if (forme.Element("q") != null)
                    {
                        foreach (XElement i in forme.Element("q").Elements("i"))
                        {
                            // With | both byte.Parse calls are evaluated, so each item needs an n
                            // attribute holding a number in byte range or the loop throws.
                            if (byte.Parse(i.Attribute("n").Value) == Constants.Personne.TypeQualificatif.IdTitreNobiliaire | byte.Parse(i.Attribute("n").Value) == Constants.Personne.TypeQualificatif.IdTitreReligieux)
                            {
                                if (i.Value.EndsWith(" de") || i.Value.EndsWith(" d'") || i.Value.EndsWith(" von") || i.Value.EndsWith(" vom"))
                                {
                                    insertDe2 = i.Value;
                                }
                                // Enumerable.Contains uses ordinal equality here, so "Saint" with
                                // a capital letter or a value with extra words does not match.
                                if (new[] { "saint", "saints", "sainte", "saintes", "frère", "frères", "sœur", "sœurs" }.Contains(i.Value))
                                {
                                    insertSaintFrere2 = i.Value;
                                }
                            }
                        }
                    }
                    string p = (string)forme.Element("p");
                    string pr = (string)forme.Element("pr");
                    string inv = (string)forme.Element("in");
                    string tr = (string)forme.Element("tr");
                    string n = (string)forme.Element("n");

                    // The given-name parts pr, in and tr come first, in that order, separated by
                    // single spaces. The length checks keep a space from leading the string. These
                    // parts are written only when p exists.
                    if (p != null)
                    {
                        if (pr != null)
                        {
                            builder.Append(pr);
                        }
                        if (inv != null)
                        {
                            if (builder.Length != 0)
                            {
                                builder.Append(" ");
                            }
                            builder.Append(inv);
                        }
                        if (tr != null)
                        {
                            if (builder.Length != 0)
                            {
                                builder.Append(" ");
                            }
                            builder.Append(tr);
                        }
                    }

                    // Trace: pr "Victor", a nobility title "duc de", p "Broglie". The builder goes
                    // "Victor", then "Victor, duc de", then "Victor, duc de Broglie".
                    if (insertDe2 != null)
                    {
                        if (builder.Length != 0)
                        {
                            builder.Append(", ");
                        }
                        builder.Append(insertDe2);
                    }
                    if (p != null)
                    {
                        if (builder.Length != 0)
                        {
                            builder.Append(" ");
                        }
                        builder.Append(p);
                    }
                    else
                    {
                        // Without p, nd is used, with an optional saint/frère prefix. Example: nd
                        // "Louis", qualifier "saint", n "IX" gives "saint Louis IX".
                        // StringBuilder.Append(null) adds nothing, so a missing nd leaves whatever
                        // prefix and separating space were already written.
                        string nd = (string)forme.Element("nd");
                        if (insertSaintFrere2 != null)
                        {
                            if (builder.Length != 0)
                            {
                                builder.Append(" ");
                            }
                            builder.Append(insertSaintFrere2);
                        }
                        if (builder.Length != 0)
                        {
                            builder.Append(" ");
                        }
                        builder.Append(nd);
                    }
                    // n comes last, after p or nd, because here the surname closes the name
                    // instead of opening it.
                    if (n != null)
                    {
                        if (builder.Length != 0)
                        {
                            builder.Append(" ");
                        }
                        builder.Append(n);
                    }
                }       
            }
            
            // Subdivisions follow every path here too, including the coded and x paths.
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Returns sort keys for a person: first the heading's own entries, then the entries added
        /// for each subdivision child. Unlike FormeNormeePersonne, there is no qualifier filter, no
        /// uppercasing and no left-to-right mark, and the x path gets no qualifiers.
        /// </summary>
        public static IList<string> SortFormesPersonne(XElement forme, XElement subdivision)
        {
            var res = new List<string>();
            if (forme.Element("a") != null)
            {
                // The coded path can contribute several strings, which is why a list is returned.
                res.AddRange(ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(0, forme, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    res.Add(x.Value);
                }
                else
                {
                    // Same assembly as the default (non-forLivresHebdo) path of
                    // FormeNormeePersonne: nd plus n, or "p, pr|in n tr".
                    var builder = new StringBuilder();
                    string nd = (string)forme.Element("nd");
                    if (nd != null)
                    {
                        builder.Append(nd);
                        string n = (string)forme.Element("n");
                        if (n != null)
                        {
                            builder.Append(" ").Append(n);
                        }
                    }
                    else
                    {
                        string p = (string)forme.Element("p");
                        string pr = (string)forme.Element("pr");
                        string inv = (string)forme.Element("in");
                        string tr = (string)forme.Element("tr");
                        string n = (string)forme.Element("n");

                        if (p != null)
                        {
                            builder.Append(p);

                            if (pr != null)
                            {
                                builder.Append(", ").Append(pr);
                            }
                            else if (inv != null)
                            {
                                builder.Append(", ").Append(inv);
                            }
                            if (n != null)
                            {
                                builder.Append(" ").Append(n);
                            }
                            if (tr != null)
                            {
                                builder.Append(" ").Append(tr);
                            }
                        }
                    }
                    // Every qualifier item is kept. Its n attribute is never read here, so no
                    // parsing can fail.
                    bool header = true;
                    if (forme.Element("q") != null)
                    {
                        foreach (XElement i in forme.Element("q").Elements("i"))
                        {
                            if (header)
                                builder.Append(" (");
                            
                            if (!header)
                                builder.Append(" ; ");

                            builder.Append(i.Value);
                            
                            header = false;
                        }
                        if (!header)
                        {
                            builder.Append(")");
                        }
                    }
                    res.Add(builder.ToString());
                }
            }
            
            // Appends subdivision entries after the heading's own entries; it does not merge them
            // into one string.
            SortSubdivision(res, subdivision);
            return res;
        }

        /// <summary>
        /// Joins the visible units (n children) of a collectivity with ". ". ignoreVisibility also
        /// shows units marked v="0", and forTitreDeForme drops the per-unit qualifiers. Example:
        /// units "Université de Paris" and "Faculté de droit", the second with qualifier "Paris",
        /// give "Université de Paris. Faculté de droit (Paris)".
        /// </summary>
        public static string FormeNormeeCollectivite(XElement forme, XElement subdivision = null,
            bool ignoreVisibility = false, bool forTitreDeForme = false)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null)
            {
                // Coded path under number 10, shared with the other collectivity and congress
                // builders.
                builder.Append(ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(10, forme, null, false, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    builder.Append(x.Value);
                }
                else
                {
                    // first2 tracks whether a unit has been written, so ". " goes only between
                    // units actually output. Hidden units therefore leave no stray separator.
                    bool first2 = true;
                    foreach (XElement i in forme.Elements("n"))
                    {
                        // A unit is shown when ignoreVisibility is set, when it has no v
                        // attribute, or when v is anything other than "0".
                        if (ignoreVisibility || i.Attribute("v") == null || i.Attribute("v").Value != "0")
                        {
                            if (first2)
                            {
                                first2 = false;
                            }
                            else
                            {
                                builder.Append(". ");
                            }
                            // The unit's own "a" child is written before the label unless it has
                            // m="0". FrenchCulture.AppendSpaceIf then handles the spacing between
                            // it and the label.
                            XElement z = i.Element("a");
                            if (z != null)
                            {
                                string zt = z.Value;
                                if (z.Attribute("m") == null || z.Attribute("m").Value != "0")
                                {
                                    builder.Append(zt);
                                    FrenchCulture.AppendSpaceIf(builder);
                                }
                            }
                            // Every shown unit must have an l child; a missing one throws
                            // NullReferenceException.
                            builder.Append(i.Element("l").Value);

                            // Qualifiers belong to each unit and come straight after its label,
                            // before any following ". ". Each item's n attribute is dereferenced,
                            // so a missing one throws.
                            if (!forTitreDeForme && i.Element("q") != null)
                            {
                                bool header = true;
                                foreach (XElement j in i.Element("q").Elements("i"))
                                {
                                    string q = j.Attribute("n").Value;
                                    if (header)
                                    {
                                        builder.Append(" (");
                                    }
                                    else{
                                        builder.Append(" ; ");   
                                    }
                                    builder.Append(j.Value);
                                    header = false;
                                }
                                if (!header)
                                {
                                    builder.Append(")");
                                }
                            }
                        }
                    }
                }
            }
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Nominal collectivity form: the same unit joining and article handling as
        /// FormeNormeeCollectivite, but with no x branch and no qualifiers. An element with x but
        /// no "a" is therefore built from its units.
        /// </summary>
        public static string FormeNominaleCollectivite(XElement forme, XElement subdivision, bool ignoreVisibility)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null)
            {
                // Coded path under number 10, nominal variant.
                builder.Append(ObvoLioFormeUtils.FormeNominaleFromObvoLioFormeXml(10, forme, null));
            }
            else
            {
                bool first2 = true;
                foreach (XElement i in forme.Elements("n"))
                {
                    // Same visibility rule as in FormeNormeeCollectivite: the unit is shown unless
                    // v="0", or shown regardless when ignoreVisibility is set.
                    if (ignoreVisibility || i.Attribute("v") == null || i.Attribute("v").Value != "0")
                    {
                        if (first2)
                        {
                            first2 = false;
                        }
                        else
                        {
                            builder.Append(". ");
                        }
                        XElement a = i.Element("a");
                        if (a != null)
                        {
                            string at = a.Value;
                            if (a.Attribute("m") == null || a.Attribute("m").Value != "0")
                            {
                                builder.Append(at);
                                FrenchCulture.AppendSpaceIf(builder);
                            }
                        }
                        // Every shown unit must have an l child; a missing one throws
                        // NullReferenceException.
                        builder.Append(i.Element("l").Value);
                    }
                }
            }
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Produces one sort entry per visible unit instead of one joined string. Each entry starts
        /// with the label, followed by ", " and the article, so it sorts on the label.
        /// forTitreDeForme drops qualifiers as in FormeNormeeCollectivite.
        /// </summary>
        public static IList<string> SortFormesCollectivite(XElement forme, XElement subdivision,
            bool ignoreVisibility, bool forTitreDeForme = false)
        {
            var list = new List<string>();
            if (forme.Element("a") != null)
            {
                list.AddRange(ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(10, forme, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    list.Add(x.Value);
                }
                else
                {
                    foreach (XElement i in forme.Elements("n"))
                    {
                        if (ignoreVisibility || i.Attribute("v") == null || i.Attribute("v").Value != "0")
                        {
                            var sb = new StringBuilder();

                            sb.Append(i.Element("l").Value);
                            XElement a = i.Element("a");
                            if (a != null)
                            {
                                string at = a.Value;
                                if (a.Attribute("m") == null || a.Attribute("m").Value != "0")
                                {
                                    // The article moves after the label here, but m="0" still
                                    // hides it, as in the other collectivity forms.
                                    sb.Append(", ").Append(at);
                                }
                            }

                            if (!forTitreDeForme && i.Element("q") != null)
                            {
                                bool header = true;
                                // Counts the qualifiers with n="2" seen so far, the current one
                                // included. Any non-first item is preceded by " / " while the
                                // count is exactly 2, otherwise by " ; ". Traces: (2 "1990"), (2
                                // "2000") gives " (1990 / 2000)". (1 "Paris"), (2 "1990"), (2
                                // "2000") gives " (Paris ; 1990 / 2000)". (2 "1990"), (2 "2000"),
                                // (1 "Paris") gives " (1990 / 2000 / Paris)". A third n="2" item
                                // raises the count to 3 and gets " ; ".
                                int typePeriodeQCounter = 0;
                                foreach (XElement j in i.Element("q").Elements("i"))
                                {
                                    string q = j.Attribute("n").Value;
                                    // This is a string comparison with "2", so a value such as
                                    // "02" is not counted.
                                    if (q == 2.ToString())
                                    {
                                        typePeriodeQCounter++;
                                    }
                                    if (header)
                                    {
                                        sb.Append(" (");
                                    }
                                    else if(!header && typePeriodeQCounter == 2)
                                    {
                                        sb.Append(" / ");
                                    }
                                    else
                                    {
                                        sb.Append(" ; ");
                                    }
                                    sb.Append(j.Value);
                                    header = false;
                                }
                                if (!header)
                                {
                                    sb.Append(")");
                                }
                            }
                            list.Add(sb.ToString());
                        }
                    }
                }
            }
            // Subdivision entries are appended after all unit entries.
            SortSubdivision(list, subdivision);
            return list;
        }

        /// <summary>
        /// Congress headings reuse the collectivity builder with no subdivision. forTitreDeForme
        /// stays false, so per-unit qualifiers are kept.
        /// </summary>
        public static string FormeNormeeCongres(XElement forme, bool ignoreVisibility)
        {
            return FormeNormeeCollectivite(forme, null, ignoreVisibility);
        }

        /// <summary>
        /// Reuses the collectivity nominal form, so there is no x branch and no qualifiers, and no
        /// subdivision is passed.
        /// </summary>
        public static string FormeNominaleCongres(XElement forme, bool ignoreVisibility)
        {
            return FormeNominaleCollectivite(forme, null, ignoreVisibility);
        }

        /// <summary>
        /// One sort entry per visible unit, as for collectivities, with qualifiers kept and no
        /// subdivision entries.
        /// </summary>
        public static IList<string> SortFormesCongres(XElement forme, bool ignoreVisibility)
        {
            return SortFormesCollectivite(forme, null, ignoreVisibility);
        }

        /// <summary>
        /// Chooses coded number 40 when both "a" and a title t exist, and 30 when only "a" exists
        /// (30 is also used by FormeNormeeSerie). The fallback writes an author part, then the
        /// title after ". ", then qt and qtd. Example: p "Hugo", pr "Victor", t "Les misérables"
        /// gives "Hugo, Victor. Les misérables".
        /// </summary>
        public static string FormeNormeeOeuvre(XElement forme, XElement subdivision)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null && forme.Element("t") != null)
            {
                builder.Append(ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(40, forme, null, false, null, false));
            }
            else if (forme.Element("a") != null)
            {
                builder.Append(ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(30, forme, null, false, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    builder.Append(x.Value);
                }
                else
                {
                    // x is reused for each child in turn. If both nd and p exist, they are written
                    // back to back with no separator.
                    x = forme.Element("nd");
                    if (x != null)
                    {
                        builder.Append(x.Value);
                    }
                    x = forme.Element("p");
                    if (x != null)
                    {
                        builder.Append(x.Value);
                    }
                    x = forme.Element("pr");
                    // addComma records that pr already supplied the comma, so tr then gets only a
                    // space. Without pr, p "Hugo" and tr "X" give "Hugo, X". With an empty author
                    // part, the result starts with ",".
                    bool addComma = false;
                    if (x != null)
                    {
                        builder.Append(", ").Append(x.Value);
                        addComma = true;
                    }
                    x = forme.Element("tr");
                    if (x != null)
                    {
                        if (!addComma)
                        {
                            builder.Append(",");
                        }
                        builder.Append(" ").Append(x.Value);
                    }
                    // Author qualifiers are written only when some author text precedes them. Any
                    // child of q counts, whatever its name, in document order, and items are
                    // joined with " ; ".
                    if (builder.Length != 0)
                    {
                        x = forme.Element("q");
                        if (x != null)
                        {
                            bool first2 = true;
                            foreach (XElement i in x.Elements())
                            {
                                if (first2)
                                {
                                    builder.Append(" (");
                                }
                                if (!first2)
                                {
                                    builder.Append(" ; ");
                                }
                                builder.Append(i.Value);
                                first2 = false;
                            }
                            if (!first2)
                            {
                                builder.Append(")");
                            }
                        }
                    }
                    // The title is preceded by ". " only when something is already written. qt and
                    // then qtd each get their own parentheses after it.
                    x = forme.Element("t");
                    if (x != null)
                    {
                        if (builder.Length > 0)
                        {
                            builder.Append(". ");
                        }
                        builder.Append(x.Value);
                    }
                    x = forme.Element("qt");
                    if (x != null)
                    {
                        builder.Append(" (").Append(x.Value).Append(")");
                    }
                    x = forme.Element("qtd");
                    if (x != null)
                    {
                        builder.Append(" (").Append(x.Value).Append(")");
                    }
                }
                
            }
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Geographic heading: coded number 15, or e, then ", r", then a parenthesised list.
        /// Example: e "Lyon", l1 "Rhône", d "2000" gives "Lyon (Rhône ; 2000)".
        /// </summary>
        public static string FormeNormeeGeographique(XElement forme, XElement subdivision)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null)
            {
                builder.Append(ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(15, forme, null, false, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    builder.Append(x.Value);
                }
                else
                {
                    x = forme.Element("e");
                    if (x != null)
                    {
                        builder.Append(x.Value);
                    }
                    x = forme.Element("r");
                    if (x != null)
                    {
                        builder.Append(", ").Append(x.Value);
                    }
                    // Here header means that the parenthesis is already open, the reverse of its
                    // use elsewhere. All children are scanned in document order, so l1, l2 and d
                    // appear in the order they have in the XML, not a fixed order.
                    bool header = false;
                    foreach (XElement i in forme.Elements())
                    {
                        if (i.Name == "l1" || i.Name == "l2" || i.Name == "d")
                        {
                            if (!header)
                            {
                                builder.Append(" (");
                            }
                            else
                            {
                                builder.Append(" ; ");
                            }
                            builder.Append(i.Value);
                            header = true;
                        }
                    }
                    if (header)
                    {
                        builder.Append(")");
                    }
                }
            }
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Sort form of a geographic heading: one entry with the same fallback text as
        /// FormeNormeeGeographique, or the coded sort forms under number 15.
        /// </summary>
        public static IList<string> SortFormesGeographique(XElement forme, XElement subdivision)
        {
            var list = new List<string>();
            if (forme.Element("a") != null)
            {
                list.AddRange(ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(15, forme, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    list.Add(x.Value);
                }
                else
                {
                    // Same assembly as FormeNormeeGeographique, including the document-order scan
                    // of l1, l2 and d.
                    var sb = new StringBuilder();
                    x = forme.Element("e");
                    if (x != null)
                    {
                        sb.Append(x.Value);
                    }
                    x = forme.Element("r");
                    if (x != null)
                    {
                        sb.Append(", ").Append(x.Value);
                    }
                    bool header = false;
                    foreach (XElement i in forme.Elements())
                    {
                        if (i.Name == "l1" || i.Name == "l2" || i.Name == "d")
                        {
                            if (!header)
                            {
                                sb.Append(" (");
                            }
                            else
                            {
                                sb.Append(" ; ");
                            }
                            sb.Append(i.Value);
                            header = true;
                        }
                    }
                    if (header)
                    {
                        sb.Append(")");
                    }
                    list.Add(sb.ToString());
                }
            }
            SortSubdivision(list, subdivision);
            return list;
        }

        /// <summary>
        /// Chronological heading under coded number 50. In the fallback, e and dd are written back
        /// to back with no separator.
        /// </summary>
        public static string FormeNormeeChronologique(XElement forme, XElement subdivision)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null)
            {
                builder.Append(ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(50, forme, null, false, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    builder.Append(x.Value);
                }
                else
                {
                    x = forme.Element("e");
                    if (x != null)
                    {
                        builder.Append(x.Value);
                    }
                    XElement dd = forme.Element("dd");
                    // jc="1" marks a date; ddB and dfB record that mark for the start and end
                    // dates.
                    bool ddB = dd != null && dd.Attribute("jc") != null && dd.Attribute("jc").Value == "1";
                    XElement df = forme.Element("df");
                    bool dfB = df != null && df.Attribute("jc") != null && df.Attribute("jc").Value == "1";
                    if (dd != null)
                    {
                        builder.Append(dd.Value);
                    }
                    // Trace of the suffix placement. dd "50" (jc) with df "30" (no jc) gives "50
                    // av. J.-C.-30". Both marked, as in dd "500" and df "400", gives "500-400 av.
                    // J.-C.". Only df marked gives no suffix.
                    if (ddB && !dfB)
                    {
                        builder.Append(" av. J.-C.");
                    }
                    if (df != null)
                    {
                        builder.Append("-").Append(df.Value);
                    }
                    else if (dd != null)
                    {
                        builder.Append("-....");
                    }
                    if (ddB & dfB)
                    {
                        builder.Append(" av. J.-C.");
                    }
                    // The q text goes in parentheses after the dates.
                    x = forme.Element("q");
                    if (x != null)
                    {
                        builder.Append(" (").Append(x.Value).Append(")");
                    }
                }
            }
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Sort form of a chronological heading: one entry, built the same way as the
        /// FormeNormeeChronologique fallback, or the coded sort forms under number 50.
        /// </summary>
        public static IList<string> SortFormesChronologique(XElement forme, XElement subdivision)
        {
            var list = new List<string>();
            if (forme.Element("a") != null)
            {
                list.AddRange(ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(50, forme, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    list.Add(x.Value);
                }
                else
                {
                    var sb = new StringBuilder();
                    x = forme.Element("e");
                    if (x != null)
                    {
                        sb.Append(x.Value);
                    }
                    XElement dd = forme.Element("dd");
                    bool ddB = dd != null && dd.Attribute("jc") != null && dd.Attribute("jc").Value == "1";
                    XElement df = forme.Element("df");
                    bool dfB = df != null && df.Attribute("jc") != null && df.Attribute("jc").Value == "1";
                    if (dd != null)
                    {
                        sb.Append(dd.Value);
                    }
                    if (ddB && !dfB)
                    {
                        sb.Append(" av. J.-C.");
                    }
                    if (df != null)
                    {
                        sb.Append("-").Append(df.Value);
                    }
                    else if (dd != null)
                    {
                        sb.Append("-....");
                    }
                    if (ddB & dfB)
                    {
                        sb.Append(" av. J.-C.");
                    }
                    x = forme.Element("q");
                    if (x != null)
                    {
                        sb.Append(" (").Append(x.Value).Append(")");
                    }
                    list.Add(sb.ToString());
                }
            }
            SortSubdivision(list, subdivision);
            return list;
        }

        /// <summary>
        /// Common-noun heading: coded number 50 (the same number as the chronological and
        /// genre/form builders), or e, then ", r", then a parenthesis collecting q, dd and df in
        /// document order.
        /// </summary>
        public static string FormeNormeeNomCommun(XElement forme, XElement subdivision)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null)
            {
                builder.Append(ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(50, forme, null, false, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    builder.Append(x.Value);
                }
                else
                {
                    x = forme.Element("e");
                    if (x != null)
                    {
                        builder.Append(x.Value);
                    }
                    x = forme.Element("r");
                    if (x != null)
                    {
                        builder.Append(", ").Append(x.Value);
                    }
                    bool header = false;
                    foreach (XElement i in forme.Elements())
                    {
                        // The first collected item opens " (", a later df is joined by "-" to form
                        // a range, and any other item gets ", ". Example: e "Architecture", q
                        // "style", dd "1900", df "1950" gives "Architecture (style, 1900-1950)". A
                        // df that comes first only opens the parenthesis.
                        if (i.Name == "q" || i.Name == "dd" || i.Name == "df")
                        {
                            if (!header)
                            {
                                builder.Append(" (");
                            }
                            else if (i.Name == "df")
                            {
                                builder.Append("-");
                            }
                            else
                            {
                                builder.Append(", ");
                            }
                            builder.Append(i.Value);
                            header = true;
                        }
                    }
                    if (header)
                    {
                        builder.Append(")");
                    }
                }
            }
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Builds the same string as FormeNormeeNomCommun, coded number 50 included.
        /// </summary>
        public static string FormeNormeeGenreForme(XElement forme, XElement subdivision)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null)
            {
                builder.Append(ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(50, forme, null, false, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    builder.Append(x.Value);
                }
                else
                {
                    x = forme.Element("e");
                    if (x != null)
                    {
                        builder.Append(x.Value);
                    }
                    x = forme.Element("r");
                    if (x != null)
                    {
                        builder.Append(", ").Append(x.Value);
                    }
                    bool header = false;
                    foreach (XElement i in forme.Elements())
                    {
                        if (i.Name == "q" || i.Name == "dd" || i.Name == "df")
                        {
                            if (!header)
                            {
                                builder.Append(" (");
                            }
                            else if (i.Name == "df")
                            {
                                builder.Append("-");
                            }
                            else
                            {
                                builder.Append(", ");
                            }
                            builder.Append(i.Value);
                            header = true;
                        }
                    }
                    if (header)
                    {
                        builder.Append(")");
                    }
                }
            }
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Sort form of a common-noun heading: one entry matching the FormeNormeeNomCommun fallback
        /// text, or the coded sort forms under number 50.
        /// </summary>
        public static IList<string> SortFormesNomCommun(XElement forme, XElement subdivision)
        {
            var list = new List<string>();
            if (forme.Element("a") != null)
            {
                list.AddRange(ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(50, forme, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    list.Add(x.Value);
                }
                else
                {
                    var sb = new StringBuilder();
                    x = forme.Element("e");
                    if (x != null)
                    {
                        sb.Append(x.Value);
                    }
                    x = forme.Element("r");
                    if (x != null)
                    {
                        sb.Append(", ").Append(x.Value);
                    }
                    bool header = false;
                    foreach (XElement i in forme.Elements())
                    {
                        if (i.Name == "q" || i.Name == "dd" || i.Name == "df")
                        {
                            if (!header)
                            {
                                sb.Append(" (");
                            }
                            else if (i.Name == "df")
                            {
                                sb.Append("-");
                            }
                            else
                            {
                                sb.Append(", ");
                            }
                            sb.Append(i.Value);
                            header = true;
                        }
                    }
                    if (header)
                    {
                        sb.Append(")");
                    }
                    list.Add(sb.ToString());
                }
            }
            SortSubdivision(list, subdivision);
            return list;
        }

        /// <summary>
        /// Series heading: coded number 30, or the title t followed by an optional q in
        /// parentheses.
        /// </summary>
        public static string FormeNormeeSerie(XElement forme, XElement subdivision)
        {
            var builder = new StringBuilder();
            if (forme.Element("a") != null)
            {
                builder.Append(ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(30, forme, null, false, null, false));
            }
            else
            {
                XElement x = forme.Element("x");
                if (x != null)
                {
                    builder.Append(x.Value);
                }
                else
                {
                    x = forme.Element("t");
                    if (x != null)
                    {
                        builder.Append(x.Value);
                    }
                    x = forme.Element("q");
                    if (x != null)
                    {
                        builder.Append(" (").Append(x.Value).Append(")");
                    }
                }
            }
            Subdivision(builder, subdivision);
            return builder.ToString();
        }

        /// <summary>
        /// Appends each child of the subdivision element after " -- ", choosing a builder by
        /// element name. Each builder is called with no subdivision of its own. p uses no qualifier
        /// filter and no uppercasing; c honours visibility and keeps qualifiers. Example: heading
        /// "France", children nc (e "Histoire") and ch (dd "1789", df "1799") give "France --
        /// Histoire -- 1789-1799".
        /// </summary>
        public static void Subdivision(StringBuilder s, XElement subdivision)
        {
            if (subdivision == null)
            {
                return;
            }
            foreach (XElement i in subdivision.Elements())
            {
                // Stays null for element names not listed below.
                string tmpString = null;
                if (i.Name == "p")
                {
                    tmpString = FormeNormeePersonne(i);
                }
                else if (i.Name == "c")
                {
                    tmpString = FormeNormeeCollectivite(i);
                }
                else if (i.Name == "g")
                {
                    tmpString = FormeNormeeGeographique(i, null);
                }
                else if (i.Name == "nc")
                {
                    tmpString = FormeNormeeNomCommun(i, null);
                }
                else if (i.Name == "ch")
                {
                    tmpString = FormeNormeeChronologique(i, null);
                }
                else if (i.Name == "o")
                {
                    tmpString = FormeNormeeOeuvre(i, null);
                }

                // A child with an unknown name, or one whose builder returns an empty string,
                // falls back to its raw text. The cast to string joins all descendant text, which
                // RemoveArticleDetectionCode then processes.
                if (!string.IsNullOrEmpty(tmpString))
                {
                    s.Append(MatiereSeparator).Append(tmpString);
                }
                else
                {
                    s.Append(MatiereSeparator).Append(ObvoLioFormeUtils.RemoveArticleDetectionCode((string)i));
                }
            }
        }

        /// <summary>
        /// Adds subdivisions to a sort list as separate entries. p and c expand to all of their
        /// sort forms, while g, nc, ch and o add their single normalised string. Empty results are
        /// added as they are. Example: ["Dupont, Jean"] with an nc child e "Histoire" becomes
        /// ["Dupont, Jean", "Histoire"].
        /// </summary>
        public static void SortSubdivision(List<string> list, XElement subdivision)
        {
            if (subdivision == null)
            {
                return;
            }
            foreach (XElement i in subdivision.Elements())
            {
                if (i.Name == "p")
                {
                    list.AddRange(SortFormesPersonne(i, null));
                }
                else if (i.Name == "c")
                {
                    list.AddRange(SortFormesCollectivite(i, null, false));
                }
                else if (i.Name == "g")
                {
                    list.Add(FormeNormeeGeographique(i, null));
                }
                else if (i.Name == "nc")
                {
                    list.Add(FormeNormeeNomCommun(i, null));
                }
                else if (i.Name == "ch")
                {
                    list.Add(FormeNormeeChronologique(i, null));
                }
                else if (i.Name == "o")
                {
                    list.Add(FormeNormeeOeuvre(i, null));
                }
                else
                {
                    // For other element names, SplitOnArticleDetectionCode returns the text and
                    // passes the detected article out. The text starts the entry, and a non-empty
                    // article is appended after a space.
                    string removedArticle;
                    var sb = new StringBuilder(ObvoLioFormeUtils.SplitOnArticleDetectionCode((string)i, out removedArticle));
                    if (!string.IsNullOrEmpty(removedArticle))
                    {
                        sb.Append(" ").Append(removedArticle);
                    }
                    list.Add(sb.ToString());
                }
            }
        }
    }
}
