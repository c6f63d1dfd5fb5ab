/*
 * Opens the export dialog for the enregistrement list, handing it the rows of a virtual list
 * together with a fixed table of exportable columns. Export wraps the list in its Enumerable
 * helper and reads the row count from that wrapper. It then passes both to
 * ExportDialogViewModel.Run, along with the identifier string "EnregistrementList" and the shared
 * column table. That table is separate from the grid columns in EnregistrementColumn. It has its
 * own headers, its own order and extra fields such as creation and update dates, so adding a grid
 * column does not make it exportable, and the reverse is also true.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Export;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// The class holds no state apart from the column table, which is built once and reused by
    /// every export.
    /// </summary>
    public static class EnregistrementListExportUtils
    {
        /// <summary>
        /// Accepts any two-argument CommonVirtualListViewModel over EnregistrementLineViewModel
        /// rows, and EnregistrementListViewModel passes itself here from its Export override. The
        /// column array is declared below this method but is already set when the method first
        /// reads it, because static field initializers run in the type initializer before any
        /// static member is used.
        /// </summary>
        public static void Export(CommonVirtualListViewModel<EnregistrementLineViewModel, EnregistrementListData> list)
        {
            // Enumerable is the nested helper type of the list view model, and Count is read from
            // this same wrapper instance rather than from the list directly.
            var lines = new CommonVirtualListViewModel<EnregistrementLineViewModel, EnregistrementListData>.Enumerable(list);
            // The same static column array instance is passed on every call, so any change made to
            // it would carry over into later exports.
            ExportDialogViewModel.Run("EnregistrementList", m_AvailableExportColumns, lines, lines.Count);
        }

        /// <summary>
        /// Each entry pairs a header label and the row type with the name of a member of
        /// EnregistrementLineViewModel. That name is a string the compiler does not check, so
        /// renaming a property on the line view model means updating the matching string here. Many
        /// of the members are plural aggregates such as EANs, Auteurs or ISBNs, or presence flags
        /// such as HasCouverture and HasArgumentaire, and their headers differ from the grid
        /// labels; for example, "Suivi Par" is paired with IdUtilisateurSuiviPar.
        /// </summary>
        private static readonly ExportColumn[] m_AvailableExportColumns = new ExportColumn[]
                                                                              {
                                                                                  new ExportColumn("EAN", typeof(EnregistrementLineViewModel), "EANs"),
                                                                                  new ExportColumn("Titre", typeof(EnregistrementLineViewModel), "Titre"),
                                                                                  new ExportColumn("Auteur", typeof(EnregistrementLineViewModel), "Auteurs"),
                                                                                  new ExportColumn("Marque", typeof(EnregistrementLineViewModel), "Marques"),
                                                                                  new ExportColumn("Distributeur", typeof(EnregistrementLineViewModel), "Distributeurs"),
                                                                                  new ExportColumn("Codes Distributeur", typeof(EnregistrementLineViewModel), "CodesDistributeur"),
                                                                                  new ExportColumn("Suivi Par", typeof(EnregistrementLineViewModel), "IdUtilisateurSuiviPar"),
                                                                                  new ExportColumn("Disponibilité", typeof(EnregistrementLineViewModel), "Disponibilites"),
                                                                                  new ExportColumn("Date parution", typeof(EnregistrementLineViewModel), "DatesParution"),
                                                                                  new ExportColumn("Date création", typeof(EnregistrementLineViewModel), "QuandCreation"),
                                                                                  new ExportColumn("Date mise à jour", typeof(EnregistrementLineViewModel), "QuandMiseAJour"),
                                                                                  new ExportColumn("Lot Article", typeof(EnregistrementLineViewModel), "InLotArticle"),
                                                                                  new ExportColumn("Panier ouvert", typeof(EnregistrementLineViewModel), "InPanierOuvert"),
                                                                                  new ExportColumn("Livre en main", typeof(EnregistrementLineViewModel), "LivreEnMain"),
                                                                                  new ExportColumn("Couverture (présence)", typeof(EnregistrementLineViewModel), "HasCouverture"),
                                                                                  new ExportColumn("Date visuel", typeof(EnregistrementLineViewModel), "DateVisuel"),
                                                                                  new ExportColumn("Date visuel détaché", typeof(EnregistrementLineViewModel), "DateVisuelDétaché"),
                                                                                  new ExportColumn("Argumentaire (présence)", typeof(EnregistrementLineViewModel), "HasArgumentaire"),
                                                                                  new ExportColumn("Table des matières (présence)", typeof(EnregistrementLineViewModel), "HasTableDesMatieres"),
                                                                                  new ExportColumn("Accessibilité", typeof(EnregistrementLineViewModel), "RaisonInaccessibilitéAsString"),
                                                                                  new ExportColumn("N°Calipse", typeof(EnregistrementLineViewModel), "NoCalipse"),
                                                                                  new ExportColumn("Prix", typeof(EnregistrementLineViewModel), "Prix"),
                                                                                  new ExportColumn("Niveau de complétude", typeof(EnregistrementLineViewModel), "NiveauCompletude"),
                                                                                  new ExportColumn("Feuilletage", typeof(EnregistrementLineViewModel), "HasFeuilletage"),
                                                                                  new ExportColumn("Série", typeof(EnregistrementLineViewModel), "Series"),
                                                                                  new ExportColumn("Numero de partie", typeof(EnregistrementLineViewModel), "NumerosPartie"),
                                                                                  new ExportColumn("ISBN", typeof(EnregistrementLineViewModel), "ISBNs"),
                                                                                  new ExportColumn("ISBN13", typeof(EnregistrementLineViewModel), "ISBN13s"),
                                                                                  new ExportColumn("Etat", typeof(EnregistrementLineViewModel), "Etat"),
                                                                                  new ExportColumn("Genre", typeof(EnregistrementLineViewModel), "Genres"),
                                                                                  new ExportColumn("Public", typeof(EnregistrementLineViewModel), "Publics"),
                                                                                  new ExportColumn("Theme", typeof(EnregistrementLineViewModel), "Themes"),
                                                                                  new ExportColumn("Codes Dewey", typeof(EnregistrementLineViewModel), "DeweyCodes"),
                                                                                  new ExportColumn("Codes DeweyLH", typeof(EnregistrementLineViewModel), "DeweyLHCodes"),
                                                                                  new ExportColumn("Clil Fel", typeof(EnregistrementLineViewModel), "ClilFel"),
                                                                                  new ExportColumn("Clil calculée", typeof(EnregistrementLineViewModel), "ClilCalculé"),
                                                                                  new ExportColumn("Thema", typeof(EnregistrementLineViewModel), "Thema"),
                                                                                  new ExportColumn("Qualificatif", typeof(EnregistrementLineViewModel), "Qualificatif"),
                                                                                  new ExportColumn("PNB", typeof(EnregistrementLineViewModel), "PNB"),
                                                                              };
    }
}
