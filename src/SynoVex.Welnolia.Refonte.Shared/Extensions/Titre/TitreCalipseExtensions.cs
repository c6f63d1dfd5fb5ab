/*
 * Produces normalised display strings, sort keys and deep copies for titles at three levels: a
 * single title, a title with its parallel titles, and a periodical's groups of titles. It also
 * builds series titles by walking up through parent series. The display builders nest, each level
 * joining the strings of the level below with its own separators. A ref titlePrefix passed down
 * the chain records the length of the first title's text before its subtitles. The series methods
 * follow Parent links toward the root and insert each title at the front, so the outermost series
 * comes first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.Extensions.Titre
{
    public static class TitreCalipseExtensions
    {
        /// <summary> More like isNullOrEmptyOrWhiteSpace. </summary>
        public static bool IsEmpty(this TitreDetails titreDetails)
        {
            // Empty only when the main title passes the SingleTitre emptiness test below and there
            // are no parallel titles; any parallel title, even a blank one, makes it non-empty.
            return titreDetails.Titre.IsEmpty() && titreDetails.TitresParalleles.Count == 0;
        }

        public static string TitreNorme(this TitreDetails titreDetails, ref int titlePrefix)
        {
            // The main and parallel titles share one builder and are joined by " = ", so
            // titlePrefix, once set, is measured from the start of this string.
            StringBuilder sb = new StringBuilder();

            titreDetails.Titre.TitreNorme(sb, ref titlePrefix);
            foreach (var titreParallele in titreDetails.TitresParalleles)
            {
                sb.Append(" = ");
                titreParallele.TitreNorme(sb, ref titlePrefix);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Si pas de termecaché dans le titre rendre null.
        /// </summary>
        public static string TitreNorméWithTermeCaché(this TitreDetails titreDetails)
        {
            // Returns null unless the main title or some parallel title has a non-blank hidden
            // term. Otherwise the titles are built as in TitreNorme, with each hidden term written
            // after its libellé.
            if (string.IsNullOrWhiteSpace(titreDetails.Titre.TermeCache) && titreDetails.TitresParalleles.All(st => string.IsNullOrWhiteSpace(st.TermeCache)))
                return null;
                
            StringBuilder sb = new StringBuilder();

            int titlePrefix = 0;
            titreDetails.Titre.TitreNorme(sb, ref titlePrefix, true);
            foreach (var titreParallele in titreDetails.TitresParalleles)
            {
                sb.Append(" = ");
                titreParallele.TitreNorme(sb, ref titlePrefix, true);
            }

            return sb.ToString();
        }

        public static string TitreNorme(this TitreDetails titreDetails)
        {
            int titlePrefix = 0;
            return titreDetails.TitreNorme(ref titlePrefix);
        }

        public static string TitreNorme(this TitreDetails.SingleTitre singleTitre, ref int titlePrefix, bool includeTermeCaché = false)
        {
            // A null title gives null here, while the builder overload below writes nothing for
            // it.
            if (singleTitre == null)
                return null;

            StringBuilder sb = new StringBuilder();

            singleTitre.TitreNorme(sb, ref titlePrefix, includeTermeCaché);

            return sb.ToString();
        }

        public static string TitreNorme(this TitreDetails.SingleTitre singleTitre)
        {
            int titlePrefix = 0;
            return singleTitre.TitreNorme(ref titlePrefix);
        }

        public static List<string> SortTitres(this TitreDetails titreDetails)
        {
            // Sort keys are collected in order: first the main title's keys, then each parallel
            // title's.
            List<string> titresSort = new List<string>();

            titreDetails.Titre.SortTitres(titresSort);
            foreach (var titreParallele in titreDetails.TitresParalleles)
            {
                titreParallele.SortTitres(titresSort);
            }

            return titresSort;
        }

        public static void CopyTo(this TitreDetails src, TitreDetails dst)
        {
            src.Titre.CopyTo(dst.Titre);
            // The destination list is cleared first, so repeated copies replace rather than
            // append. Each parallel title is copied into a new SingleTitre, so src and dst share
            // no title objects.
            dst.TitresParalleles.Clear();
            foreach (var srcTitreParallele in src.TitresParalleles)
            {
                TitreDetails.SingleTitre dstTitreParallele = new TitreDetails.SingleTitre();
                srcTitreParallele.CopyTo(dstTitreParallele);
                dst.TitresParalleles.Add(dstTitreParallele);
            }
        }

        public static bool IsValid(this TitreDetails.SingleTitre singleTitre)
        {
            // A title that has text only in subtitles or terms, with no libellé, is invalid; a
            // wholly empty title is valid.
            return singleTitre.Libelle.IsNonWhiteSpace() || singleTitre.IsEmpty();
        }

        /// <summary> More like isNullOrEmptyOrWhiteSpace. </summary>
        public static bool IsEmpty(this TitreDetails.SingleTitre singleTitre)
        {
            // DÉLICAT : TermeCache vide si pas d'indexage et tout le lot de titre dispo même si provenant des sources.
            return !singleTitre.TermeRejete.IsNonWhiteSpace()
                   && !singleTitre.Libelle.IsNonWhiteSpace()
                   && !singleTitre.TermeCache.IsNonWhiteSpace()
                   && !singleTitre.SousTitre1.IsNonWhiteSpace()
                   && !singleTitre.SousTitre2.IsNonWhiteSpace();
        }

        /// <summary>
        /// Writes, in order, the rejected term, the libellé, the optional hidden term, and then
        /// each non-blank subtitle after " : ".
        /// </summary>
        public static void TitreNorme(this TitreDetails.SingleTitre singleTitre, StringBuilder sb, ref int titlePrefix, bool includeTermeCaché = false)
        {
            if (singleTitre == null)
                return;

            sb.AppendTrimmedIf(singleTitre.TermeRejete);

            string libelle = singleTitre.Libelle.Trim();
            if (libelle.Length > 0)
            {
                FrenchCulture.AppendSpaceIf(sb);
                sb.Append(libelle);
            }

            if (includeTermeCaché && !string.IsNullOrWhiteSpace(singleTitre.TermeCache))
                sb.Append(' ').Append(singleTitre.TermeCache);
            
            // titlePrefix is taken only while it is still 0, so across a chain of calls it keeps
            // the first non-zero length, covering the libellé and the hidden term. Example: if the
            // builder holds "Le Petit prince" at this point, titlePrefix becomes 15, and the " : "
            // subtitles that follow fall after it.
            if (titlePrefix == 0)
                titlePrefix = sb.Length;

            string sousTitre1 = singleTitre.SousTitre1.Trim();
            if (sousTitre1.Length > 0)
                sb.Append(" : ").Append(sousTitre1);

            string sousTitre2 = singleTitre.SousTitre2.Trim();
            if (sousTitre2.Length > 0)
                sb.Append(" : ").Append(sousTitre2);
        }

        public static void SortTitres(this TitreDetails.SingleTitre singleTitre, IList<string> titresSort)
        {
            if (singleTitre == null)
                return;

            // The sort key leaves out the rejected term; subtitles become separate keys after the
            // libellé.
            string libelle = singleTitre.Libelle.Trim();

            // The hidden term is put in front of the libellé unless it holds only spaces and
            // digits. "Les" with "Misérables" gives "Les Misérables", while "12" leaves the
            // libellé as it is.
            if (!string.IsNullOrEmpty(singleTitre.TermeCache) && !singleTitre.TermeCache.All(ch => ch == ' ' || char.IsDigit(ch)))
                libelle = singleTitre.TermeCache + " " + libelle;

            titresSort.Add(libelle);

            string sousTitre1 = singleTitre.SousTitre1.Trim();
            if (sousTitre1.Length > 0)
                titresSort.Add(sousTitre1);

            string sousTitre2 = singleTitre.SousTitre2.Trim();
            if (sousTitre2.Length > 0)
                titresSort.Add(sousTitre2);
        }

        public static void CopyTo(this TitreDetails.SingleTitre src, TitreDetails.SingleTitre dst)
        {
            dst.TermeRejete = src.TermeRejete;
            dst.Libelle = src.Libelle;
            dst.TermeCache = src.TermeCache;

            dst.SousTitre1 = src.SousTitre1;
            dst.SousTitre2 = src.SousTitre2;
        }

        public static string TitreNorme(this TitreRevueDetails titreRevueDetails, ref int titlePrefix)
        {
            StringBuilder sb = new StringBuilder();

            // Groups are joined with ". ". The same titlePrefix runs through every group, so only
            // the first non-empty title of the whole periodical sets it.
            string sep = "";
            foreach (var groupeDeTitres in titreRevueDetails.GroupeDeTitresList)
            {
                sb.Append(sep).Append(groupeDeTitres.TitreNorme(ref titlePrefix));
                sep = ". ";
            }
        
            return sb.ToString();
        }

        /// <summary> Titre dans le corps de texte. Alias .HTML? (la balise HTML peut être insérée dans l'appelant). </summary>
        public static string ListTitre(this TitreRevueDetails titreRevueDetails)
        {
            // Works like TitreNorme, but each group is built by ListTitre, which leaves out
            // mentions.
            StringBuilder sb = new StringBuilder();

            string sep = "";
            foreach (var groupeDeTitres in titreRevueDetails.GroupeDeTitresList)
            {
                sb.Append(sep).Append(groupeDeTitres.ListTitre());
                sep = ". ";
            }
        
            return sb.ToString();
        }

        public static List<string> SortTitres(this TitreRevueDetails titreRevueDetails)
        {
            List<string> titresSort = new List<string>();

            foreach (var groupeDeTitres in titreRevueDetails.GroupeDeTitresList)
            {
                groupeDeTitres.SortTitres(titresSort);
            }

            return titresSort;
        }

        public static void CopyTo(this TitreRevueDetails src, TitreRevueDetails dst)
        {
            // Groups are rebuilt as new objects after the destination is cleared, so the copy
            // shares no group or title objects with the source.
            dst.IsTitrePrincipalCase = src.IsTitrePrincipalCase;

            dst.GroupeDeTitresList.Clear();
            foreach (var srcGroupeDeTitres in src.GroupeDeTitresList)
            {
                TitreRevueDetails.GroupeDeTitres dstGroupeDeTitres = new TitreRevueDetails.GroupeDeTitres();
                srcGroupeDeTitres.CopyTo(dstGroupeDeTitres);
                dst.GroupeDeTitresList.Add(dstGroupeDeTitres);
            }
        }

        public static string TitreNorme(this TitreRevueDetails.GroupeDeTitres groupeDeTitres, ref int titlePrefix)
        {
            StringBuilder sb = new StringBuilder();

            string sep = "";
            foreach (var titreDetails in groupeDeTitres.TitreDetails)
            {
                sb.Append(sep).Append(titreDetails.TitreNorme(ref titlePrefix));
                sep = ". ";
            }

            // Mentions follow the titles: the first after " / ", the rest after " ; ". Example:
            // titles A and B with mentions m1 and m2 give "A. B / m1 ; m2". With no titles, the
            // string still starts with " / ".
            sep = " / ";
            foreach (var mention in groupeDeTitres.Mentions)
            {
                sb.Append(sep).Append(mention);
                sep = " ; ";
            }

            return sb.ToString();
        }

        public static string TitreNorme(this TitreRevueDetails.GroupeDeTitres groupeDeTitres)
        {
            int titlePrefix = 0;
            return groupeDeTitres.TitreNorme(ref titlePrefix);
        }

        /// <summary> Titre dans le corps de texte. </summary>
        public static string ListTitre(this TitreRevueDetails.GroupeDeTitres groupeDeTitres)
        {
            StringBuilder sb = new StringBuilder();

            string sep = "";
            foreach (var titreDetails in groupeDeTitres.TitreDetails)
            {
                // Each title gets its own prefix counter, which is discarded; only the text is
                // kept.
                int titlePrefix = 0;
                sb.Append(sep).Append(titreDetails.TitreNorme(ref titlePrefix));
                sep = ". ";
            }
            
            return sb.ToString();
        }

        public static void SortTitres(this TitreRevueDetails.GroupeDeTitres groupeDeTitres, IList<string> titresSort)
        {
            foreach (var titreDetails in groupeDeTitres.TitreDetails)
            {
                foreach (string titreSort in titreDetails.SortTitres())
                {
                    titresSort.Add(titreSort);
                }
            }
        }

        public static void CopyTo(this TitreRevueDetails.GroupeDeTitres src, TitreRevueDetails.GroupeDeTitres dst)
        {
            dst.TitreDetails.Clear();
            foreach (var srcTitreDetails in src.TitreDetails)
            {
                TitreDetails dstTitreDetails = new TitreDetails();
                srcTitreDetails.CopyTo(dstTitreDetails);
                dst.TitreDetails.Add(dstTitreDetails);
            }
            // ToList builds a new list, so a later change to either Mentions list does not affect
            // the other.
            dst.Mentions = src.Mentions.ToList();
        }

        public static string GetSimpleTitle(this LocalSerieData localSerieData, bool includeISSN)
        {
            // When the ISSN is requested and present, the result is "title, ISSN value"; otherwise
            // it is the plain normalised title.
            if (includeISSN && !string.IsNullOrWhiteSpace(localSerieData.ISSN))
                return string.Format("{0}, ISSN {1}", localSerieData.TitreDetails.TitreNorme(), localSerieData.ISSN);

            return localSerieData.TitreDetails.TitreNorme();
        }

        /// <summary> Titre didactique d'une série avec ses parents. </summary>
        public static string GetTitle(this LocalSerieData localSerieData, bool includeISSN)
        {
            StringBuilder sb = new StringBuilder();

            // Each level's simple title is inserted at the front, so for series C with parent P
            // and grandparent G the result is "G. P. C".
            LocalSerieData currentSerieData = localSerieData;
            do
            {
                if (sb.Length > 0)
                    sb.Insert(0, ". ");

                sb.Insert(0, currentSerieData.GetSimpleTitle(includeISSN));
                // A title flagged IsTitreObvoLio ends the walk, and its parents are not shown.
                currentSerieData = currentSerieData.IsTitreObvoLio ? null : currentSerieData.Parent;
            }
            while (currentSerieData != null);

            return sb.ToString();
        }

        /// <summary> Numero de la partie si elle existe. </summary>
        public static string GetNumeroPartie(this EnregistrementSerieData enregistrementSerieData, int index)
        {
            // Returns null when the list is absent, when it has no entry at index, or when the
            // entry there is blank.
            if (enregistrementSerieData.NumerosParties != null && index < enregistrementSerieData.NumerosParties.Count)
            {
                string numeroPartie = enregistrementSerieData.NumerosParties[index];

                if (!string.IsNullOrWhiteSpace(numeroPartie))
                    return numeroPartie;
            }

            return null;
        }

        /// <summary>
        /// Titre didactique d'une série avec ses parents.
        /// <para>Si titre significatif false, prend la série parent la plus proche de la série.</para>
        /// </summary>
        public static string GetTitle(this EnregistrementSerieData enregistrementSerieData, bool includeISSN, bool? significatif = null, bool includeNumerosParties = true)
        {
            LocalSerieData localSerieData = enregistrementSerieData.Serie;

            // index counts levels upward from the record's own series and selects the matching
            // entry of NumerosParties.
            int index = 0;
            // With significatif false, the nearest significant series and every series below it
            // are skipped, and the title starts at its parent. Example: S0 not significant, S1
            // significant and S2 its parent give index 2 at S2. If there is no significant series,
            // or none above it, an empty string is returned.
            if (significatif.HasValue && significatif == false)
            {
                while (localSerieData != null && !localSerieData.TitreSignificatif)
                {
                    index++;
                    localSerieData = localSerieData.Parent;
                }
                if (localSerieData != null)
                {
                    index++;
                    localSerieData = localSerieData.Parent;
                }
            
                if (localSerieData == null)
                    return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            
            do
            {
                if (sb.Length > 0)
                    sb.Insert(0, ". ");
                // Each level's text is "title ; numero": the number and " ; " are inserted first,
                // then the title in front of them. Example: "Coll" with numero 12, under "Parent"
                // with numero 3, gives "Parent ; 3. Coll ; 12".
                if (includeNumerosParties)
                {
                    string s = enregistrementSerieData.GetNumeroPartie(index);
                    if (s != null)
                    {
                        sb.Insert(0, s);
                        sb.Insert(0, " ; ");
                    }
                }

                sb.Insert(0, localSerieData.GetSimpleTitle(includeISSN));
                // With significatif true, the walk stops after the first significant series,
                // keeping that series and those below it.
                if (significatif.HasValue && significatif.Value && localSerieData.TitreSignificatif)
                    break;

                // As in the LocalSerieData walk, an IsTitreObvoLio series ends the chain. index
                // advances so that the next level reads its own part number.
                localSerieData = localSerieData.IsTitreObvoLio ? null : localSerieData.Parent;
                index++;
            }
            while (localSerieData != null);

            return sb.ToString();
        }
    }
}
