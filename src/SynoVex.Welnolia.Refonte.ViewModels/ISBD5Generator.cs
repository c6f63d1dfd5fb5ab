/*
 * Builds a one-line French physical-description text for a catalogue record from a physical
 * description view model and a list of content elements. The public Generate creates a
 * StringBuilder and hands it to a private dispatcher, which picks a per-profile overload from the
 * runtime type of the description's profile view model; five profiles share GenerateDefault. Each
 * overload writes units first, then profile-specific parts such as pagination, illustrations,
 * duration, dimensions or file size, and finally the accompanying content elements. Helpers pass
 * two ref flags, writeDot and writeDash, along the way; they are set once something has been
 * written, and GenerateDimensions reads them to choose its leading punctuation. Unit, format and
 * other labels come from the shared InstanceData.Instance.DescriptionPhysique reference tables.
 */
using System;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using InstanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    /// <summary>
    /// Holds two view models and no other state, so Generate can be called repeatedly and reflects
    /// their current contents each time.
    /// </summary>
    public class ISBD5Generator
    {
        /// <summary>
        /// Source of units, pack units and the profile view model; when null, the output starts
        /// with the mandatory-field marker text and falls back to GenerateDefault.
        /// </summary>
        private DescriptionPhysiqueViewModel descriptionPhysiqueVM;

        /// <summary>
        /// Content elements read on every generation path, including when the description view
        /// model is null.
        /// </summary>
        private ElementContenuListViewModel elementContenuListVM;

        public ISBD5Generator(
            DescriptionPhysiqueViewModel descriptionPhysiqueVM,
            ElementContenuListViewModel elementContenuListVM)
        {
            this.descriptionPhysiqueVM = descriptionPhysiqueVM;
            this.elementContenuListVM = elementContenuListVM;
        }

        /// <summary>
        /// A fresh builder per call keeps results from earlier calls from accumulating.
        /// </summary>
        public string Generate()
        {
            StringBuilder sb = new StringBuilder();

            this.Generate(sb);

            return sb.ToString();
        }

        /// <summary>
        /// Dispatches on the profile type; the null case is handled first so the profile property
        /// is only read on a non-null description.
        /// </summary>
        private void Generate(StringBuilder sb)
        {
            if (null == this.descriptionPhysiqueVM)
            {
                // With no description, the marker text is followed directly by whatever
                // GenerateDefault writes, with no separator, so content elements alone would give
                // the marker plus " + A".
                sb.Append("A définir obligatoirement");
                this.GenerateDefault(sb);
            }
            else
            {
                var profilDescriptionPhysique = this.descriptionPhysiqueVM.ProfilViewModel;
                // The type tests run in order and the first match wins, so a profile satisfying
                // several "is" checks goes to the earliest branch; a profile of any other type, or
                // a null profile, appends nothing.
                if (profilDescriptionPhysique is PhysiqueLivresViewModel)
                {
                    this.Generate(sb, (PhysiqueLivresViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is SurSupportPhysiqueViewModel)
                {
                    this.Generate(sb, (SurSupportPhysiqueViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is LogicielViewModel)
                {
                    this.Generate(sb, (LogicielViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is OuvrageNumeriqueMultiformatViewModel)
                {
                    this.Generate(sb, (OuvrageNumeriqueMultiformatViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is OuvrageNumeriqueViewModel)
                {
                    this.Generate(sb, (OuvrageNumeriqueViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is OuvrageNumeriqueEnLigneViewModel)
                {
                    this.Generate(sb, (OuvrageNumeriqueEnLigneViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is CartographiePurViewModel)
                {
                    this.Generate(sb, (CartographiePurViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is FichierNumeriqueViewModel)
                {
                    this.Generate(sb, (FichierNumeriqueViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is JeuxNonElectroniquesViewModel)
                {
                    this.Generate(sb, (JeuxNonElectroniquesViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is PackLibraireViewModel)
                {
                    this.Generate(sb, (PackLibraireViewModel)profilDescriptionPhysique);
                }
                else if (profilDescriptionPhysique is PlanchesPapeterieViewModel)
                {
                    this.Generate(sb, (PlanchesPapeterieViewModel)profilDescriptionPhysique);
                }
            }
        }

        /// <summary>
        /// Writes only units and content elements; used for the null description and for the
        /// cartography, digital file, non-electronic game, bookseller pack and stationery plate
        /// profiles.
        /// </summary>
        private void GenerateDefault(StringBuilder sb)
        {
            bool writeDot = false;
            bool writeDash = false;

            this.GenerateUnites(sb, ref writeDot, ref writeDash);
            sb.Append(this.GenerateElementsContenus(ref writeDot, ref writeDash));
        }

        /// <summary>
        /// Appends each unit as number, space and label, sets both flags and returns true only when
        /// at least one unit exists; with a null description or an empty list nothing is written,
        /// the flags are left as they were and false is returned.
        /// </summary>
        private bool GenerateUnites(StringBuilder sb, ref bool writeDot, ref bool writeDash, string alternateLibelle = null)
        {
            if (null != this.descriptionPhysiqueVM && this.descriptionPhysiqueVM.Unites.List.Count > 0)
            {
                // Despite its name, "first" becomes true once an entry has been written, so the
                // separator goes before every entry except the first.
                bool first = false;
                foreach (var unite in this.descriptionPhysiqueVM.Unites.List)
                {
                    // Each unit is written as its number, a space and its label, with ", "
                    // between units.
                    if (first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    sb.AppendFormat("{0} ", unite.Nombre);
                    // A non-empty alternateLibelle replaces every looked-up label, e.g. counts 2
                    // and 1 with "accès streaming" give "2 accès streaming, 1 accès streaming".
                    if (string.IsNullOrEmpty(alternateLibelle))
                    {
                        sb.Append(GetLibelle(unite));
                    }
                    else
                    {
                        sb.Append(alternateLibelle);
                    }
                }
                writeDot = writeDash = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same layout as GenerateUnites but over the pack units, each followed by a space and its
        /// file format label, e.g. "2 X F, 1 Y G" for two entries with unit labels X, Y and format
        /// labels F, G.
        /// </summary>
        private bool GenerateUnitesPack(StringBuilder sb, ref bool writeDot, ref bool writeDash)
        {
            if (null != this.descriptionPhysiqueVM && this.descriptionPhysiqueVM.UnitesPack.List.Count > 0)
            {
                bool first = false;
                foreach (var u in this.descriptionPhysiqueVM.UnitesPack.List)
                {
                    if (first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    sb.AppendFormat("{0} ", u.Nombre);
                    sb.Append(GetLibelle(u));
                    sb.Append(" ");
                    sb.Append(InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(u.IdFormatFichier));
                }
                writeDot = writeDash = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks the unit id up in the shared Unite table and asks for its label, passing true only
        /// when the count is exactly 1; an unknown id yields an empty string, leaving the number
        /// followed by a bare space.
        /// </summary>
        private static string GetLibelle(UniteViewModel unite)
        {
            return InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(unite.IdUnite) ?
                                    InstanceData.Instance.DescriptionPhysique.Unite[unite.IdUnite].GetLibelle(unite.Nombre == 1) :
                                    string.Empty;
        }

        /// <summary>
        /// Same lookup for pack units; the two overloads differ only in parameter type.
        /// </summary>
        private static string GetLibelle(UnitePackViewModel unite)
        {
            return InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(unite.IdUnite) ?
                                    InstanceData.Instance.DescriptionPhysique.Unite[unite.IdUnite].GetLibelle(unite.Nombre == 1) :
                                    string.Empty;
        }

        /// <summary>
        /// Returns, rather than appends, the descriptions of elements whose type is Composant1 or
        /// Composant2; other types are skipped, and both flags are set only when at least one
        /// element is written.
        /// </summary>
        public string GenerateElementsContenus(ref bool writeDot, ref bool writeDash)
        {
            StringBuilder sb = new StringBuilder();

            // "first" starts true so " + " is written once, before the first matching element;
            // "firstElement" then puts ", " between later ones, e.g. A (Composant1), B (other
            // type), C (Composant2) give " + A, C".
            bool first = true;
            bool firstElement = false;
            foreach (var e in this.elementContenuListVM.List)
            {
                if (e.Content.TypeElement == TypeElement.Composant1 || e.Content.TypeElement == TypeElement.Composant2)
                {
                    if (first)
                    {
                        sb.Append(" + ");
                    }
                    first = false;
                    if (firstElement)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        firstElement = true;
                    }
                    sb.Append(e.Content.Description);

                    writeDot = writeDash = true;
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes units, pagination in parentheses, illustrations after " : ", dimensions after " ;
        /// ", then content elements, in that order.
        /// </summary>
        private void Generate(StringBuilder sb, PhysiqueLivresViewModel physiqueLivres)
        {
            // Unités
            bool writeDot = false;
            bool writeDash = false;
            bool writeUnites = this.GenerateUnites(sb, ref writeDot, ref writeDash);

            // Pagination
            bool writePagination = GeneratePagination(sb, physiqueLivres, ref writeDot, ref writeDash);

            // Illustrations
            bool writeSensImportance = writePagination || writeUnites;
            // writeSensImportance starts true when units or pagination were written; the block
            // runs when an illustration type is chosen or any count is non-null, even a count of
            // zero.
            if (0 != physiqueLivres.IdIllustrations || physiqueLivres.NbCartes != null || physiqueLivres.NbPhotographies != null || physiqueLivres.NbDessins != null || physiqueLivres.NbGraphiques != null)
            {
                // When nothing precedes the illustrations, writePagination is set instead of
                // writing " : ", so the later dimensions still get the " ; " separator rather than
                // the dot-and-dash form.
                if (writePagination || writeUnites)
                {
                    sb.Append(" : ");
                }
                else
                {
                    writePagination = true;
                }

                bool first = false;
                if (0 != physiqueLivres.IdIllustrations)
                {
                    if (first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    // A count is written only when non-null and non-zero; writing it also sets
                    // writeSensImportance, which keeps the illustration code lowercase.
                    if (physiqueLivres.NbIllustrations != null && 0 != physiqueLivres.NbIllustrations)
                    {
                        sb.AppendFormat("{0} ", physiqueLivres.NbIllustrations);
                        writeSensImportance = true;
                    }
                    var libelleIllustration = InstanceData.Instance.DescriptionPhysique.Illustration.Dictionary[physiqueLivres.IdIllustrations].Code;
                    // With no units, pagination or count before it, the code is the first word of
                    // the text and its first character is upper-cased.
                    if (writeSensImportance)
                    {
                        sb.Append(libelleIllustration);
                    }
                    else
                    {
                        sb.Append(char.ToUpper(libelleIllustration[0]) + libelleIllustration.Substring(1));
                    }
                }
                // A non-null but zero count still writes the word without a number, e.g. NbCartes
                // 0 gives "cartes" and 3 gives "3 cartes"; the same rule holds for photographs,
                // drawings and graphics, and the inner null test repeats the outer one.
                if (physiqueLivres.NbCartes != null)
                {
                    if (first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    if (physiqueLivres.NbCartes != null && 0 != physiqueLivres.NbCartes)
                    {
                        sb.AppendFormat("{0} ", physiqueLivres.NbCartes);
                    }
                    sb.Append("cartes");
                }
                if (physiqueLivres.NbPhotographies != null)
                {
                    if (first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    if (physiqueLivres.NbPhotographies != null && 0 != physiqueLivres.NbPhotographies)
                    {
                        sb.AppendFormat("{0} ", physiqueLivres.NbPhotographies);
                    }
                    sb.Append("photogr.");
                }
                if (physiqueLivres.NbDessins != null)
                {
                    if (first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    if (physiqueLivres.NbDessins != null && 0 != physiqueLivres.NbDessins)
                    {
                        sb.AppendFormat("{0} ", physiqueLivres.NbDessins);
                    }
                    sb.Append("dessins");
                }
                if (physiqueLivres.NbGraphiques != null)
                {
                    if (first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = true;
                    }
                    if (physiqueLivres.NbGraphiques != null && 0 != physiqueLivres.NbGraphiques)
                    {
                        sb.AppendFormat("{0} ", physiqueLivres.NbGraphiques);
                    }
                    sb.Append("graphiques");
                }
                // Any illustration output sets both flags, which later parts may read.
                writeDot = writeDash = true;
            }

            // Dimensions
            sb.Append(this.GenerateDimensions(physiqueLivres, ref writeDot, ref writeDash, writePagination || writeUnites));

            // Eléments de contenu
            sb.Append(this.GenerateElementsContenus(ref writeDot, ref writeDash));
        }

        /// <summary>
        /// Delegates the text to ISBDGenerator.GeneratePaginationString and wraps a non-empty
        /// result as " (…)"; an empty result writes nothing and returns false, so the illustrations
        /// then open without " : ".
        /// </summary>
        private static bool GeneratePagination(StringBuilder sb, PhysiqueLivresViewModel physiqueLivres, ref bool writeDot, ref bool writeDash)
        {
            string pagination = ISBDGenerator.GeneratePaginationString(physiqueLivres.NbPages, physiqueLivres.PaginationMultiple, physiqueLivres.PaginationSegmentee,
                physiqueLivres.NbPlanches, physiqueLivres.NbDepliants);
            if (pagination.Length > 0)
            {
                sb.Append(" (").Append(pagination).Append(')');
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns text rather than appending, and writes nothing when both height and width are 0.
        /// </summary>
        private string GenerateDimensions(PhysiqueLivresViewModel physiqueLivres, ref bool writeDot, ref bool writeDash, bool writeSeparator)
        {
            StringBuilder sb = new StringBuilder();

            if (0 != physiqueLivres.HauteurMm || 0 != physiqueLivres.LargeurMm)
            {
                // With a preceding part flagged by the caller the separator is " ; "; otherwise
                // "." and " - " are written according to the flags, so both set gives ". - " and
                // neither gives no prefix.
                if (writeSeparator)
                {
                    sb.Append(" ; ");
                }
                else
                {
                    if (writeDot)
                    {
                        sb.Append(".");
                    }
                    if (writeDash)
                    {
                        sb.Append(" - ");
                    }
                }
                // With integer millimetres, adding 9 before dividing by 10 rounds up to whole
                // centimetres: 215 gives 224 / 10 = 22 and 210 gives 219 / 10 = 21, so 215 by 210
                // prints "22 x 21 cm".
                sb.AppendFormat("{0} x {1} cm",
                                    ((physiqueLivres.HauteurMm + 9) / 10),
                                    ((physiqueLivres.LargeurMm + 9) / 10));
                writeDot = writeDash = true;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Produces "characteristic (units format : size Mo)", e.g. label L, one unit labelled X,
        /// format F and size 12 give "L (1 X F : 12 Mo)"; the parentheses are written even when
        /// empty.
        /// </summary>
        private void Generate(StringBuilder sb, OuvrageNumeriqueViewModel ouvrageNumerique)
        {
            bool writeUnits = false;
            bool writeSeparator = false;
            sb.Append(InstanceData.Instance.DescriptionPhysique.Caracteristique.GetLibelle(ouvrageNumerique.IdCaracteristique));
            sb.Append(" (");
            this.GenerateUnites(sb, ref writeUnits, ref writeSeparator);
            // The format label is appended unless the format id is exactly 1.
            if (1 != ouvrageNumerique.IdFormatFichier)
            {
                sb.Append(" ");
                sb.Append(InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(ouvrageNumerique.IdFormatFichier));
            }
            // A size of zero is omitted; otherwise it is formatted with FrenchCulture.CultureInfo.
            if (ouvrageNumerique.PoidsMo != 0m)
            {
                sb.Append(" : ");
                sb.Append(ouvrageNumerique.PoidsMo.ToString(FrenchCulture.CultureInfo));
                sb.Append(" Mo");
            }
            sb.Append(")");

            // Both flags are forced true after the closing parenthesis whatever the units wrote,
            // since the characteristic label has always been written by then.
            writeUnits = writeSeparator = true;

            // Eléments de contenu
            sb.Append(this.GenerateElementsContenus(ref writeUnits, ref writeSeparator));
        }

        /// <summary>
        /// Same shape as the single-format overload but lists pack units, each with its own format,
        /// and has no size part.
        /// </summary>
        private void Generate(StringBuilder sb, OuvrageNumeriqueMultiformatViewModel ouvrageNumeriqueMultiformat)
        {
            bool writeUnits = false;
            bool writeSeparator = false;
            sb.Append(InstanceData.Instance.DescriptionPhysique.Caracteristique.GetLibelle(ouvrageNumeriqueMultiformat.IdCaracteristique));
            sb.Append(" (");
            this.GenerateUnitesPack(sb, ref writeUnits, ref writeSeparator);
            sb.Append(")");

            writeUnits = writeSeparator = true;

            // Eléments de contenu
            sb.Append(this.GenerateElementsContenus(ref writeUnits, ref writeSeparator));
        }

        /// <summary>
        /// Units are written with the fixed label "accès streaming" in place of their looked-up
        /// labels.
        /// </summary>
        private void Generate(StringBuilder sb, OuvrageNumeriqueEnLigneViewModel ouvrageNumerique)
        {
            bool writeUnits = false;
            bool writeSeparator = false;
            sb.Append(InstanceData.Instance.DescriptionPhysique.Caracteristique.GetLibelle(ouvrageNumerique.IdCaracteristique));
            sb.Append(" (");
            this.GenerateUnites(sb, ref writeUnits, ref writeSeparator, "accès streaming");
            sb.Append(")");

            writeUnits = writeSeparator = true;

            // Eléments de contenu
            sb.Append(this.GenerateElementsContenus(ref writeUnits, ref writeSeparator));
        }

        /// <summary>
        /// Appends the packaging size as " ; H x L [x E ]cm", writing nothing when the packaging is
        /// null or both height and width are 0; thickness appears only when non-zero.
        /// </summary>
        private void Generate(StringBuilder sb, PackagingViewModel packaging, ref bool writeDot, ref bool writeDash)
        {
            if (null != packaging)
            {
                if (0 != packaging.HauteurMm || 0 != packaging.LargeurMm)
                {
                    sb.Append(" ; ");
                    // Uses the same round-up as GenerateDimensions: 120, 140 and 10 mm give " ; 12
                    // x 14 x 1 cm", and without thickness " ; 12 x 14 cm".
                    sb.AppendFormat("{0} x {1} ",
                                        ((packaging.HauteurMm + 9) / 10),
                                        ((packaging.LargeurMm + 9) / 10));
                    if (0 != packaging.EpaisseurMm)
                    {
                        sb.AppendFormat("x {0} ", ((packaging.EpaisseurMm + 9) / 10));
                    }
                    sb.Append("cm");

                    writeDot = writeDash = true;
                }
            }
        }

        /// <summary>
        /// Writes units, then a non-empty duration as " (…)", then packaging size and content
        /// elements.
        /// </summary>
        private void Generate(StringBuilder sb, SurSupportPhysiqueViewModel surSupportPhysique)
        {
            // Unités
            bool writeDot = false;
            bool writeDash = false;
            this.GenerateUnites(sb, ref writeDot, ref writeDash);

            // The duration string is written as entered, without reformatting.
            if (false == string.IsNullOrEmpty(surSupportPhysique.Duree))
            {
                sb.AppendFormat(" ({0})", surSupportPhysique.Duree);
            }
            this.Generate(sb, surSupportPhysique.Packaging, ref writeDot, ref writeDash);

            sb.Append(this.GenerateElementsContenus(ref writeDot, ref writeDash));
        }

        /// <summary>
        /// Writes units, then " : " and the sound/colour label when its id is non-zero, then
        /// packaging size and content elements.
        /// </summary>
        private void Generate(StringBuilder sb, LogicielViewModel logiciel)
        {
            // Unités
            bool writeDot = false;
            bool writeDash = false;
            this.GenerateUnites(sb, ref writeDot, ref writeDash);

            if (0 != logiciel.IdSonCouleur)
            {
                sb.AppendFormat(" : {0}", InstanceData.Instance.DescriptionPhysique.SonCouleur.GetLibelle(logiciel.IdSonCouleur));
            }
            this.Generate(sb, logiciel.Packaging, ref writeDot, ref writeDash);

            sb.Append(this.GenerateElementsContenus(ref writeDot, ref writeDash));
        }

        /// <summary>
        /// The profile argument is not read; output comes only from units and content elements, as
        /// for the four overloads that follow.
        /// </summary>
        private void Generate(StringBuilder sb, CartographiePurViewModel cartgraphiePur)
        {
            this.GenerateDefault(sb);
        }

        private void Generate(StringBuilder sb, FichierNumeriqueViewModel fichierNumerique)
        {
            this.GenerateDefault(sb);
        }

        private void Generate(StringBuilder sb, JeuxNonElectroniquesViewModel jeuxNonElectroniques)
        {
            this.GenerateDefault(sb);
        }

        private void Generate(StringBuilder sb, PackLibraireViewModel packLibraire)
        {
            this.GenerateDefault(sb);
        }

        private void Generate(StringBuilder sb, PlanchesPapeterieViewModel planchesPapeterie)
        {
            this.GenerateDefault(sb);
        }
    }
}
