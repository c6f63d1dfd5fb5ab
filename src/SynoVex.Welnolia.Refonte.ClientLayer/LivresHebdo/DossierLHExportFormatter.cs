/*
 * Walks a tree of groupings and writes each heading and each record through an IDossierLHExport.
 * Every grouping visit raises the heading number, writes the heading, optionally writes a
 * collection description, visits the children and then lowers the number again, so the number
 * written is the nesting depth. Leaf records arrive in Visit(EnregistrementISBDData), which builds
 * the title, author, summary, publisher-and-series, price-and-availability and identifier lines.
 * ExportMode picks between the two layouts and lists which fields to leave out. The record counter
 * lives on the formatter, so it runs across every group of one export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using GlobalTableData = SynoVex.Welnolia.Refonte.Shared.TableData.GlobalTableData;
using PDD_PhysiqueLivres = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData.PDD_PhysiqueLivres;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using Disponibilite = SynoVex.Welnolia.Refonte.Constants.Enregistrement.Disponibilite;
using Filter = SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo.ExportMode.Filter;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    
    public class DossierLHExportFormatter : GroupingBaseVisitor
    {
        /// <summary>
        /// Receives every line. The formatter decides what to write and in which order; the writer
        /// only formats each line.
        /// </summary>
        private readonly IDossierLHExport m_Writer;
        private readonly ExportMode m_ExportMode;

        /// <summary>
        /// Nesting depth of the grouping being written. It is 0 outside any group, 1 for a
        /// top-level heading, 2 for its subgroups, and so on.
        /// </summary>
        private int m_ClassNumber;
        /// <summary>
        /// Pre-incremented for each record, so the first record gets 1. It is never reset, so
        /// numbering continues from one group to the next.
        /// </summary>
        private int m_Index;

        public const string DirecteurPrefix = @"dir. ";
        /// <summary>
        /// Begins the collection creation line, for example "Créee en " followed by the month, the
        /// year and the director.
        /// </summary>
        public const string CreationPrefix = "Créee en ";

        public DossierLHExportFormatter(IDossierLHExport writer, ExportMode exportMode)
        {
            m_Writer = writer;
            m_ExportMode = exportMode;
        }
        

        /// <summary>
        /// The order is fixed: raise the depth, write the heading, write the optional description,
        /// visit the children, then restore the depth. The description therefore sits between a
        /// collection heading and its records.
        /// </summary>
        private void OutputClass(Grouping grouping, string name, Action<int, string> output, Action description = null)
        {
            m_ClassNumber++;
            output(m_ClassNumber, name);
            if (description != null)
                description();
            VisitGrouping(grouping);
            m_ClassNumber--;
        }


        #region Grouping Visits

        /// <summary>
        /// Each grouping visit passes its label and the matching writer method. A blank label is
        /// dropped by the writer, not here.
        /// </summary>
        public override void Visit(AuteurGrouping auteurGrouping)
        {
            OutputClass(auteurGrouping, auteurGrouping.FormeAutorite, m_Writer.OutputClassAuteur);
        }

        public override void Visit(DateParutionGrouping dateParutionGrouping)
        {
            OutputClass(dateParutionGrouping, dateParutionGrouping.DateHeader, m_Writer.OutputClassDateParution);
        }

        public override void Visit(DeweyGrouping deweyGrouping)
        {
            OutputClass(deweyGrouping, deweyGrouping.DeweyLibelle, m_Writer.OutputClassDewey);
        }

        public override void Visit(DeweyLHGrouping deweyLHGrouping)
        {
            OutputClass(deweyLHGrouping, deweyLHGrouping.DeweyLHLibelle, m_Writer.OutputClassDeweyLH);
        }

        public override void Visit(DisponibiliteGrouping disponibiliteGrouping)
        {
            OutputClass(disponibiliteGrouping, disponibiliteGrouping.DisponibiliteLibelle, m_Writer.OutputClassDisponibilite);
        }

        public override void Visit(GenreGrouping genreGrouping)
        {
            OutputClass(genreGrouping, genreGrouping.GenreLibelle, m_Writer.OutputClassGenre);
        }

        public override void Visit(MarqueGrouping marqueGrouping)
        {
            OutputClass(marqueGrouping, marqueGrouping.Marque, m_Writer.OutputClassMarque);
        }

        public override void Visit(PublicGrouping publicGrouping)
        {
            OutputClass(publicGrouping, publicGrouping.PublicLibelle, m_Writer.OutputClassPublic);
        }

        public override void Visit(ThemeGrouping themeGrouping)
        {
            OutputClass(themeGrouping, themeGrouping.ThemeLibelle, m_Writer.OutputClassTheme);
        }

        public override void Visit(TitreGrouping titreGrouping)
        {
            OutputClass(titreGrouping, titreGrouping.Titre, m_Writer.OutputClassTitre);
        }

        /// <summary>
        /// The description lines are written only in the Collections format; in ISBD_LH a
        /// collection gets just its heading.
        /// </summary>
        public override void Visit(CollectionGrouping collectionGrouping)
        {
            LocalSerieData serie = collectionGrouping.Serie;
            OutputClass(collectionGrouping, serie.GetTitle(false), m_Writer.OutputClassCollection, () =>
            {
                if (m_ExportMode.ExportFormat == ExportMode.Format.Collections)
                {
                    // The creation line requires a non-blank DateDebut. Without one, nothing is
                    // written, even when a director is set.
                    if (!string.IsNullOrWhiteSpace(serie.DateDebut))
                    {
                        var builder = new StringBuilder();
                        int month;
                        // The month is read from the two characters at index 5 and 6, and the year
                        // from the four characters at index 1 to 4. A month outside 1–12 or a year
                        // that is not positive is left out. If index 1–4 reads 2019 and index 5–6
                        // reads 03, the text becomes the month name at index 2, then " 2019".
                        if (serie.DateDebut.Length >= 7 && 
                            int.TryParse(serie.DateDebut.Substring(5, 2), out month) && 
                            month >= 1 && month <= 12)
                        {
                            builder.Append(FrenchCulture.CultureInfo.DateTimeFormat.MonthNames[month - 1]);
                        }
                            
                        int year;
                        if (serie.DateDebut.Length >= 5 && 
                            int.TryParse(serie.DateDebut.Substring(1, 4), out year) &&
                            year > 0)
                        {
                            // A separator is added only when something precedes it, so a line with
                            // only a year has no leading space.
                            if (builder.Length > 0) builder.Append(' ');
                            builder.Append(year);
                        }

                        // The director follows the date parts after ", ", or stands alone after
                        // "dir. " when no date could be read.
                        if (!string.IsNullOrWhiteSpace(serie.Directeur))
                        {
                            if (builder.Length > 0) builder.Append(", ");
                            builder.Append(DirecteurPrefix);
                            builder.Append(serie.Directeur);
                        }
                        // The builder ends with '.', so a date of March 2019 gives "Créee en mars
                        // 2019.".
                        builder.Append('.');
                        m_Writer.OutputCollectionCreation($"{CreationPrefix}{builder}");
                    }

                    // Only the first model whose collation is not blank is written, with a period
                    // added. The ref flags are local and are discarded after each call.
                    if (serie.Modele != null)
                    {
                        foreach (var modele in serie.Modele)
                        {
                            var first = modele.Item2;
                            var isCollection = false;
                            var isSiColonFollowed = false;
                            var collation = ISBDGenerator.GenerateCollation(first, ref isCollection, ref isSiColonFollowed, false);

                            if (!string.IsNullOrWhiteSpace(collation))
                            {
                                m_Writer.OutputCollectionCollation(collation + ".");
                                break;
                            }
                        }
                    }

                    if (serie.IdPublic != null)
                    {
                        // Only the first public id is used; the break ends the loop after one
                        // line. Its label is looked up in the shared indexation table.
                        foreach (int idPublic in serie.IdPublic)
                        {
                            m_Writer.OutputCollectionPublic($"Public visé : { ClientLayer.InstanceData.Instance.Indexation.Public[idPublic].Libelle }.");
                            break;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(serie.ISSN))
                    {
                        // The ISSN line gets a prefix but no closing period, unlike the creation,
                        // collation and public lines.
                        m_Writer.OutputCollectionISSN($"ISSN {serie.ISSN}");
                    }

                    if (!string.IsNullOrWhiteSpace(serie.Presentation))
                    {
                        // The presentation text is written as it is, with no added punctuation.
                        m_Writer.OutputCollectionPresentation(serie.Presentation);
                    }
                }
            });
        }

        #endregion Grouping Visits

        /// <summary>
        /// Both formats build a record through the same method; only the formatCollection flag
        /// differs. Any other Format value throws.
        /// </summary>
        protected override void Visit(EnregistrementISBDData enregistrement)
        {
            switch (m_ExportMode.ExportFormat)
            {
                case ExportMode.Format.ISBD_LH:
                    ExportFormatISBD_LH(enregistrement, formatCollection: false);
                    break;
                case ExportMode.Format.Collections:
                    ExportFormatISBD_LH(enregistrement, formatCollection: true);
                    break;
                default:
                    throw new NotImplementedException($"Export Format {m_ExportMode.ExportFormat} not implemented");
            }
        }

        /// <summary>
        /// Writes one record in a fixed order: title, authors, summary (ISBD_LH only), publisher
        /// and series, binding and price, identifier. The formatCollection flag removes the
        /// summary, the marques, the series and the collation, and changes how availability is
        /// shown.
        /// </summary>
        private void ExportFormatISBD_LH(EnregistrementISBDData enregistrement, bool formatCollection)
        {
            // ISBD generator
            var isbdGenerator = new ISBDGenerator(enregistrement, ++m_Index);
            // Called before any line of the record. The DossierLHExport implementation ignores it.
            m_Writer.OutputStartRecord(isbdGenerator);

            // Local specifics
            var pddLivre = enregistrement.DescriptionPhysiqueData?.Profil as PDD_PhysiqueLivres;

            #region Titre & Auteurs

            string titre, auteurs;
            // Splits the titraille into the title and the authors text.
            LHExportUtils.BreakupTitraille(enregistrement, out titre, out auteurs, true);

            // The title is written whenever it is not excluded, even when empty. Authors are
            // written only when non-empty.
            if (!m_ExportMode.ToExclude.Contains(Filter.Titre))
                m_Writer.OutputOuvrage(titre);
            if (!m_ExportMode.ToExclude.Contains(Filter.Auteur) && !string.IsNullOrEmpty(auteurs))
                m_Writer.OutputAuteurs(auteurs);

            #endregion

            #region Résumé

            // A summary is written only in ISBD_LH format. The notes follow the summary text, or
            // stand alone when there is none.
            if (!formatCollection)
            {
                // Trimmed summary and notes are joined with " - ", and a period is added first if
                // the summary lacks one. For example, "Un roman" with notes "Trad." gives "Un
                // roman. - Trad.". Notes are not affected by the Resume filter and stand alone
                // when the summary is excluded or blank.
                var description = new StringBuilder();

                if (!m_ExportMode.ToExclude.Contains(Filter.Resume) &&
                    !string.IsNullOrWhiteSpace(enregistrement.Resume))
                    description.Append(enregistrement.Resume.Trim());

                var notes = LDSLDMExportFormatter.GenerateNotes(enregistrement, m_ExportMode.TypeNoteSet);
                if (!string.IsNullOrWhiteSpace(notes))
                {
                    if (description.Length > 0)
                    {
                        if (description[description.Length - 1] != '.')
                            description.Append('.');
                        description.Append(" - ");
                    }
                    description.Append(notes);
                }

                if (description.Length > 0)
                    m_Writer.OutputResume(description.ToString());
            }

            #endregion

            // Editors / Series / Prices
            var editorsSeries = new StringBuilder();
            // The mention flags are passed by ref to the generator and reset to false before each
            // later call, so every call starts from the same state.
            bool mentionSaisie = false, mentionValidee = false;

            // short form : no publishers, only mentions d'édition line, 
            // long form (default) : publishers (aka marques), mentions d'édition and collation lines
            string marques = string.Empty;

            // In Collections format this line holds only the mentions d'édition, then the ISBN if
            // there is one.
            if (formatCollection)
            {
                editorsSeries.Append(isbdGenerator.GenerateMentionsEdition(ref mentionSaisie, ref mentionValidee));
            }
            else
            {
                // When Marque is excluded, marques stays empty, and the editeur-collection line
                // still carries its fixed tags.
                if (!m_ExportMode.ToExclude.Contains(Filter.Marque))
                    // Marque is a special filter in LH
                    marques = isbdGenerator.GenerateMarques(ref mentionSaisie, ref mentionValidee, includeLieuPublication: false);

                if (enregistrement.Series != null &&
                    enregistrement.Series.Count > 0)
                {
                    foreach (EnregistrementSerieData serie in enregistrement.Series)
                    {
                        // Only series accepted by IsCollection are listed, each in parentheses and
                        // separated by a space. Two collections A and B give "(A) (B)".
                        if (LHExportUtils.IsCollection(serie))
                        {
                            if (editorsSeries.Length > 0) editorsSeries.Append(' ');
                            editorsSeries.Append('(');
                            editorsSeries.Append(serie.GetTitle(false, true, false));
                            editorsSeries.Append(')');
                        }
                    }
                }

                mentionSaisie = mentionValidee = false;
                string mentions = isbdGenerator.GenerateMentionsEdition(ref mentionSaisie, ref mentionValidee);
                // The mentions come after the series, joined by ". ", or open the text when there
                // are no series.
                if (!string.IsNullOrEmpty(mentions))
                {
                    if (editorsSeries.Length > 0) editorsSeries.Append(". ");
                    editorsSeries.Append(mentions);
                }

                mentionSaisie = mentionValidee = false;
                if (editorsSeries.Length > 0) editorsSeries.Append(' ');
                // In ISBD_LH the collation is always appended. The space before it is added
                // whenever text precedes, even if the collation turns out to be empty.
                editorsSeries.Append(isbdGenerator.GenerateCollation(ref mentionSaisie, ref mentionValidee));
            }

            // Only the first ISBN with type "n" is used. Isbn13s must not be null, since
            // FirstOrDefault throws on a null source.
            EnregistrementISBDData.IsbnEanData isbn13 = enregistrement.Isbn13s.FirstOrDefault(isbn => isbn.Type == "n");

            if (isbn13 != null)
            {
                if (editorsSeries.Length > 0)
                    editorsSeries.Append(' ');
                editorsSeries.AppendFormat("ISBN {0}", isbn13.Value);
            }

            // A space in front to have the link rendering correctly, (otherwise <POINT>Line<POINT>)
            editorsSeries.Insert(0, ' ');

            // marques and the built text go out together as one line.
            m_Writer.OutputEditeurCollections(marques: marques, editeurCollections: editorsSeries.ToString());

            #region Reliure, prix

            // Collects the binding abbreviation, then a space-prefixed fragment for each price and
            // each availability. The space this leaves in front when there is no binding is
            // removed afterwards.
            var prixReliure = new StringBuilder();
            if (pddLivre != null)
            {
                // A missing packaging counts as packaging type 0. The result is a key into the
                // shared binding table, whose abbreviation is appended.
                byte idReliureCalculee = ReliureCalculee.GetReliureCalculee(
                    pddLivre.IdTypeCouverture,
                    pddLivre.IdMateriel,
                    pddLivre.IdAssemblage,
                    pddLivre.IdReliure,
                    pddLivre.Packaging?.IdTypePackaging ?? 0,
                    enregistrement.DescriptionPhysiqueData.IdCategorie);

                prixReliure.Append(ClientLayer.InstanceData.Instance.DescriptionPhysique.ReliureCalculee[idReliureCalculee].Abbrev);
            }

            foreach (EnregistrementISBDData.EanData ean in enregistrement.Eans)
            {
                foreach (EnregistrementISBDData.EanData.MarcheData marche in ean.Marches)
                {
                    foreach (EnregistrementISBDData.EanData.MarcheData.DistributionData distrib in marche.Distributions)
                    {
                        foreach (EnregistrementISBDData.EanData.MarcheData.DistributionData.PrixData prix in distrib.Prix)
                        {
                            // Only selling prices with a positive TTC amount are written, each as
                            // the displayed price followed by the currency code of its market.
                            // Every distribution of every market of every EAN is included, so a
                            // record can list several prices.
                            if (prix.IdTypePrix == Constants.Enregistrement.TypePrix.IdPrixVente && prix.PrixTtc > 0)
                            {
                                prixReliure
                                    .Append(' ')
                                    .Append(GlobalTableData.ToDisplayPrix(prix.PrixTtc))
                                    .Append(' ')
                                    .Append(ClientLayer.InstanceData.Instance.Global.GetDeviseCode(marche.IdDevise));
                            }
                        }

                        // In Collections format, "to be published" and "available" both get a
                        // label. When a date exists it is written as the day then the month name,
                        // so the 15th of March gives " : 15 " followed by the month name at index
                        // 2.
                        if (formatCollection)
                        {
                            if (distrib.IdDisponibilite == Disponibilite.AParaitre.GetId())
                            {
                                prixReliure.Append(" env. A paraître");

                                if (marche.DateParution.HasValue)
                                {
                                    prixReliure.AppendFormat(" : {0} {1}",
                                        marche.DateParution.Value.Day,
                                        FrenchCulture.CultureInfo.DateTimeFormat.MonthNames[
                                            marche.DateParution.Value.Month - 1]);
                                }
                            }
                            else if (distrib.IdDisponibilite == Disponibilite.Disponible.GetId())
                            {
                                prixReliure.Append(" Paru");
                                if (marche.DateParution.HasValue)
                                {
                                    prixReliure.AppendFormat(" : {0} {1}",
                                        marche.DateParution.Value.Day,
                                        FrenchCulture.CultureInfo.DateTimeFormat.MonthNames[
                                            marche.DateParution.Value.Month - 1]);
                                }
                            }
                        }
                        else if (distrib.IdDisponibilite == Disponibilite.AParaitre.GetId())
                        {
                            prixReliure.Append(" env. A paraître");
                            if (marche.DateParution.HasValue)
                            {
                                prixReliure.AppendFormat(" : {0}.",
                                    FrenchCulture.CultureInfo.DateTimeFormat.MonthNames[
                                        marche.DateParution.Value.Month - 1]);
                            }
                        }
                    }
                }
            }

            // Removes the single leading space left when no binding abbreviation came first.
            if (prixReliure.Length > 0 && prixReliure[0] == ' ')
                prixReliure.Remove(0, 1);

            // The price line is written even when empty.
            m_Writer.OutputPrixParution(prixReliure.ToString());

            #endregion Reliure, prix

            // NoCalipse is written as the record identifier, with no blank check.
            m_Writer.OutputIdWelnolia(enregistrement.NoCalipse);

            // Closes the record. The DossierLHExport implementation ignores it.
            m_Writer.OutputEndRecord(isbdGenerator);
        }
    }

    /// <summary>
    /// Helpers on EnregistrementISBDData. GetAuteurOuTitres lazily yields the compare strings of
    /// authors whose Privilege is true (a null Privilege counts as false), then each sort-form
    /// title if that list exists, and always ends with the generated sort title of the titraille.
    /// </summary>
    internal static class EnregistrementISBDExtensionMethods
    {
        public static IEnumerable<string> GetAuteurOuTitres(this EnregistrementISBDData enregistrementISBDData)
        {
            var auteurs = enregistrementISBDData.Auteurs
                                                .Where(lad => lad.Privilege.GetValueOrDefault())
                                                .Select(lad => lad.NormalizedCompareString);
            foreach (string auteur in auteurs)
                yield return auteur;

            if (enregistrementISBDData.LiaisonTitreFormeSortList != null)
            {
                foreach (string titre in enregistrementISBDData.LiaisonTitreFormeSortList)
                    yield return titre;
            }

            yield return StringTitrailleFactory.GenerateSortTitre(enregistrementISBDData.TitrailleDetails);
        }
    }


}
