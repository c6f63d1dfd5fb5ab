/*
 * Edits the commercial data of one record: its marques, one content origin, ISBN-10s, ISBN-13s,
 * EANs with nested markets, distributions, prices and HT/VAT split lines, series, edition
 * mentions, four lists of record links and two LH numbers. The root view model builds every child
 * list once, then Reload fetches an InformationsCommerciales object from a domain service and
 * hands each part to the matching child Reload, with the change handlers detached meanwhile. Child
 * notifications set IsChanged, and for marques, EANs and series they also rerun the yellow-marker
 * check; an EAN accepted in its dialog also creates, rewrites or retypes the ISBN rows derived
 * from it. Save copies each child list back into that same model object, flushing nested markets
 * first, and sends it in one call. Validation runs through IDataErrorInfo indexers that roll row
 * errors up into list errors and then into the root Error, which gates SaveCommand.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Serie;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Marque;
using SynoVex.Welnolia.Refonte.ViewModels.Serie;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using WelnoliaUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Input;
using System.Windows.Threading;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// Root of the screen and the only holder of m_Model. SaveCommand needs both IsChanged and an
    /// empty Error, and after a successful save FicheChanged is raised for listeners registered
    /// through INotifyFicheChanged. The nested classes further down are its child view models. The
    /// marque list built here is handed to the ISBN, EAN and series lists, which read it for
    /// normalization, segment checks and series error messages.
    /// </summary>
    public class EnregistrementCommercialViewModel : FichePartWithSaveCommandToolTipBase, INotifyFicheChanged
    {
        /// <summary>
        /// Set once by the constructor and sent with the load and the update. The same value is
        /// given to each child list, which uses it for its own type lookups, dialogue sheets and
        /// link exclusion.
        /// </summary>
        private readonly int m_IdEnregistrement;
        /// <summary>
        /// Fixed for the lifetime of the view model. When true, EmpecherAccessibilite reads true
        /// whatever the model holds, its setter does nothing, and CanEmpecherAccessibilite is
        /// false.
        /// </summary>
        private readonly bool m_ContenuCoffret;
        private ICommand m_SaveCommand;
        private ICommand m_ReloadCommand;
        /// <summary>
        /// Null until the first successful Reload and null again after a failed one. Getters that
        /// depend on the model check for null and return a default, but most setters and both
        /// Exported properties read it directly. Save writes the child lists back into this same
        /// object before sending it.
        /// </summary>
        private InformationsCommerciales m_Model;
        /// <summary>
        /// The child list view models are created once in the constructor and only refilled by
        /// Reload, so bindings to them outlive reloads, and the handlers that the constructor
        /// attaches to them stay attached.
        /// </summary>
        private readonly Isbn10sViewModel m_Isbn10s;
        private readonly Isbn13sViewModel m_Isbn13s;
        private readonly EansViewModel m_Eans;
        private readonly MarquesViewModel m_Marques;
        private readonly OriginesContenuViewModel m_OriginesContenu;
        /// <summary>
        /// Previous and next links are editable lists. Their Add and Delete change the link list
        /// held by the model directly.
        /// </summary>
        private readonly LiensEnregistrementViewModel m_Precedents;
        private readonly LiensEnregistrementViewModel m_Suivants;
        /// <summary>
        /// The parent link list holds at most one entry and is read-only. The child link list is
        /// read-only too and carries query parameters limited to three digital-file categories.
        /// </summary>
        private readonly LiensEnregistrementViewModel m_VersParent;
        private readonly LiensEnregistrementViewModel m_VersEnfants;
        /// <summary>
        /// Keep flags decide in Save whether the loaded LH numbers are written back. Reload sets
        /// them from whether a number was loaded, and after that only their setters change them.
        /// </summary>
        private bool m_KeepNumeroLH_AP;
        private bool m_KeepNumeroLH_LDS;
        /// <summary>
        /// When false, Save stores 0 as the LDS number, whatever the keep flag says. Reload sets it
        /// false only for a stored 0.
        /// </summary>
        private bool m_CanHaveNumeroLH_LDS;
        /// <summary>
        /// The series list shares the marque list so each series row can check its marque links
        /// against the record's marques.
        /// </summary>
        private readonly SeriesViewModel m_Series;
        private readonly MentionsEditionsViewModel m_MentionsEditions;

        /// <summary>
        /// Starts with an empty delegate, so Save can raise the event without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = delegate { };

        /// <summary>
        /// Reads the category id of the loaded model. With no model it returns false instead of
        /// dereferencing null, which matters after a failed load.
        /// </summary>
        public bool IsNumerique
        {
            get
            {
                if (m_Model == null)
                    return false;
                else
                    return SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique.Categorie.IsNumerique(m_Model.IdCategorie);
            }
        }

        /// <summary>
        /// Order matters here. The marque list is built first because the ISBN, EAN and series
        /// lists take it as an argument, the handlers and links come next, and Reload runs last
        /// because it touches every child. showDialogOnException only affects this first load.
        /// </summary>
        public EnregistrementCommercialViewModel(int idEnregistrement, bool contenuCoffret, bool showDialogOnException = true)
        {
            m_IdEnregistrement = idEnregistrement;
            m_ContenuCoffret = contenuCoffret;

            // Receives GetDefaultTva as a delegate, not a value. EansViewModel copies it, each EAN
            // passes it to its market list, and every market copies it again, so a new price line
            // reads the VAT of whichever model is loaded at that moment.
            m_Marques = new MarquesViewModel(idEnregistrement, GetDefaultTva);
            m_OriginesContenu = new OriginesContenuViewModel();
            m_Isbn10s = new Isbn10sViewModel(m_Marques, idEnregistrement);
            m_Isbn13s = new Isbn13sViewModel(m_Marques, idEnregistrement);
            // The EAN list also receives this instance. It uses it during EAN validation to
            // collect the record's other errors and to post a forced Save.
            m_Eans = new EansViewModel(m_Marques, idEnregistrement, this);
            m_Series = new SeriesViewModel(m_Marques, idEnregistrement);
            m_MentionsEditions = new MentionsEditionsViewModel(idEnregistrement);
            // Raised by EansViewModel after an EAN is accepted in its add or edit dialog, with the
            // previous value ("" for an add). This subscription is never removed, and it is
            // unaffected by Reload.
            m_Eans.OnAddedOrChanged += Eans_OnAddedOrChanged;
            // Unlike the named handlers, this lambda is not detached by Reload. It stays active
            // during reloads and keeps ParutionAnnulee and Accessible current whenever the EAN
            // list notifies.
            m_Eans.PropertyChanged += (sender, e) =>
            {
                OnPropertyChanged("ParutionAnnulee");
                OnPropertyChanged("Accessible");
            };

            // Each link list routes its OpenLink event to OpenLinkCommand.GoToPage, so opening a
            // linked record navigates to that record's page.
            m_Precedents = new LiensEnregistrementViewModel();
            m_Precedents.OpenLink += OpenLinkCommand.GoToPage;
            m_Suivants = new LiensEnregistrementViewModel();
            m_Suivants.OpenLink += OpenLinkCommand.GoToPage;
            // An empty parameter set. The parent list is single and read-only, so these parameters
            // only matter to the query object it keeps.
            var versParentQueryParameters = new EnregistrementQuery.QueryParameters();
            m_VersParent = new LiensEnregistrementViewModel(versParentQueryParameters, single: true, readOnly: true);
            m_VersParent.OpenLink += OpenLinkCommand.GoToPage;
            // Child links are filtered to the three digital-file categories added below. They are
            // kept even though the list is read-only.
            var versEnfantsQueryParameters = new EnregistrementQuery.QueryParameters();
            versEnfantsQueryParameters.IdCategorie.Add(Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger);
            versEnfantsQueryParameters.IdCategorie.Add(Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueEnLigne);
            versEnfantsQueryParameters.IdCategorie.Add(Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat);
            m_VersEnfants = new LiensEnregistrementViewModel(versEnfantsQueryParameters, readOnly: true);
            m_VersEnfants.OpenLink += OpenLinkCommand.GoToPage;

            // Runs after every child exists. With showDialogOnException false, a failed first load
            // is silent and leaves m_Model null, so the getters return defaults and Error returns
            // "null".
            Reload(showDialogOnException);
        }

        /// <summary>
        /// Keeps the ISBN-10 and ISBN-13 lists in step with an EAN that was just added or edited.
        /// Type "e" EANs are skipped, so they never create or retype an ISBN. The service derives
        /// both ISBNs from the EAN value. An empty result for either one leaves that list alone.
        /// </summary>
        private void Eans_OnAddedOrChanged(EanViewModel ean, string oldEan)
        {
            // Read once, so every ISBN created, rewritten or retyped below gets the type the EAN
            // had when the handler started.
            var typeEan = ean.Type;
            if (typeEan != "e")
            {
                string newIsbn10, newIsbn13;
                // Not wrapped in a try. An exception from the service leaves this handler and
                // reaches the EAN add or edit that raised the event.
                using (var serviceHolder = ServiceFactory.CreateService<IMarqueService>())
                    serviceHolder.Proxy.GenerateIsbns(ean.Value, out newIsbn10, out newIsbn13);

                // An empty ISBN-10 from the service skips the ISBN-10 pass entirely, while the
                // ISBN-13 pass below still runs.
                if (!string.IsNullOrEmpty(newIsbn10))
                {
                    var isbnIsAdded = false;

                    string oldIsbn10;
                    // On an edit, the ISBN-10 derived from the previous EAN is looked up first and
                    // rewritten in place, so changing an EAN does not leave its old ISBN-10
                    // behind. For an add, oldEan is "", so this branch is skipped.
                    if (!string.IsNullOrEmpty(oldEan) && IsbnEanUtils.Isbn13ToIsbn10(out oldIsbn10, oldEan))
                    {
                        foreach (var isbn10 in Isbn10s.List)
                        {
                            // Example of an edit: if the old EAN converts to an ISBN-10 that
                            // appears in the list written with hyphens, the comparison still
                            // matches because separators are ignored, and that row is rewritten to
                            // the ISBN-10 of the new EAN.
                            if (IsbnEanUtils.CompareWithoutSeparators(oldIsbn10, isbn10.Value))
                            {
                                // Assigning Value goes through the row's setter, which also calls
                                // Isbn10s.AdjustType. That may start a background type lookup
                                // whose callback writes a normalized value, and possibly another
                                // type, after this handler has returned.
                                isbn10.Value = newIsbn10;
                                isbn10.Type = typeEan;
                                // Marks the rewrite so the block below neither retypes another row
                                // nor adds a duplicate.
                                isbnIsAdded = true;
                                break;
                            }
                        }
                    }

                    // If no entry was rewritten, an ISBN-10 that already matches the new value
                    // only takes the EAN's type. A new entry is added only when nothing matches,
                    // so repeated saves never duplicate it.
                    if (!isbnIsAdded)
                    {
                        // Covers an add, or an edit whose old ISBN-10 was not found. A row that
                        // already equals the new ISBN-10 only has its type aligned with the EAN,
                        // and its value is left as written.
                        foreach (var isbn10 in Isbn10s.List)
                        {
                            if (IsbnEanUtils.CompareWithoutSeparators(newIsbn10, isbn10.Value))
                            {
                                isbn10.Type = typeEan;
                                isbnIsAdded = true;
                                break;
                            }
                        }

                        // Reached only when no row was rewritten or matched. Create builds the row
                        // with inPrint false, and the public Add wrapper appends it through the
                        // list's own Add.
                        if (!isbnIsAdded)
                            Isbn10s.Add(Isbn10s.Create(newIsbn10, typeEan));
                    }
                }

                // The ISBN-13 pass is independent of the ISBN-10 pass, so an EAN with no ISBN-10
                // form can still create or retype an ISBN-13 row.
                if (!string.IsNullOrEmpty(newIsbn13))
                {
                    // Fresh flag for the ISBN-13 pass, unaffected by what happened to the ISBN-10
                    // rows.
                    var isbnIsAdded = false;

                    // For ISBN-13 the old EAN value is compared directly with the list, because an
                    // EAN and its ISBN-13 are compared without separators.
                    if (!string.IsNullOrEmpty(oldEan))
                    {
                        // Example of an edit: an ISBN-13 row equal to the old EAN, with or without
                        // hyphens, is rewritten to the new ISBN-13 and given the EAN's type.
                        foreach (var isbn13 in Isbn13s.List)
                        {
                            if (IsbnEanUtils.CompareWithoutSeparators(oldEan, isbn13.Value))
                            {
                                // As for ISBN-10, this goes through the Value setter and may start
                                // a type lookup on the ISBN-13 list.
                                isbn13.Value = newIsbn13;
                                isbn13.Type = typeEan;
                                isbnIsAdded = true;
                                break;
                            }
                        }
                    }

                    if (!isbnIsAdded)
                    {
                        // With no rewritten row, a row already equal to the new EAN value itself,
                        // rather than to newIsbn13, is retyped. Separators are ignored in the
                        // comparison.
                        foreach (var isbn13 in Isbn13s.List)
                        {
                            if (IsbnEanUtils.CompareWithoutSeparators(ean.Value, isbn13.Value))
                            {
                                isbn13.Type = typeEan;
                                isbnIsAdded = true;
                                break;
                            }
                        }

                        // New ISBN-13 rows derived from an EAN are created with inPrint true,
                        // unlike the ISBN-10 rows above, which start with inPrint false.
                        if (!isbnIsAdded)
                            Isbn13s.Add(Isbn13s.Create(newIsbn13, typeEan, true));
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the EAN list changes. It pushes each EAN's type onto the matching ISBN-10 and
        /// ISBN-13, then recomputes the markers. This handler is attached only after Reload has
        /// filled the lists, so loading does not mark the record changed.
        /// </summary>
        private void Eans_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a "List" notification from the EAN list is handled here. Every other property
            // name passes through without effect.
            switch (e.PropertyName)
            {
                case "List":
                    // Marks the record changed before any retyping, so a list change counts as an
                    // edit even when no ISBN matches.
                    IsChanged = true;

                    // Records ISBN-10s already retyped in this pass. When several EANs map to the
                    // same ISBN-10, the first EAN sets the type. A later EAN overrides it only by
                    // the precedence "u" > "n" > "e": for example, an "e" never replaces "u" or
                    // "n".
                    var updatedIsbn10s = new HashSet<string>();

                    // Precedence example: two EANs mapping to one ISBN-10 in the order "n", "u"
                    // give "u", because the "u" case breaks and reaches the assignment. In the
                    // order "u", "n" they also give "u", because the "n" case meets a "u" row and
                    // skips. A type outside the three cases falls through the switch and always
                    // overwrites.
                    foreach (var ean in Eans.List)
                    {
                        var ean13 = ean.Value;
                        string ean13Isbn10;
                        // An EAN that cannot be converted to an ISBN-10 skips the ISBN-10 rows but
                        // still takes part in the ISBN-13 comparison below.
                        if (IsbnEanUtils.Isbn13ToIsbn10(out ean13Isbn10, ean13))
                        {
                            foreach (var isbn10 in Isbn10s.List)
                            {
                                if (IsbnEanUtils.CompareWithoutSeparators(ean13Isbn10, isbn10.Value))
                                {
                                    // HashSet.Add returns true only for the first EAN mapping to
                                    // this ISBN-10 in the current pass. That EAN's type is applied
                                    // whatever the row held before.
                                    if (updatedIsbn10s.Add(ean13Isbn10))
                                        isbn10.Type = ean.Type;
                                    else
                                        switch (ean.Type)
                                        {
                                            // The continue skips the assignment at the bottom of
                                            // the loop, so a weaker type never overwrites a
                                            // stronger one.
                                            case "n": if (isbn10.Type == "u") continue; break;
                                            case "e": if (isbn10.Type == "u" || isbn10.Type == "n") continue; break;
                                            case "u": break;
                                        }

                                    // Reached after the first-seen assignment, which it simply
                                    // repeats, or when the precedence switch did not skip.
                                    isbn10.Type = ean.Type;
                                }
                            }
                        }

                        // ISBN-13 rows are compared with the EAN value itself and have no
                        // precedence rule. When several EANs equal one row, the last EAN in list
                        // order sets its type.
                        foreach (var isbn13 in Isbn13s.List)
                        {
                            if (IsbnEanUtils.CompareWithoutSeparators(ean13, isbn13.Value))
                            {
                                isbn13.Type = ean.Type;
                            }
                        }
                    }

                    // Runs after retyping, so the markers reflect the current EAN and marque
                    // lists.
                    ValidationCohérence();

                    break;
            }
        }

        #region Tarification

        /// <summary>
        /// Supplies the VAT rate used as the default for new prices. It returns 0 before a model is
        /// loaded or after a failed load.
        /// </summary>
        private decimal GetDefaultTva()
        {
            if (m_Model == null)
                return 0m;
            return m_Model.DefaultTva;
        }

        #endregion

        #region Load/Save

        /// <summary>
        /// Used by ReloadCommand. It always shows the exception dialog when loading fails.
        /// </summary>
        private void Reload()
        {
            Reload(true);
        }

        /// <summary>
        /// Handlers are detached before the child lists are refilled and reattached afterwards.
        /// Without this, the Reload calls would raise change notifications and set IsChanged on a
        /// record the user has not touched.
        /// </summary>
        private void Reload(bool showDialogOnException)
        {
            // The null checks matter because the constructor calls Reload after creating every
            // child view model. The checks are cheap for later reloads.
            if (m_Marques != null) { m_Marques.PropertyChanged -= Marques_PropertyChanged; }
            if (m_OriginesContenu != null) { m_OriginesContenu.PropertyChanged -= OriginesContenu_PropertyChanged; }
            if (m_Isbn10s != null) { m_Isbn10s.PropertyChanged -= Isbn10_PropertyChanged; }
            if (m_Isbn13s != null) { m_Isbn13s.PropertyChanged -= Isbn13_PropertyChanged; }
            if (m_Eans != null) { m_Eans.PropertyChanged -= Eans_PropertyChanged; }
            if (m_Series != null) { m_Series.PropertyChanged -= Series_PropertyChanged; }
            if (m_MentionsEditions != null) { m_MentionsEditions.PropertyChanged -= MentionsEditions_PropertyChanged; }
            if (m_Precedents != null) { m_Precedents.PropertyChanged -= Precedent_PropertyChanged; }
            if (m_Suivants != null) { m_Suivants.PropertyChanged -= Suivant_PropertyChanged; }
            if (m_VersParent != null) { m_VersParent.PropertyChanged -= VersParent_PropertyChanged; }
            if (m_VersEnfants != null) { m_VersEnfants.PropertyChanged -= VersEnfants_PropertyChanged; }

            try
            {
                // The service holder is disposed as soon as the model has been fetched. A failure
                // here goes straight to the catch before any child list has been touched.
                using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
                {
                    m_Model = serviceHolder.Proxy.GetInformationsCommerciales(m_IdEnregistrement);
                }

                // Each child is refilled from the new model in this order. A failure inside one of
                // them, for instance in the series service call, also lands in the catch below.
                m_Marques.Reload(m_Model.Marques);
                m_OriginesContenu.Reload(m_Model.ActeurJuridiqueOrigineContenu);
                m_Isbn10s.Reload(m_Model.ISBNs);
                m_Isbn13s.Reload(m_Model.ISBN13s);
                m_Eans.Reload(m_Model.EanData);
                // The series list also takes the record category, which its list error uses to
                // check series categories. It fetches the marque links of all series in one batch
                // call.
                m_Series.Reload(m_Model.Series, m_Model._CategorieEnregistrement);
                m_MentionsEditions.Reload(m_Model.MentionEdition);
                // The record id lets each link list exclude this record from its add dialog. The
                // lists keep a reference to the model's own link lists, so their edits land in
                // m_Model without any copy step in Save.
                m_Precedents.Reload(m_IdEnregistrement, m_Model.Precedents);
                m_Suivants.Reload(m_IdEnregistrement, m_Model.Suivants);
                // Parent and child links are read-only here, but they go through the same call so
                // their display rows match the loaded model.
                m_VersParent.Reload(m_IdEnregistrement, m_Model.VersParent);
                m_VersEnfants.Reload(m_IdEnregistrement, m_Model.VersEnfants);

                // Handlers are reattached only after every list has been refilled, so the
                // notifications raised by the refills above are not seen by them.
                m_Marques.PropertyChanged += Marques_PropertyChanged;
                m_OriginesContenu.PropertyChanged += OriginesContenu_PropertyChanged;
                m_Isbn10s.PropertyChanged += Isbn10_PropertyChanged;
                m_Isbn13s.PropertyChanged += Isbn13_PropertyChanged;
                m_Eans.PropertyChanged += Eans_PropertyChanged;
                m_Series.PropertyChanged += Series_PropertyChanged;
                m_MentionsEditions.PropertyChanged += MentionsEditions_PropertyChanged;
                m_Precedents.PropertyChanged += Precedent_PropertyChanged;
                m_Suivants.PropertyChanged += Suivant_PropertyChanged;
                m_VersParent.PropertyChanged += VersParent_PropertyChanged;
                m_VersEnfants.PropertyChanged += VersEnfants_PropertyChanged;

                // A "keep" box starts ticked only when a number exists. CanHaveNumeroLH_LDS is
                // false only when the stored value is exactly 0. Null, meaning no number, still
                // allows one. Save writes these three values back the same way.
                NumeroLH_AP = m_Model.NumeroLH_AP;
                // The keep setters set IsChanged when their value changes. That is harmless here
                // because IsChanged is cleared at the end of the load.
                KeepNumeroLH_AP = NumeroLH_AP != null;
                NumeroLH_LDS = m_Model.NumeroLH_LDS;
                KeepNumeroLH_LDS = NumeroLH_LDS != null;
                // Worked values: a stored 0 gives CanHave false and Keep true, and Save writes 0
                // back. A stored 12 gives both true, and Save writes 12 back. Null gives Keep
                // false and CanHave true, and Save writes null.
                CanHaveNumeroLH_LDS = NumeroLH_LDS != 0;

                // Gives the same list of open dialogue sheets to the four lists that show them.
                ReloadFichesDialogue(m_Model.FichesDialogueOuvertes);

                // Notifications are raised before validation and before IsChanged is cleared. The
                // property setters above set IsChanged = true, so clearing it must come last.
                OnAllPropertiesChanged();

                // Markers are computed from the freshly loaded lists, after the notifications.
                ValidationCohérence();

                IsChanged = false;
            }
            catch (Exception ex)
            {
                // After a failed load, m_Model is null. Error then returns "null", which keeps
                // SaveCommand disabled, and Save returns at once.
                m_Model = null;
                // showDialogOnException is false only when the constructor was called with false.
                // Later reloads pass true.
                if (showDialogOnException)
                    ExceptionDialogViewModel.ShowDialog(ex);
            }

            // This runs even when loading failed, so pending series propositions are still
            // submitted. It does nothing when there are none.
            m_Series.CheckPropositions();
        }

        /// <summary>
        /// Each OpenFichesDialogueViewModel was built with its own control type. All four receive
        /// the same list object.
        /// </summary>
        private void ReloadFichesDialogue(IList<EnregistrementFD> fichesDialogueOuvertes)
        {
            m_Marques.OpenFichesDialogue.Reload(fichesDialogueOuvertes);
            m_Eans.OpenFichesDialogue.Reload(fichesDialogueOuvertes);
            m_Series.OpenFichesDialogue.Reload(fichesDialogueOuvertes);
            m_MentionsEditions.OpenFichesDialogue.Reload(fichesDialogueOuvertes);
        }

        /// <summary>
        /// Sets the yellow consistency markers. Only the first marque is checked: it is marked when
        /// no EAN falls inside its ISBN segments. Each EAN is marked when no marque's segment
        /// contains it, and each series is marked when it has an error. With an empty EAN list, the
        /// first marque is always marked.
        /// </summary>
        private void ValidationCohérence()
        {
            // Take(1) limits the loop to the first marque in list order. The other marques keep
            // whatever marker they had.
            foreach (var marque in Marques.List.Take(1))
            {
                marque.HasYellowMarker =
                    !Eans.List.Any(ean => marque.IsEanInsideSegment(ean.Value));
            }

            // A series marker follows its Error, which reports when none of the series' marques is
            // among the record's marques.
            foreach (var serie in Series.List)
            {
                serie.HasYellowMarker = !string.IsNullOrEmpty(serie.Error);
            }

            // With an empty marque list, Any returns false, so every EAN is marked.
            foreach (var ean in Eans.List)
            {
                ean.HasYellowMarker =
                    !Marques.List.Any(marque => marque.IsEanInsideSegment(ean.Value));
            }
        }

        /// <summary>
        /// Copies every child list back into the model, replacing its contents, then sends the
        /// whole model in one call. Each EAN's UpdateModel must run before its Content is added, so
        /// that nested markets, distributions and prices are flushed.
        /// </summary>
        private void Save()
        {
            if (m_Model == null)
                return;

            #region Marques

            // Each list is cleared and refilled in display order, so rows removed in the view
            // disappear from the model, and the model keeps the view's order.
            m_Model.Marques.Clear();
            foreach (var marque in m_Marques.List)
            {
                m_Model.Marques.Add(marque.Content);
            }

            #endregion

            #region OrigineContenu

            // At most one content-origin entry is kept. Only the first element is saved, and the
            // property is null when the list is empty.
            m_Model.ActeurJuridiqueOrigineContenu = null;
            if (m_OriginesContenu.List.Count != 0)
            {
                m_Model.ActeurJuridiqueOrigineContenu = m_OriginesContenu.List[0].Content;
            }

            #endregion

            #region ISBN10

            // Same clear-and-refill as for marques. Each ISBN row's Content carries its value,
            // type and in-print flag.
            m_Model.ISBNs.Clear();
            foreach (var isbn10 in m_Isbn10s.List)
            {
                m_Model.ISBNs.Add(isbn10.Content);
            }

            #endregion

            #region ISBN13

            m_Model.ISBN13s.Clear();
            foreach (var isbn13 in m_Isbn13s.List)
            {
                m_Model.ISBN13s.Add(isbn13.Content);
            }

            #endregion

            #region EAN

            // Each EAN flushes its market tree into its own Content first, along the chain market,
            // distribution, price, HT line, so that Content carries the nested data when it is
            // added here.
            m_Model.EanData.Clear();
            foreach (var ean in m_Eans.List)
            {
                ean.UpdateModel();
                m_Model.EanData.Add(ean.Content);
            }

            #endregion

            #region Série

            // Series are saved from each row's Model, which the edit dialog replaces as a whole.
            m_Model.Series.Clear();
            foreach (var serieVM in m_Series.List)
            {
                m_Model.Series.Add(serieVM.Model);
            }

            #endregion

            #region Mention d'édition

            // Edition mentions are stored as plain strings, in list order.
            m_Model.MentionEdition.Clear();
            foreach (var mention in m_MentionsEditions.List)
            {
                m_Model.MentionEdition.Add(mention.Text);
            }

            #endregion

            // The AP number is sent only when "keep" is ticked; otherwise it is sent as null.
            m_Model.NumeroLH_AP = KeepNumeroLH_AP ? NumeroLH_AP : null;
            // LDS rules: when "can have" is unticked, 0 is stored. When "can have" is ticked, the
            // number is kept only if "keep" is ticked and the number is not 0; otherwise null is
            // stored. Examples: can=false gives 0; can=true, keep=true, 12 gives 12; can=true,
            // keep=false gives null.
            m_Model.NumeroLH_LDS = !CanHaveNumeroLH_LDS ? 0 : KeepNumeroLH_LDS && NumeroLH_LDS != 0 ? NumeroLH_LDS : null;

            try
            {
                // The trace takes its switch and path from the TraceLog and TraceLogPath settings,
                // using an empty string when a setting is absent. It also receives this instance,
                // the method name and a fixed operation label.
                WelnoliaUtility.TraceIt trace = new WelnoliaUtility.TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodInfo.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", "Enregistrement/EnregistrementCommercial/Enregistrer");
                // BeginTrace runs inside the try, and EndTrace is reached only when the update
                // succeeds.
                trace.BeginTrace();

                using (var serviceHolder = SynoVex.Welnolia.Refonte.ClientLayer.Services.ServiceFactory.CreateService<IEnregistrementDomainService>())
                {
                    // The whole model, including unchanged parts, is sent in a single update.
                    serviceHolder.Proxy.UpdateInformationsCommerciales(m_Model);
                }

                // Propositions are checked, FicheChanged is raised and IsChanged is cleared only
                // after the update succeeds. A failure leaves the edits pending so the user can
                // retry.
                m_Series.CheckPropositions();
                // Raised with null event arguments. Listeners only learn that this record changed.
                FicheChanged(this, null);
                trace.EndTrace();
                // Cleared last, so SaveCommand's condition turns false only after every step above
                // has succeeded.
                IsChanged = false;
            }
            catch (OptimisticLockViolationException ex)
            {
                // An optimistic lock violation is shown through UIVisualizerService. The edits and
                // IsChanged stay as they were, so the user can reload or retry.
                UIVisualizerService.ShowExceptionError(ex, true);
            }
            catch (Exception ex)
            {
                // Any other failure is shown in the generic exception dialog, again leaving
                // IsChanged set.
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        #endregion

        #region ICommand members

        public ICommand SaveCommand
        {
            get
            {
                if (m_SaveCommand == null)
                {
                    // Created on first read and reused afterwards. CanExecute requires unsaved
                    // edits and an empty Error. With no model, Error is the non-empty "null", so
                    // the command stays disabled.
                    m_SaveCommand = new DelegateCommand(
                        Save,
                        () => IsChanged && String.IsNullOrEmpty(Error));
                }
                return m_SaveCommand;
            }
        }

        public ICommand ReloadCommand
        {
            get
            {
                // The lambda calls the parameterless overload, so a manual reload always reports
                // failures. No CanExecute is given, so reload is always available, and it replaces
                // any unsaved edits with the stored data.
                if (m_ReloadCommand == null)
                    m_ReloadCommand = new DelegateCommand(() => Reload());
                return m_ReloadCommand;
            }
        }

        #endregion

        #region Properties

        #region Accessibilité

        /// <summary>
        /// Computed on every read from four other values. The setters of EmpecherAccessibilite,
        /// EditeurHorsPerimetre and DateEmbargo raise "Accessible", and the EAN lambda in the
        /// constructor re-raises it for ParutionAnnulee. Example with nothing else blocking: an
        /// embargo until yesterday gives true, an embargo until tomorrow gives false.
        /// </summary>
        public bool Accessible
        {
            get
            {
                // A record is inaccessible when it is blocked, out of scope, cancelled, or under
                // an embargo that runs through today. The embargo date itself still counts as
                // embargoed. A null embargo date compares false, so it does not block access.
                if (EmpecherAccessibilite || EditeurHorsPerimetre || ParutionAnnulee || DateEmbargo >= DateTime.Now.Date)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Changing this flag also raises Accessible, because Accessible's getter reads it.
        /// </summary>
        public bool EditeurHorsPerimetre
        {
            get
            {
                if (m_Model != null)
                    return m_Model.EditeurHorsPerimetre;
                return false;
            }
            set
            {
                // The setters below assume a loaded model. They dereference m_Model without a null
                // check.
                if (value != m_Model.EditeurHorsPerimetre)
                {
                    m_Model.EditeurHorsPerimetre = value;
                    OnPropertyChanged("EditeurHorsPerimetre");
                    OnPropertyChanged("Accessible");
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Nullable date. The setter's lifted comparison treats null and a date as different, so
        /// clearing the embargo marks the record changed and raises Accessible.
        /// </summary>
        public DateTime? DateEmbargo
        {
            get
            {
                if (m_Model == null)
                    return null;
                return m_Model.DateEmbargo;
            }
            set
            {
                if (value != m_Model.DateEmbargo)
                {
                    m_Model.DateEmbargo = value;
                    OnPropertyChanged("DateEmbargo");
                    OnPropertyChanged("Accessible");
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Unlike the embargo date, this date does not feed Accessible, so its setter raises only
        /// its own name. Whether the field can be edited is decided by
        /// DateLeveeEmbargoDiffusionEditable.
        /// </summary>
        public DateTime? DateLeveeEmbargoDiffusion
        {
            get
            {
                if (m_Model == null)
                    return null;
                return m_Model.DateLeveeEmbargoDiffusion;
            }
            set
            {
                if (value != m_Model.DateLeveeEmbargoDiffusion)
                {
                    m_Model.DateLeveeEmbargoDiffusion = value;
                    OnPropertyChanged("DateLeveeEmbargoDiffusion");
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Checked on every read against the current principal's roles, using the role name
        /// "Enregistrement.DateLeveeEmbDiff".
        /// </summary>
        public bool DateLeveeEmbargoDiffusionEditable
        {
            get
            {
                return CustomPrincipal.ClientIsInRole("Enregistrement.DateLeveeEmbDiff");
            }
        }

        public bool ParutionAnnulee
        {
            get
            {
                if (m_Model == null)
                    return false;
                // Derived from the model on each read. The EAN PropertyChanged handler in the
                // constructor re-raises this property and Accessible.
                return m_Model.CalculateParutionAnnulée();
            }
        }

        public bool EmpecherAccessibilite
        {
            get
            {
                // Box content is always blocked, whatever the model says. The setter ignores
                // writes in that case.
                return
                    m_ContenuCoffret ||
                    (m_Model != null && m_Model.EmpecherAccessibilite);
            }
            // The m_ContenuCoffret check comes first, so for box content a write from a binding
            // never reaches m_Model.
            set
            {
                if (m_ContenuCoffret)
                    return;

                if (value != m_Model.EmpecherAccessibilite)
                {
                    m_Model.EmpecherAccessibilite = value;
                    OnPropertyChanged("EmpecherAccessibilite");
                    OnPropertyChanged("Accessible");
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Read-only mirror of the constructor argument.
        /// </summary>
        public bool ContenuCoffret
        {
            get
            {
                return m_ContenuCoffret;
            }
        }

        /// <summary>
        /// Inverse of ContenuCoffret. It matches the setter above, which ignores writes for box
        /// content.
        /// </summary>
        public bool CanEmpecherAccessibilite
        {
            get
            {
                return !m_ContenuCoffret;
            }
        }

        #endregion

        #region ISBN10s

        public Isbn10sViewModel Isbn10s
        {
            get
            {
                return m_Isbn10s;
            }
        }

        /// <summary>
        /// Any notification raised by the ISBN-10 list marks the record changed. The property name
        /// is not checked.
        /// </summary>
        void Isbn10_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }

        #endregion

        #region ISBN13s

        public Isbn13sViewModel Isbn13s
        {
            get
            {
                return m_Isbn13s;
            }
        }

        /// <summary>
        /// Same rule as for ISBN-10: any notification from the list counts as a change.
        /// </summary>
        void Isbn13_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }

        #endregion

        #region EANs

        public EansViewModel Eans
        {
            get
            {
                return m_Eans;
            }
        }

        #endregion

        #region Marques

        public MarquesViewModel Marques
        {
            get
            {
                return m_Marques;
            }
        }

        /// <summary>
        /// A marque change can change which segment an identifier falls in. So every ISBN and EAN
        /// row re-raises its label, the record is marked changed, and the markers are recomputed.
        /// </summary>
        private void Marques_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Isbn10s.NotifyMarqueChange();
            Isbn13s.NotifyMarqueChange();
            Eans.NotifyMarqueChange();
            IsChanged = true;
            ValidationCohérence();
        }

        #endregion

        #region Origines du contenu

        public OriginesContenuViewModel OriginesContenu
        {
            get
            {
                return m_OriginesContenu;
            }
        }

        /// <summary>
        /// Any notification from the content-origin list marks the record changed.
        /// </summary>
        void OriginesContenu_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }


        #endregion

        #region Liens enregistrement

        #region Precedents

        public LiensEnregistrementViewModel Precedents
        {
            get
            {
                return m_Precedents;
            }
        }

        /// <summary>
        /// Only the "IsChanged" notification counts. Reload resets the link list's flag through its
        /// field, so reloading raises nothing here.
        /// </summary>
        private void Precedent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChanged")
                IsChanged = true;
        }

        #endregion

        #region Suivants

        public LiensEnregistrementViewModel Suivants
        {
            get
            {
                return m_Suivants;
            }
        }

        /// <summary>
        /// Same filter as for previous links.
        /// </summary>
        private void Suivant_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChanged")
                IsChanged = true;
        }

        #endregion

        #region VersParent

        public LiensEnregistrementViewModel VersParent
        {
            get
            {
                return m_VersParent;
            }
        }

        private void VersParent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChanged")
                IsChanged = true;
        }

        #endregion

        #region VersEnfants

        public LiensEnregistrementViewModel VersEnfants
        {
            get
            {
                return m_VersEnfants;
            }
        }

        private void VersEnfants_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChanged")
                IsChanged = true;
        }

        #endregion

        #endregion

        #region Numéro LH - AP

        /// <summary>
        /// Auto-property with a private setter, assigned only in Reload. It raises no notification
        /// itself, so its bindings rely on Reload's OnAllPropertiesChanged.
        /// </summary>
        public int? NumeroLH_AP { get; private set; }

        /// <summary>
        /// Reads m_Model directly, so this must not be bound before a successful load.
        /// </summary>
        public bool IsNumeroLH_APExported
        {
            get
            {
                return m_Model.IsNumeroLH_APExported;
            }
        }

        /// <summary>
        /// Only the keep flag is edited on this screen; NumeroLH_AP itself has a private setter.
        /// Save sends the number or null according to this flag.
        /// </summary>
        public bool KeepNumeroLH_AP
        {
            get
            {
                return m_KeepNumeroLH_AP;
            }
            set
            {
                if (value != m_KeepNumeroLH_AP)
                {
                    m_KeepNumeroLH_AP = value;
                    OnPropertyChanged("KeepNumeroLH_AP");
                    IsChanged = true;
                }
            }
        }

        #endregion

        #region Numéro LH - LDS

        /// <summary>
        /// Same pattern as NumeroLH_AP. It feeds the KeepNumeroLH_LDS validation and the initial
        /// value of CanHaveNumeroLH_LDS.
        /// </summary>
        public int? NumeroLH_LDS { get; private set; }

        /// <summary>
        /// Reads m_Model directly, like IsNumeroLH_APExported, so it needs a loaded model.
        /// </summary>
        public bool IsNumeroLH_LDSExported
        {
            get
            {
                return m_Model.IsNumeroLH_LDSExported;
            }
        }

        public bool KeepNumeroLH_LDS
        {
            get
            {
                return m_KeepNumeroLH_LDS;
            }
            set
            {
                if (value != m_KeepNumeroLH_LDS)
                {
                    m_KeepNumeroLH_LDS = value;
                    // Both properties are raised together because the LDS validation rule reads
                    // both of them.
                    OnPropertiesChanged("KeepNumeroLH_LDS", "CanHaveNumeroLH_LDS");
                    IsChanged = true;
                }
            }
        }

        /// <summary>
        /// Also raises KeepNumeroLH_LDS, whose validation reads this flag. Example: with a stored
        /// 12 and keep ticked, unticking this flag makes KeepNumeroLH_LDS report its error until
        /// keep is unticked as well.
        /// </summary>
        public bool CanHaveNumeroLH_LDS
        {
            get
            {
                return m_CanHaveNumeroLH_LDS;
            }
            set
            {
                if (value != m_CanHaveNumeroLH_LDS)
                {
                    m_CanHaveNumeroLH_LDS = value;
                    OnPropertiesChanged("CanHaveNumeroLH_LDS", "KeepNumeroLH_LDS");
                    IsChanged = true;
                }
            }
        }

        #endregion

        #region Séries

        public SeriesViewModel Series
        {
            get
            {
                return m_Series;
            }
        }

        /// <summary>
        /// Any notification from the series list marks the record changed and recomputes the
        /// markers, since series markers follow series errors.
        /// </summary>
        private void Series_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
            ValidationCohérence();
        }

        #endregion

        #region Mention d'édition

        public MentionsEditionsViewModel MentionsEditions
        {
            get
            {
                return m_MentionsEditions;
            }
        }

        /// <summary>
        /// Any notification from the edition mentions marks the record changed.
        /// </summary>
        private void MentionsEditions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
        }

        #endregion

        #endregion

        #region IDataErrorInfo members

        /// <summary>
        /// Gathers the column errors of the whole record. itemToSkip excludes one EAN from the EAN
        /// errors, so the EAN being validated does not block itself. The finally block resets the
        /// skip even if an error getter throws.
        /// </summary>
        internal string GetConcatenatedColumnErrors(EanViewModel itemToSkip = null)
        {
            try
            {
                Eans.ItemToSkipForError = itemToSkip;
                // Every name in this list has a case in the indexer below, whose default throws.
                // Accessible and EmpecherAccessibilite also have cases there but are not collected
                // here.
                return this.ConcatenatedColumnErrors("Marques", "Isbn10s", "Isbn13s", "Eans", "Series", "EditeurHorsPerimetre",
                    "DateLeveeEmbargoDiffusion", "DateEmbargo", "KeepNumeroLH_LDS", "CanHaveNumeroLH_LDS");
            }
            finally
            {
                Eans.ItemToSkipForError = null;
            }
        }

        #region Error
        /// <summary>
        /// Per-column errors come first. When the record has no ISBN-10, no ISBN-13 and no EAN, the
        /// message that at least one identifier is required is appended on its own line.
        /// </summary>
        public override string Error
        {
            get
            {
                if (m_Model == null)
                    return "null";

                // Collects the column errors with no EAN skipped.
                var errors = GetConcatenatedColumnErrors();
                // Any single identifier is enough. Example: an empty record with no other errors
                // returns only the requirement message; with a column error present, the message
                // follows it on a new line.
                if (Isbn10s.List.Count > 0 || Isbn13s.List.Count > 0 || Eans.List.Count > 0)
                    return errors;

                var result = new StringBuilder(errors);

                if (result.Length > 0)
                    result.AppendLine();
                result.Append("Au moins un ISBN10/ISBN13/EAN13 doit être renseigné");
                return result.ToString();
            }
        }
        #endregion

        #region this[columnName]
        public override string this[string columnName]
        {
            get
            {
                // Same "null" guard as Error, so every bound column shows an error until a model
                // is loaded.
                if (m_Model == null)
                    return "null";

                switch (columnName)
                {
                    case "Marques":
                        // Marques are required only once an identifier exists. An empty record
                        // with no marques is not reported here.
                        if (Marques.List.Count == 0)
                        {
                            if (Isbn10s.List.Count > 0 || Isbn13s.List.Count > 0 || Eans.List.Count > 0)
                                return "Les marques manquent";
                        }
                        return null;
                    // List errors come from each child list's Error. For the ISBN and EAN lists
                    // that is their "List" column, which joins the row errors with their labels.
                    case "Isbn10s": return Isbn10s.Error;
                    case "Isbn13s": return Isbn13s.Error;
                    case "Eans": return Eans.Error;
                    case "Series": return Series.Error;
                    // These columns have no rule of their own but still need a case, because the
                    // default throws.
                    case "Accessible": return null;
                    case "EditeurHorsPerimetre": return null;
                    case "DateEmbargo": return null;
                    case "DateLeveeEmbargoDiffusion": return null;
                    case "EmpecherAccessibilite": return null;
                    case "CanHaveNumeroLH_LDS": return null;
                    // Worked cases: NumeroLH_LDS 12 with keep ticked and can-have unticked gives
                    // the error. The same with can-have ticked gives none. NumeroLH_LDS 0 or null
                    // never gives an error.
                    case "KeepNumeroLH_LDS":
                        // The LDS error appears only when a non-zero number exists, "keep" is
                        // ticked and "can have" is unticked.
                        if (NumeroLH_LDS == null || NumeroLH_LDS == 0)
                            return null;
                        else if (!KeepNumeroLH_LDS || CanHaveNumeroLH_LDS)
                            return null;
                        else
                            return "Si la CAC 'Peut apparaître comme Numéro LH - LDS' est décochée, la CAC 'Garder' doit être décochée aussi";
                    default:
                        // Every column name bound in the view must have a case here; any other
                        // name throws.
                        throw new NotImplementedException();
                }
            }
        }

        #endregion

        #endregion

        #region Helper classes

        #region ToggledRankedListViewModel

        /// <summary>
        /// Ranked list with a visibility toggle, used for the nested market, distribution and price
        /// sections.
        /// </summary>
        public class ToggledRankedListViewModel<T> : RankedListViewModel<T> where T : RankedListItemViewModel
        {
            /// <summary>
            /// Backs IsVisible. It is false until a constructor sets IsVisible, and the four nested
            /// lists (HT lines, prices, distributions, markets) all set it true in their
            /// constructors.
            /// </summary>
            private bool m_IsDetailVisible;

            /// <summary>
            /// Raises only "IsVisible", and only when the value changes.
            /// </summary>
            public bool IsVisible
            {
                get
                {
                    return m_IsDetailVisible;
                }
                set
                {
                    if (value != m_IsDetailVisible)
                    {
                        m_IsDetailVisible = value;
                        OnPropertyChanged("IsVisible");
                    }
                }
            }
        }

        #endregion

        #region INTERFACES

        /// <summary>
        /// Gives a row access to the background process held by its list. The ISBN and EAN lists
        /// implement it, and each row reads it through its parent.
        /// </summary>
        public interface IBackgroundProcessor
        {
            BackgroundProcessViewModelBase BackgroundProcess { get; }
        }

        /// <summary>
        /// Implemented by the two ISBN lists. The EAN list does not implement it, so EAN rows are
        /// never normalized.
        /// </summary>
        public interface IIsbnNormalizer
        {
            string Normalize(string value);
        }

        /// <summary>
        /// Implemented by the three lists. The row's Value setter calls it after every user edit of
        /// the value.
        /// </summary>
        public interface IIsbnEanTypeAdjuster
        {
            void AdjustType(IIsbnEanViewModel value);
        }

        /// <summary>
        /// Lets the lists and their lookup callbacks work on ISBN and EAN rows alike, without
        /// knowing the concrete row type.
        /// </summary>
        public interface IIsbnEanViewModel
        {
            string Value { get; set; }
            string Type { get; set; }
            string Libelle { get; }
            string Error { get; }
            /// <summary>
            /// Called by the list when the marque list changes; a row only re-raises its label in
            /// response.
            /// </summary>
            void NotifyMarqueChange();
            void SetValue(string value);
        }

        #endregion INTERFACES

        #region IsbnEanViewModel<T, M> (abstract base class)

        /// <summary>
        /// Shared behaviour for ISBN and EAN rows: a value and a type from the shared table, with
        /// edit rollback. The parent list supplies type adjustment and the background process.
        /// </summary>
        public abstract class IsbnEanViewModel<T, M> : RankedListItemViewModel<T, M>, IEditableObject, IIsbnEanViewModel
            where T : RankedListViewModel, IIsbnEanTypeAdjuster, IBackgroundProcessor
            where M : InformationsCommerciales.IsbnEanBase
        {
            /// <summary>
            /// ParentViewModel and Content, used throughout the members below, come from the ranked
            /// item base built here.
            /// </summary>
            protected IsbnEanViewModel(T parentViewModel, M model)
                : base(parentViewModel, model)
            {
            }

            /// <summary>
            /// Each concrete row builds its own error summary, which the list error and the label
            /// column read.
            /// </summary>
            public abstract string Error { get; }

            /// <summary>
            /// Example: value X of type "u" shows as X followed by the label of "u" in parentheses,
            /// with the label taken from the shared type table.
            /// </summary>
            public virtual string Libelle
            {
                get
                {
                    // Type "n" shows the bare value. Other types append their label in
                    // parentheses.
                    if (Type == "n")
                        return Value;

                    return string.Format("{0} ({1})", Value,
                        InstanceData.Instance.Enregistrement.TypeIsbnEanData.GetLibelle(Type));
                }
            }

            /// <summary>
            /// Reads straight from Content. The setter compares with Content.Value, so assigning
            /// the same string does nothing, not even a lookup.
            /// </summary>
            public string Value
            {
                get
                {
                    return Content.Value;
                }
                // A user edit stores the value and then asks the parent to look up its type, which
                // may also normalize it. SetValue skips that lookup and is what the lookup
                // callback itself uses, so it does not loop.
                set
                {
                    if (value != Content.Value)
                    {
                        SetValue(value);
                        ParentViewModel.AdjustType(this);
                    }
                }
            }

            /// <summary>
            /// Also used by the ISBN EndEdit to store a normalized value. It raises Value and
            /// Libelle only when the string differs.
            /// </summary>
            public void SetValue(string value)
            {
                if (value != Content.Value)
                {
                    Content.Value = value;
                    OnPropertyChanged("Value");
                    OnPropertyChanged("Libelle");
                }
            }

            /// <summary>
            /// A null stored type reads as "", so comparisons such as Type == "e" and the IsMain
            /// test never meet null.
            /// </summary>
            public string Type
            {
                get
                {
                    return Content.Type ?? string.Empty;
                }
                set
                {
                    if (value != Content.Type)
                    {
                        Content.Type = value;
                        OnPropertyChanged("Type");
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("IsMain");
                        // Value is re-raised so that the bindings re-evaluate its validation,
                        // which depends on Type.
                        OnPropertyChanged("Value");
                    }
                }
            }

            /// <summary>
            /// Types "n" and "u" count as main identifiers.
            /// </summary>
            public bool IsMain { get { return Type == "n" || Type == "u"; } }

            /// <summary>
            /// The selectable types come from the shared table, the same one used to validate Type
            /// and to build the label.
            /// </summary>
            public IList<IdLibelle<string>> TypeList
            {
                get
                {
                    return InstanceData.Instance.Enregistrement.TypeIsbnEanData.List;
                }
            }

            #region IEditableObject

            /// <summary>
            /// Captures value and type when a dialog opens. The EAN dialog wrapper forwards to this
            /// method too, so an EAN's market data is not part of the backup.
            /// </summary>
            public virtual void BeginEdit()
            {
                m_BackupValue = Value;
                m_BackupType = Type;
            }

            /// <summary>
            /// Restores the value first, then the type.
            /// </summary>
            public virtual void CancelEdit()
            {
                // Restoring goes through the Value setter, so cancelling can start another type
                // lookup.
                Value = m_BackupValue;
                Type = m_BackupType;
            }

            /// <summary>
            /// Nothing to commit in the base class; ISBN rows override it to normalize their value.
            /// </summary>
            public virtual void EndEdit()
            {
            }
            #endregion

            #region Private members

            /// <summary>
            /// Hold the values captured by BeginEdit; both start as null.
            /// </summary>
            private string m_BackupValue;
            private string m_BackupType;

            /// <summary>
            /// Only the label is re-raised. Rows keep their values and types when the marques
            /// change.
            /// </summary>
            public void NotifyMarqueChange()
            {
                OnPropertyChanged("Libelle");
            }

            #endregion

            /// <summary>
            /// Every row of a list reads the same process object, so while its IsRunning is true,
            /// every row of that list reports the in-progress error.
            /// </summary>
            public BackgroundProcessViewModelBase BackgroundProcess { get { return ParentViewModel.BackgroundProcess; } }
        }

        #endregion

        #region IsbnViewModel<T, M> (abstract base class)

        /// <summary>
        /// Adds the in-print flag, its backup, and commit-time normalization to the ISBN-10 and
        /// ISBN-13 rows. The parent list must also be an IIsbnNormalizer.
        /// </summary>
        public abstract class IsbnViewModel<T, M> : IsbnEanViewModel<T, M>, IDataErrorInfo
            where T : RankedListViewModel, IIsbnEanTypeAdjuster, IBackgroundProcessor, IIsbnNormalizer
            where M : InformationsCommerciales.Isbn
        {
            protected IsbnViewModel(T parentViewModel, M model)
                : base(parentViewModel, model)
            {
            }

            /// <summary>
            /// Each ISBN kind supplies its own column rules.
            /// </summary>
            public abstract string this[string columnName] { get; }

            public override string Libelle
            {
                get
                {
                    // No separator is added before "(In print)".
                    if (InPrint) return base.Libelle + "(In print)";

                    return base.Libelle;
                }
            }

            /// <summary>
            /// Toggling it re-raises Libelle, which appends the in-print marker.
            /// </summary>
            public bool InPrint
            {
                get
                {
                    return Content.InPrint;
                }
                set
                {
                    if (value != Content.InPrint)
                    {
                        Content.InPrint = value;
                        OnPropertyChanged("InPrint");
                        OnPropertyChanged("Libelle");
                    }
                }
            }

            #region ToolTips

            public override string Error
            {
                get
                {
                    var result = new StringBuilder();

                    // While a type lookup is still running, the row reports an error, which keeps
                    // it from being accepted too early.
                    if (BackgroundProcess.IsRunning)
                        result.AppendNextLineIf("Opération en cours");

                    // No case handles "DateLeveeEmbargoDiffusion" in the shown indexers, so this
                    // line adds an empty string.
                    result.AppendNextLineIf(this["DateLeveeEmbargoDiffusion"]);
                    result.AppendNextLineIf(this["Value"]);
                    result.AppendNextLineIf(this["Type"]);
                    result.AppendNextLineIf(this["InPrint"]);
                    return result.ToString();
                }
            }

            #endregion

            #region IEditableObject

            /// <summary>
            /// Extends the base backup with InPrint.
            /// </summary>
            public override void BeginEdit()
            {
                base.BeginEdit();
                m_BackupInPrint = InPrint;
            }

            /// <summary>
            /// Restores value and type through the base class, then InPrint.
            /// </summary>
            public override void CancelEdit()
            {
                base.CancelEdit();
                InPrint = m_BackupInPrint;
            }

            /// <summary>
            /// SetValue stores the normalized form without starting another type lookup. When no
            /// marque matches, the value stays as typed.
            /// </summary>
            public override void EndEdit()
            {
                base.EndEdit();
                // On commit, the value is normalized against the marques' ISBN segments.
                SetValue(ParentViewModel.Normalize(Value));
            }

            #endregion

            #region Private members

            private bool m_BackupInPrint;

            #endregion
        }

        #endregion

        #region IsbnEansViewModel<T> (abstract base class)

        /// <summary>
        /// Base of the ISBN-10, ISBN-13 and EAN lists. It holds the shared marque list and one
        /// background process for type lookups, keeps add and edit always enabled, and builds a
        /// list error from the row errors.
        /// </summary>
        public abstract class IsbnEansViewModel<T> : RankedListViewModel<T>, IDataErrorInfo, IBackgroundProcessor
            where T : RankedListItemViewModel, IIsbnEanViewModel
        {
            private readonly BackgroundMultiProcessViewModel m_BackgroundProcess;

            protected IsbnEansViewModel(MarquesViewModel marquesViewModel)
            {
                // One process object per list, shared by all of its rows.
                m_BackgroundProcess = new BackgroundMultiProcessViewModel();
                this.Marques = marquesViewModel;
            }

            /// <summary>
            /// The same MarquesViewModel the root holds. The ISBN lists normalize against it, and
            /// the EAN list adds marques to it during validation.
            /// </summary>
            protected readonly MarquesViewModel Marques;

            #region Commands

            /// <summary>
            /// Every row can always be edited and rows can always be added. The checks happen
            /// inside the add and edit dialogs.
            /// </summary>
            protected override bool CanEdit(T item)
            {
                return true;
            }

            public override bool CanAdd
            {
                get { return true; }
            }

            #endregion Commands

            #region Backgroung process

            public BackgroundProcessViewModelBase BackgroundProcess { get { return m_BackgroundProcess; } }

            #endregion Backgroung process

            #region Error handling

            #region IDataErrorInfo

            /// <summary>
            /// Forwards the marque change to every row so each one re-raises its label.
            /// </summary>
            public void NotifyMarqueChange()
            {
                foreach (var isbn in this.List)
                    isbn.NotifyMarqueChange();
            }

            /// <summary>
            /// Set only during GetConcatenatedColumnErrors, so one row can be left out of the list
            /// error.
            /// </summary>
            public T ItemToSkipForError { get; set; }

            public string Error { get { return this["List"]; } }

            /// <summary>
            /// Only the "List" column has a rule. Example: rows A with error E1, B with no error,
            /// and C with error E2 give "A: E1" and "C: E2" on two lines, each prefixed with the
            /// row's label.
            /// </summary>
            public string this[string columnName]
            {
                get
                {
                    if (columnName == "List")
                    {
                        var result = new StringBuilder();
                        foreach (var item in this.List)
                        {
                            // Reference comparison. When ItemToSkipForError is null, no row is
                            // skipped.
                            if (item == ItemToSkipForError)
                                continue;

                            string itemError = item.Error;
                            if (!string.IsNullOrEmpty(itemError))
                            {
                                if (result.Length > 0)
                                    result.AppendLine();
                                result.AppendFormat("{0}: {1}", item.Libelle, itemError);
                            }
                        }
                        return result.ToString();
                    }
                    // Any other column has no error.
                    return String.Empty;
                }
            }

            #endregion IDataErrorInfo

            #endregion Error handling
        }

        #endregion

        #region Isbn10ViewModel

        /// <summary>
        /// ISBN-10 row. The parent list supplies type lookup, normalization and duplicate checks.
        /// </summary>
        public class Isbn10ViewModel : IsbnViewModel<Isbn10sViewModel, InformationsCommerciales.Isbn>
        {
            public Isbn10ViewModel(Isbn10sViewModel parentViewModel, InformationsCommerciales.Isbn model)
                : base(parentViewModel, model)
            { }

            #region Error handling

            #region IDataErrorInfo members

            public override string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "Value":
                            // Type "e" rows skip both the format check and the duplicate check.
                            if (this.Type != "e")
                            {
                                // The third argument differs from ValidateCheckDigit, which passes
                                // false. Row validation and the dialog's check-digit test can
                                // therefore disagree on the same value.
                                if (!IsbnEanUtils.IsValidIsbn10(Value, false, true))
                                    return "ISBN10 incorrect";
                                // The duplicate check is exact string equality, so the same number
                                // with different separators is not detected.
                                return ParentViewModel.ReportErrors(this);
                            }
                            return string.Empty;

                        // The type must be an id from the shared type table. A null type reads as
                        // "" here.
                        case "Type":
                            if (!InstanceData.Instance.Enregistrement.TypeIsbnEanData.ContainsId(Type))
                                return "Le type doit être spécifié";
                            return string.Empty;

                        // The label column shows the full row error.
                        case "Libelle":
                            return Error;

                        // Other columns, including InPrint, have no rule.
                        default:
                            return string.Empty;
                    }
                }
            }

            #endregion

            #endregion Error handling
        }

        #endregion

        #region Isbn10sViewModel

        /// <summary>
        /// Holds the ISBN-10 rows: add and edit dialogs with check-digit correction, duplicate
        /// detection, and background type lookup with normalization.
        /// </summary>
        public class Isbn10sViewModel : IsbnEansViewModel<Isbn10ViewModel>, IIsbnEanTypeAdjuster, IIsbnNormalizer
        {
            /// <summary>
            /// Sent with each type lookup so the service can answer for this record.
            /// </summary>
            private readonly int m_IdEnregistrement;

            public Isbn10sViewModel(MarquesViewModel marquesViewModel, int idEnregistrement)
                : base(marquesViewModel)
            {
                this.m_IdEnregistrement = idEnregistrement;
            }

            /// <summary>
            /// A null model leaves the list empty. Rows go straight into List rather than through
            /// Add.
            /// </summary>
            public void Reload(IEnumerable<InformationsCommerciales.Isbn> model)
            {
                List.Clear();
                if (model != null)
                {
                    foreach (InformationsCommerciales.Isbn item in model)
                    {
                        List.Add(new Isbn10ViewModel(this, item));
                    }
                }
            }

            /// <summary>
            /// Builds a row around a new Isbn model. Used by the add dialog and by the root's EAN
            /// handler.
            /// </summary>
            public Isbn10ViewModel Create(string value = null, string type = null, bool inPrint = false)
            {
                return new Isbn10ViewModel(this, new InformationsCommerciales.Isbn(value, type, inPrint));
            }

            /// <summary>
            /// Public entry for the root's EAN handler, which needs to append a row; it calls the
            /// base list's Add.
            /// </summary>
            public void Add(Isbn10ViewModel item)
            {
                base.Add(item);
            }

            /// <summary>
            /// On a wrong check digit, the last character is replaced with the computed digit and
            /// false is returned. The edit dialog then reopens with the corrected value for the
            /// user to confirm. A valid number is reformatted by the service.
            /// </summary>
            private bool ValidateCheckDigit(Isbn10ViewModel item)
            {
                // Type "e" skips both the check-digit test and the formatting.
                if (item.Type != "e")
                {
                    // Example: for a 10-character entry with a wrong check digit, the first nine
                    // characters are kept, the computed digit is appended, and the dialog loop
                    // reopens with that value.
                    if (!IsbnEanUtils.IsValidIsbn10(item.Value, false, false))
                    {
                        UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Error, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "Clé de contrôle incorrecte – La clé va être recalculée. Merci de vérifier votre saisie", "Clé de contrôle incorrecte");
                        // Assumes a non-empty value. An empty string would fail Substring.
                        item.Value = item.Value.Substring(0, item.Value.Length - 1) + IsbnEanUtils.GetIsbn10CheckDigit(item.Value);
                        return false;
                    }
                    else
                    {
                        // For a valid number, the service's formatted form replaces the value
                        // through the Value setter, which may also start a type lookup.
                        using (var serviceHolder = ServiceFactory.CreateService<IMarqueService>())
                            item.Value = serviceHolder.Proxy.FormatIsbn10(item.Value);
                    }
                }
                return true;
            }

            protected override void Add()
            {
                // Starts with no value and no type, so the dialog shows a blank row.
                var item = Create(null, null);
                // The dialog loops until the user cancels or the value passes. Cancelling drops
                // the new item.
                while (EditDialogViewModel.ExecuteDialog("ISBN10", item, "Ajout d'un ISBN", null, null, true).GetValueOrDefault())
                {
                    // A corrected check digit reopens the dialog; a valid number is formatted and
                    // the row is added.
                    if (!ValidateCheckDigit(item))
                        continue;

                    // Appended only after validation. A cancelled dialog leaves the list
                    // unchanged.
                    this.Add(item);
                    break;
                }
            }

            /// <summary>
            /// Same loop as Add, but the row is already in the list, so success only signals the
            /// change.
            /// </summary>
            protected override void Edit(Isbn10ViewModel item)
            {
                while (EditDialogViewModel.ExecuteDialog("ISBN10", item, "Edition d'un ISBN", null, null, true).GetValueOrDefault())
                {
                    if (!ValidateCheckDigit(item))
                        continue;
                    // Signals the change only once the value has passed the check.
                    SignalChanged();
                    break;
                }

            }

            #region Error handling

            #region IDataErrorInfo members

            /// <summary>
            /// Example: two rows holding the same string both report "Ce numéro existe déjà", since
            /// each finds the other. The row itself is skipped by reference.
            /// </summary>
            public string ReportErrors(Isbn10ViewModel item)
            {
                string value = item.Value;
                foreach (var i in List)
                {
                    if (i != item && i.Value == value)
                        return "Ce numéro existe déjà";
                }
                return String.Empty;
            }

            #endregion

            #endregion Error handling

            /// <summary>
            /// Any service failure yields null, so the type is left unchanged.
            /// </summary>
            private string GetIsbn10Type(string value)
            {
                // Runs through the list's background process, which calls it with the normalized
                // value.
                try
                {
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                        return serviceHolder.Proxy.GetIsbn10Type(m_IdEnregistrement, value);
                }
                catch { return null; }
            }

            /// <summary>
            /// Only a value with a valid check digit starts a lookup. The callback sets the type
            /// when the service returns one and always writes back the normalized value.
            /// </summary>
            public void AdjustType(IIsbnEanViewModel isbnean)
            {
                if (IsbnEanUtils.IsValidIsbn10(isbnean.Value, false, false))
                {
                    // The value is normalized before the lookup, so the service receives the same
                    // string that the callback will store.
                    var value = Normalize(isbnean.Value);
                    BackgroundProcess.Run(GetIsbn10Type, type =>
                        {
                            if (!string.IsNullOrEmpty(type))
                            {
                                isbnean.Type = type;
                            }
                            isbnean.SetValue(value);
                        }, value);
                }
            }

            public string Normalize(string value)
            {
                // Normalization is whatever the matching marque's segment check rewrites through
                // the ref argument. The value is unchanged when no marque matches.
                Marques.GetIsbn10Marque(ref value);
                return value;
            }
        }

        #endregion

        #region Isbn13ViewModel

        /// <summary>
        /// ISBN-13 row with the same rules as ISBN-10, using the ISBN-13 validator.
        /// </summary>
        public class Isbn13ViewModel : IsbnViewModel<Isbn13sViewModel, InformationsCommerciales.Isbn>
        {
            public Isbn13ViewModel(Isbn13sViewModel parentViewModel, InformationsCommerciales.Isbn model)
                : base(parentViewModel, model)
            { }

            #region Error handling

            #region IDataErrorInfo members

            public override string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "Value":
                            if (Type != "e")
                            {
                                // Same rule as for ISBN-10: row validation passes true as the
                                // third argument, while the dialog check passes false.
                                if (!IsbnEanUtils.IsValidIsbn13(Value, false, true))
                                    return "Numéro ISBN 13 Incorrect";
                                // Duplicates are found by exact string equality within the ISBN-13
                                // list.
                                return ParentViewModel.ReportErrors(this);
                            }
                            return string.Empty;

                        case "Type":
                            if (!InstanceData.Instance.Enregistrement.TypeIsbnEanData.ContainsId(Type))
                                return "Le type doit être spécifié";
                            return string.Empty;

                        case "Libelle":
                            return Error;

                        default:
                            return string.Empty;
                    }
                }
            }

            #endregion

            #endregion Error handling
        }

        #endregion

        #region Isbn13sViewModel

        /// <summary>
        /// Counterpart of the ISBN-10 list for ISBN-13: dialogs, check-digit correction,
        /// duplicates, type lookup and normalization.
        /// </summary>
        public class Isbn13sViewModel : IsbnEansViewModel<Isbn13ViewModel>, IIsbnEanTypeAdjuster, IIsbnNormalizer
        {
            private readonly int m_IdEnregistrement;

            public Isbn13sViewModel(MarquesViewModel marquesViewModel, int idEnregistrement)
                : base(marquesViewModel)
            {
                this.m_IdEnregistrement = idEnregistrement;
            }

            /// <summary>
            /// A null model leaves the list empty, as for ISBN-10.
            /// </summary>
            public void Reload(IEnumerable<InformationsCommerciales.Isbn> model)
            {
                List.Clear();
                if (model != null)
                {
                    foreach (InformationsCommerciales.Isbn item in model)
                    {
                        List.Add(new Isbn13ViewModel(this, item));
                    }
                }
            }

            /// <summary>
            /// The root's EAN handler calls this with inPrint true.
            /// </summary>
            public Isbn13ViewModel Create(string value = null, string type = null, bool inPrint = false)
            {
                return new Isbn13ViewModel(this, new InformationsCommerciales.Isbn(value, type, inPrint));
            }

            public void Add(Isbn13ViewModel item)
            {
                base.Add(item);
            }

            /// <summary>
            /// Same correction loop as ISBN-10, using the ISBN-13 check digit and the ISBN-13
            /// formatter.
            /// </summary>
            private bool ValidateCheckDigit(Isbn13ViewModel item)
            {
                if (item.Type != "e")
                {
                    if (!IsbnEanUtils.IsValidIsbn13(item.Value, false, false))
                    {
                        UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Error, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "Clé de contrôle incorrecte – La clé va être recalculée. Merci de vérifier votre saisie", "Clé de contrôle incorrecte");
                        // Example: for a 13-character entry, the first 12 characters are kept and
                        // the computed ISBN-13 check digit is appended.
                        item.Value = item.Value.Substring(0, item.Value.Length - 1) + IsbnEanUtils.GetIsbn13CheckDigit(item.Value);
                        return false;
                    }
                    else
                    {
                        // Formatting goes through the service, as for ISBN-10.
                        using (var serviceHolder = ServiceFactory.CreateService<IMarqueService>())
                            item.Value = serviceHolder.Proxy.FormatIsbn13(item.Value);
                    }
                }
                return true;
            }

            /// <summary>
            /// Same add loop as ISBN-10, with the ISBN-13 dialog.
            /// </summary>
            protected override void Add()
            {
                var item = Create(null, null);
                while (EditDialogViewModel.ExecuteDialog("ISBN13", item, "Ajout d'un ISBN 13", null, null, true).GetValueOrDefault())
                {
                    if (!ValidateCheckDigit(item))
                        continue;
                    this.Add(item);
                    break;
                }
            }

            /// <summary>
            /// Same edit loop as ISBN-10.
            /// </summary>
            protected override void Edit(Isbn13ViewModel item)
            {
                while (EditDialogViewModel.ExecuteDialog("ISBN13", item, "Edition d'un ISBN 13", null, null, true).GetValueOrDefault())
                {
                    if (!ValidateCheckDigit(item))
                        continue;
                    SignalChanged();
                    break;
                }
            }

            #region Error handling

            #region IDataErrorInfo members

            /// <summary>
            /// Same duplicate rule as ISBN-10.
            /// </summary>
            public string ReportErrors(Isbn13ViewModel item)
            {
                string value = item.Value;
                foreach (var i in List)
                {
                    if (i != item && i.Value == value)
                        return "Ce numéro existe déjà";
                }
                return String.Empty;
            }

            #endregion

            #endregion Error handling

            /// <summary>
            /// Any service failure yields null, which keeps the row's type.
            /// </summary>
            private string GetIsbn13Type(string value)
            {
                try
                {
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                        return serviceHolder.Proxy.GetIsbn13Type(m_IdEnregistrement, value);
                }
                catch { return null; }
            }

            /// <summary>
            /// Only values that pass the check-digit test start a lookup; the test uses the same
            /// arguments as the dialog check.
            /// </summary>
            public void AdjustType(IIsbnEanViewModel isbnean)
            {
                if (IsbnEanUtils.IsValidIsbn13(isbnean.Value, false, false))
                {
                    var value = Normalize(isbnean.Value);
                    BackgroundProcess.Run(GetIsbn13Type, type =>
                    {
                        if (!string.IsNullOrEmpty(type))
                        {
                            isbnean.Type = type;
                        }
                        isbnean.SetValue(value);
                    }, value);
                }
            }

            public string Normalize(string value)
            {
                // The marque list may rewrite the value through ref. An unmatched value comes back
                // unchanged.
                Marques.GetIsbn13Marque(ref value);
                return value;
            }
        }

        #endregion

        #region EanViewModel

        /// <summary>
        /// Wrapper handed to the EAN dialog. Its Error leaves out the market details, so the dialog
        /// can close while nested prices are still incomplete.
        /// </summary>
        public class EanEditViewModel : IDataErrorInfo, IEditableObject
        {
            /// <summary>
            /// Set by the list before the dialog opens. Every member below reads it, so it has to
            /// be set first.
            /// </summary>
            public EanViewModel EanViewModel { get; set; }

            #region IDataErrorInfo
            /// <summary>
            /// Lists the in-progress state, then the value error, then the type error.
            /// </summary>
            public string Error
            {
                get
                {
                    var result = new StringBuilder();

                    if (EanViewModel.BackgroundProcess.IsRunning)
                        result.AppendNextLineIf("Opération en cours");

                    result.AppendNextLineIf(this["Value"]);
                    result.AppendNextLineIf(this["Type"]);
                    return result.ToString();
                }
            }
            /// <summary>
            /// Column errors are those of the wrapped row.
            /// </summary>
            public string this[string columnName]
            {
                get
                {
                    return EanViewModel[columnName];
                }
            }
            #endregion IDataErrorInfo

            /// <summary>
            /// Edit calls are forwarded unchanged, so the dialog's rollback is the row's value and
            /// type rollback.
            /// </summary>
            public void BeginEdit()
            {
                EanViewModel.BeginEdit();
            }

            public void CancelEdit()
            {
                EanViewModel.CancelEdit();
            }

            public void EndEdit()
            {
                EanViewModel.EndEdit();
            }
        }


        /// <summary>
        /// EAN row: value and type from the base class, plus a market tree that holds distributions
        /// and prices.
        /// </summary>
        public class EanViewModel : IsbnEanViewModel<EansViewModel, InformationsCommerciales.LocalEanData>, IDataErrorInfo
        {
            /// <summary>
            /// Built in the constructor from the model's market data and flushed back by
            /// UpdateModel.
            /// </summary>
            private readonly MarchesViewModel m_Marches;

            public EanViewModel(EansViewModel parentViewModel, InformationsCommerciales.LocalEanData model)
                : base(parentViewModel, model)
            {
                // The market tree reads the default VAT through the parent's delegate, so it sees
                // the current model after each reload.
                m_Marches = new MarchesViewModel(parentViewModel.GetDefaultTva);
                // Enumerates model.MarcheData, which is why the list's Add gives a new EAN an
                // empty market list before building this row.
                m_Marches.Reload(model.MarcheData);
                // Only list changes are forwarded, as "Details", and EansViewModel turns that into
                // a list change.
                m_Marches.PropertyChanged += Marches_PropertyChanged;
            }

            /// <summary>
            /// Flushes each market into the model before the EAN is saved.
            /// </summary>
            public void UpdateModel()
            {
                // Clears the model's market list and rebuilds it from the rows, so markets deleted
                // in the view disappear from the model.
                Content.MarcheData.Clear();
                foreach (var marche in m_Marches.List)
                {
                    marche.UpdateModel();
                    Content.MarcheData.Add(marche.Content);
                }
            }

            private void Marches_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "List":
                        OnPropertyChanged("Details");
                        break;
                }
            }

            /// <summary>
            /// Exposed as Details so the dialog and the error rules can bind to the market tree.
            /// </summary>
            public MarchesViewModel Details
            {
                get
                {
                    return m_Marches;
                }
            }

            /// <summary>
            /// Set by the root's ValidationCohérence when no marque segment contains this EAN.
            /// </summary>
            private bool m_HasYellowMarker;
            public bool HasYellowMarker
            {
                get
                {
                    return m_HasYellowMarker;
                }
                set
                {
                    if (m_HasYellowMarker != value)
                    {
                        m_HasYellowMarker = value;
                    }
                }
            }

            #region Error handling

            #region IDataErrorInfo

            /// <summary>
            /// Unlike the dialog wrapper, the row error includes the market tree, so an invalid
            /// nested price makes the EAN list, and so the record, invalid.
            /// </summary>
            public override string Error
            {
                get
                {
                    var result = new StringBuilder();

                    if (BackgroundProcess.IsRunning)
                        result.AppendNextLineIf("Opération en cours");

                    result.AppendNextLineIf(this["Value"]);
                    result.AppendNextLineIf(this["Type"]);
                    result.AppendNextLineIf(this["Details"]);
                    return result.ToString();
                }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "Value":
                            if (Type != "e")
                            {
                                // EANs of type "e" skip format and duplicate checks, the same as
                                // ISBNs.
                                if (!IsbnEanUtils.IsValidEan(Value, true))
                                    return "EAN Incorrect";
                                // Duplicates are found by exact string equality within the EAN
                                // list.
                                return ParentViewModel.ReportErrors(this);
                            }
                            return string.Empty;

                        case "Type":
                            if (!InstanceData.Instance.Enregistrement.TypeIsbnEanData.ContainsId(Type))
                                return "Le type doit être spécifié";
                            return string.Empty;

                        // The label error leaves out market details, which are reported separately
                        // under "Details".
                        case "Libelle":
                            var result = new StringBuilder();
                            if (BackgroundProcess.IsRunning)
                                result.AppendNextLineIf("Opération en cours");

                            result.AppendNextLineIf(this["Value"]);
                            result.AppendNextLineIf(this["Type"]);
                            return result.ToString();

                        // Errors of the whole market tree: markets, distributions, prices and HT
                        // lines.
                        case "Details":
                            return Details.Error;

                        default:
                            return string.Empty;
                    }
                }
            }

            #endregion IDataErrorInfo

            #endregion Error handling
        }

        #endregion

        #region EansViewModel

        /// <summary>
        /// Holds the EAN rows: add and edit dialogs with a multi-step validation, forced saves when
        /// pending movements exist, marque suggestions from publisher segments, and the event that
        /// keeps the ISBN lists in step.
        /// </summary>
        public class EansViewModel : IsbnEansViewModel<EanViewModel>, IIsbnEanTypeAdjuster
        {
            private readonly int m_IdEnregistrement;
            /// <summary>
            /// Copied from the marque list and read by each EAN's market tree.
            /// </summary>
            public readonly Func<decimal> GetDefaultTva;

            /// <summary>
            /// Back reference to the root, used to collect its errors and to post Save.
            /// </summary>
            public readonly EnregistrementCommercialViewModel m_EnregistrementCommercialViewModel;

            /// <summary>
            /// Dialogue sheets for this list; the root reloads it with every load.
            /// </summary>
            public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }


            public EansViewModel(MarquesViewModel marquesViewModel, int idEnregistrement, EnregistrementCommercialViewModel enregistrementCommercialViewModel)
                : base(marquesViewModel)
            {
                this.m_IdEnregistrement = idEnregistrement;
                this.GetDefaultTva = marquesViewModel.GetDefaultTva;
                this.m_EnregistrementCommercialViewModel = enregistrementCommercialViewModel;
                // The differing-EAN control is passed through as the dialogue-sheet category for this list.
                OpenFichesDialogue = new OpenFichesDialogueViewModel(m_IdEnregistrement, Constants.Systeme.TypeControleAction.FdCEanDifferents);
            }

            /// <summary>
            /// Each row gets the Details handler before being added, so changes inside its market
            /// tree reach this list.
            /// </summary>
            public void Reload(IList<InformationsCommerciales.LocalEanData> model)
            {
                List.Clear();
                if (model != null)
                {
                    foreach (InformationsCommerciales.LocalEanData item in model)
                    {
                        var vm = new EanViewModel(this, item);
                        vm.PropertyChanged += ViewModel_PropertyChanged;
                        List.Add(vm);
                    }
                }
            }

            /// <summary>
            /// A change inside a row's market tree signals a change of this list.
            /// </summary>
            private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "Details":
                        SignalChanged();
                        break;
                }
            }

            /// <summary>
            /// Result of ValidateEan, handled by the switch in Add and Edit.
            /// </summary>
            private enum ValidateEanResult
            {
                Ok,
                CheckDigitRecalculated,
                CaughtException,
                EnregistrerForDilicomNotPossible,
                EnregistrerForDilicomRefused,
                EnregistrerForDilicomNeeded,
                MarqueSelectionCancelled,
            }

            /// <summary>
            /// Validates an EAN in order. The check digit comes first (fixing it sends the user
            /// back to the dialog). Next, pending Dilicom movements are looked up. Then publisher
            /// segments are offered, and a marque missing from the list may be added. Any service
            /// failure stops validation with CaughtException.
            /// </summary>
            private ValidateEanResult ValidateEan(EanViewModel item)
            {
                // Type "e" skips every step, including the pending-movement check and the segment
                // prompt.
                if (item.Type == "e")
                    return ValidateEanResult.Ok;

                // The second argument here is false, while the row validation passes true.
                if (!IsbnEanUtils.IsValidEan(item.Value, false))
                {
                    UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Error, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "Clé de contrôle incorrecte – La clé va être recalculée. Merci de vérifier votre saisie", "Clé de contrôle incorrecte");
                    // Example: for a 13-character entry, the first 12 characters are kept and the
                    // computed EAN check digit is appended. The Value setter may then start a type
                    // lookup.
                    item.Value = item.Value.Substring(0, item.Value.Length - 1) + IsbnEanUtils.GetEanCheckDigit(item.Value);
                    return ValidateEanResult.CheckDigitRecalculated;
                }

                #region Demander au service si on a des mouvements dilicom en attente

                // Kept until the end of the method, where it turns an Ok result into the
                // forced-save result.
                bool checkForWaitingMouvements;
                try
                {
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                    {
                        checkForWaitingMouvements = serviceHolder.Proxy.CheckForWaitingMouvementsDilicom(item.Value);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionDialogViewModel.ShowDialog(ex);
                    return ValidateEanResult.CaughtException;
                }

                // Example: pending movements and no other record errors lead to the warning, then
                // to the segment step, then to the forced-save result.
                if (checkForWaitingMouvements)
                {
                    // Pending movements force an immediate save, so the record must already be
                    // free of errors, apart from this EAN. GetConcatenatedColumnErrors returns a
                    // string, and this check only tests it against null.
                    var concatenatedColumnErrors = m_EnregistrementCommercialViewModel.GetConcatenatedColumnErrors(item);
                    if (concatenatedColumnErrors != null)
                    {
                        UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Information,
                            SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK,
                            "Il y a des mouvements articles Dilicom en attente pour l'EAN " + item.Value + ", mais l'enregistrement du bloc n'est pas possible pour l'instant:\n" + concatenatedColumnErrors, "Mouvements articles Dilicom en attente");
                        return ValidateEanResult.EnregistrerForDilicomNotPossible;
                    }

                    // Only a warning. Validation goes on to the segment step.
                    UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Warning, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "Il y a des mouvements articles Dilicom en attente pour l'EAN " + item.Value + ". Ils vont être implémentés automatiquement. Merci de les contrôler (Prix, dispo, date, distributeur).", "Mouvements articles Dilicom en attente");
                }

                #endregion

                #region Afficher les marques segments possibles pour cet Ean

                // Publisher segments matching the EAN, each tied to the marque it belongs to.
                IList<EntiteReferenceLibelle> segmentData = null;
                try
                {
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                    {
                        segmentData = serviceHolder.Proxy.GetEanClassification(item.Value);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionDialogViewModel.ShowDialog(ex);
                    return ValidateEanResult.CaughtException;
                }

                // An unknown segment is reported but does not block the EAN. segmentData is
                // assumed not null here.
                if (segmentData.Count == 0)
                {
                    UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Error, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "Segment éditeur inconnu en base", "\u00A0Segment éditeur inconnu en base");
                }
                else
                {
                    // Example: segments for marque A, already listed, and marque B, not listed,
                    // give newMarqueSegmentFound true and preselect A. If every segment's marque
                    // is already listed, no dialog is shown.
                    bool newMarqueSegmentFound = false;
                    EntiteReferenceLibelle firstMarqueSegment = null;

                    foreach (var marqueSegment in segmentData)
                    {
                        // Filtrer les segments pour trouver ceux qui ne sont pas déja dans la liste des marques
                        if (!Marques.List.Any(it => it.EntiteReference == marqueSegment.EntiteReference))
                        {
                            newMarqueSegmentFound = true;
                        }
                        else if (firstMarqueSegment == null)
                        {
                            firstMarqueSegment = marqueSegment;
                        }
                    }

                    if (newMarqueSegmentFound)
                    {
                        // Offers every segment, not only the new ones, with the first
                        // already-listed one preselected, or none when no listed marque matched.
                        var viewModel = new MarqueChooserViewModel(segmentData) { SelectedValue = firstMarqueSegment };

                        if (EditDialogViewModel.ExecuteDialog("MarqueChooser", viewModel, "Choisissez la marque correspondante", null, null, true).GetValueOrDefault())
                        {
                            // Confirming with no selection adds nothing, and validation goes on.
                            if (viewModel.HasSelection && viewModel.SelectedValue != null)
                            {
                                // Added silently. Picking a marque already in the list is dropped
                                // by the duplicate check.
                                Marques.Add(viewModel.SelectedValue, false);
                            }
                        }
                        else return ValidateEanResult.MarqueSelectionCancelled;
                    }
                }

                #endregion Segments

                // Pending movements are reported last, so the caller can schedule the forced save
                // after the marque has been added.
                if (checkForWaitingMouvements)
                    return ValidateEanResult.EnregistrerForDilicomNeeded;

                // Ok also covers an unknown segment and a confirmed marque choice.
                return ValidateEanResult.Ok;
            }

            protected override void Add()
            {
                // The new EAN starts with no value, no type and an empty market list.
                var model = new InformationsCommerciales.LocalEanData(null, null) { MarcheData = new List<InformationsCommerciales.LocalMarcheData>() }; // Create a local ean with no IdEnregistrement
                var itemViewModel = new EanViewModel(this, model);
                // The dialog edits the row through the wrapper, whose error leaves market details
                // out.
                var eanEdit = new EanEditViewModel { EanViewModel = itemViewModel };

                // Loops like the ISBN dialogs. A false or null dialog result drops the new row.
                while (EditDialogViewModel.ExecuteDialog("EanEdit", eanEdit, "Ajout d'un EAN", null, null, true).GetValueOrDefault())
                {
                    switch (ValidateEan(itemViewModel))
                    {
                        case ValidateEanResult.EnregistrerForDilicomNotPossible:
                        case ValidateEanResult.EnregistrerForDilicomRefused:
                        case ValidateEanResult.MarqueSelectionCancelled:
                            // These results drop the new EAN without adding it.
                            return;
                        case ValidateEanResult.EnregistrerForDilicomNeeded:
                            // The save is posted to the dispatcher so it runs after the item is
                            // added and the dialog is closed.
                            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => m_EnregistrementCommercialViewModel.Save()));
                            // After the save is posted, control leaves the switch and the row is
                            // added below before the save runs.
                            break;
                        case ValidateEanResult.Ok:
                            break;

                        case ValidateEanResult.CheckDigitRecalculated:
                        case ValidateEanResult.CaughtException:
                            // A corrected check digit or a service error reopens the dialog with
                            // the current row.
                            continue;

                        default:
                            throw new NotImplementedException();
                    }

                    // Added here rather than only in Reload, so this new row's market changes also
                    // reach the list.
                    itemViewModel.PropertyChanged += ViewModel_PropertyChanged;
                    this.Add(itemViewModel);
                    // "" as oldEan means there is no previous value, so matching ISBNs are created
                    // or retyped, never rewritten.
                    OnAddedOrChanged(itemViewModel, "");
                    break;
                }
            }

            public delegate void AddedOrChangedDelegate(EanViewModel item, string oldEan);

            /// <summary>
            /// Subscribed by the root, which updates the ISBN lists from it.
            /// </summary>
            public event AddedOrChangedDelegate OnAddedOrChanged;

            protected override void Edit(EanViewModel item)
            {
                // Kept so the edit can be rolled back and so the derived ISBNs of the old EAN can
                // be renamed.
                var oldEan = item.Value;
                // The type is kept too, because the dialog may change it.
                var oldType = item.Type;

                var eanEdit = new EanEditViewModel { EanViewModel = item };

                // The same row is edited in place. Any result other than continue ends the method
                // after the switch.
                while (EditDialogViewModel.ExecuteDialog("EanEdit", eanEdit, "Edition d'un EAN", null, null, true).GetValueOrDefault())
                {
                    switch (ValidateEan(item))
                    {
                        case ValidateEanResult.EnregistrerForDilicomNotPossible:
                        case ValidateEanResult.EnregistrerForDilicomRefused:
                        case ValidateEanResult.MarqueSelectionCancelled:
                            // On abort, the previous value and type are restored directly; the
                            // dialog has already committed them.
                            item.Value = oldEan;
                            item.Type = oldType;
                            return;
                        case ValidateEanResult.EnregistrerForDilicomNeeded:
                            // The markets are discarded before the forced save, so their
                            // validation errors do not block it.
                            item.Details.List.Clear(); // Evite les erreurs pas importantes pour la save forcée
                            OnAddedOrChanged(item, oldEan);
                            // The save is posted after the ISBN lists have been updated, so it
                            // sends them already in step with the new EAN.
                            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => m_EnregistrementCommercialViewModel.Save()));
                            break;
                        case ValidateEanResult.Ok:
                            OnAddedOrChanged(item, oldEan);
                            // No forced save here. The record is only marked changed and waits for
                            // the user's save.
                            SignalChanged();
                            break;

                        case ValidateEanResult.CheckDigitRecalculated:
                        case ValidateEanResult.CaughtException:
                            continue;

                        default:
                            throw new NotImplementedException();
                    }

                    return;
                }
            }

            /// <summary>
            /// Detaches the handler so a removed row no longer signals the list.
            /// </summary>
            protected override void Delete(EanViewModel item)
            {
                item.PropertyChanged -= ViewModel_PropertyChanged;
                base.Delete(item);
            }
            #region Error handling

            #region IDataErrorInfo members

            /// <summary>
            /// Same duplicate rule as the ISBN lists.
            /// </summary>
            public string ReportErrors(EanViewModel item)
            {
                string value = item.Value;
                foreach (var i in List)
                {
                    if (i != item && i.Value == value)
                        return "Ce numéro existe déjà";
                }
                return String.Empty;
            }

            #endregion

            #endregion Error handling

            /// <summary>
            /// Failures yield null, so the row keeps its type.
            /// </summary>
            private string GetEanType(string value)
            {
                try
                {
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                        return serviceHolder.Proxy.GetEanType(m_IdEnregistrement, value);
                }
                catch { return null; }
            }

            /// <summary>
            /// Unlike ISBNs, an EAN is not normalized; only its type is adjusted.
            /// </summary>
            public void AdjustType(IIsbnEanViewModel isbnean)
            {
                // Only values passing the check-digit test start a lookup, and the callback only
                // sets the type.
                if (IsbnEanUtils.IsValidEan(isbnean.Value, false))
                {
                    BackgroundProcess.Run(GetEanType, type =>
                        {
                            if (!string.IsNullOrEmpty(type))
                            {
                                isbnean.Type = type;
                            }
                        }, isbnean.Value);
                }
            }
        }

        #endregion

        #region MarqueViewModel

        /// <summary>
        /// One marque row: a reference and label from the model, plus data fetched lazily from the
        /// company service for the normalized name, the segments and the place of publication.
        /// </summary>
        public class MarqueViewModel : RankedListItemViewModel<MarquesViewModel, EntiteReferenceLibelle>, IEditableObject
        {
            public MarqueViewModel(MarquesViewModel parentViewModel, EntiteReferenceLibelle model)
                : base(parentViewModel, model)
            {
                // Listens to its own notifications to react when Content is replaced by an edit or
                // a cancel.
                this.PropertyChanged += MarqueViewModel_PropertyChanged;
            }

            /// <summary>
            /// Cache for the fetched data, cleared whenever Content changes.
            /// </summary>
            private MarqueData m_Data;
            /// <summary>
            /// Content before the dialog opened; CancelEdit puts it back.
            /// </summary>
            private EntiteReferenceLibelle m_BackupModel;
            void MarqueViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "Content":
                        // Clearing the cache makes the next access fetch the new marque's data.
                        m_Data = null;
                        // Dependent properties are re-raised. SegmentIsbnStringList goes through
                        // OnPropertiesChanged with a single name.
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("EntiteReference");
                        OnPropertyChanged("FormeNormee");
                        OnPropertiesChanged("SegmentIsbnStringList");
                        break;
                }
            }

            public EntiteReference EntiteReference
            {
                get
                {
                    return Content.EntiteReference;
                }
            }

            public string Libelle
            {
                get
                {
                    return Content.Libelle;
                }
            }

            /// <summary>
            /// Example: a first appellation with libelles X and Y gives X's normalized form. No
            /// appellation, or no libelle in the first one, gives "".
            /// </summary>
            public string FormeNormee
            {
                get
                {
                    var appellations = Data.Appellations;
                    if (appellations.Count > 0)
                    {
                        var libelles = appellations[0].Libelles;
                        if (libelles.Count > 0)
                            return libelles[0].FormeNormee;
                    }
                    return string.Empty;
                }
            }

            /// <summary>
            /// Lazy fetch from the service. If the fetch fails, the dialog is shown and null is
            /// returned, so the members that read Data will then throw.
            /// </summary>
            private MarqueData Data
            {
                get
                {
                    // Fetched on first use and reused until Content changes.
                    if (m_Data == null)
                    {
                        try
                        {
                            using (var serviceHolder = ServiceFactory.CreateService<ISocieteService>())
                                m_Data = (MarqueData)serviceHolder.Proxy.GetSocieteData(Content.EntiteReference);
                        }
                        catch (Exception ex)
                        {
                            ExceptionDialogViewModel.ShowDialog(ex);
                        }
                    }
                    return m_Data;
                }
                set
                {
                    m_Data = value;
                    Content = m_Data.EntiteReferenceLibelle;
                }
            }

            /// <summary>
            /// Example: segments S1 and S2 give "S1" and "S2" on two lines. No segment gives "".
            /// </summary>
            public string SegmentIsbnStringList
            {
                get
                {
                    var result = new StringBuilder();
                    foreach (var str in Data.SegmentsISBN)
                    {
                        if (result.Length > 0)
                            result.AppendLine();
                        result.Append(str);
                    }
                    return result.ToString();
                }
            }

            /// <summary>
            /// Read from the fetched data, like the segments.
            /// </summary>
            public string LieuDePublication
            {
                get
                {
                    return Data.LieuDePublication;
                }
            }

            /// <summary>
            /// The marque's ISBN segments decide which EANs and ISBNs belong to it.
            /// </summary>
            public bool IsEanInsideSegment(string ean13)
            {
                // Called by ValidationCohérence and GetEanMarque. Thanks to the cache, each marque
                // fetches its data once until its content changes.
                return IsbnEanUtils.IsEanInsideSegment(Data.SegmentsISBN, ean13);
            }

            /// <summary>
            /// The ref argument lets the segment check rewrite the number into its normalized form.
            /// </summary>
            public bool IsIsbn13InsideSegment(ref string isbn13)
            {
                return IsbnEanUtils.IsIsbn13InsideSegment(Data.SegmentsISBN, ref isbn13);
            }

            /// <summary>
            /// ISBN-10 counterpart of the ISBN-13 check above.
            /// </summary>
            public bool IsIsbn10InsideSegment(ref string isbn10)
            {
                return IsbnEanUtils.IsIsbn10InsideSegment(Data.SegmentsISBN, ref isbn10);
            }

            /// <summary>
            /// Set by ValidationCohérence, which only ever sets it on the first marque.
            /// </summary>
            private bool m_HasYellowMarker;
            public bool HasYellowMarker
            {
                get
                {
                    return m_HasYellowMarker;
                }
                set
                {
                    if (m_HasYellowMarker != value)
                    {
                        m_HasYellowMarker = value;
                    }
                }
            }

            #region IEditableObject

            /// <summary>
            /// Stores the reference, not a copy. Edit always replaces Content with a new object, so
            /// keeping the old reference is enough to restore it.
            /// </summary>
            public void BeginEdit()
            {
                m_BackupModel = Content;
            }

            public void CancelEdit()
            {
                Content = m_BackupModel;
            }

            public void EndEdit()
            {
            }
            #endregion
        }

        #endregion

        #region MarquesViewModel

        /// <summary>
        /// The record's marques, shared by the ISBN, EAN and series lists for segment checks,
        /// normalization and series validation.
        /// </summary>
        public class MarquesViewModel : RankedListViewModel<MarqueViewModel>
        {
            private readonly int m_IdEnregistrement;
            /// <summary>
            /// The root's default-VAT delegate, handed on to the EAN list.
            /// </summary>
            public readonly Func<decimal> GetDefaultTva;

            /// <summary>
            /// Dialogue sheets for this list, reloaded with every record load.
            /// </summary>
            public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }

            public MarquesViewModel(int idEnregistrement, Func<decimal> getDefaultTva)
            {
                m_IdEnregistrement = idEnregistrement;
                GetDefaultTva = getDefaultTva;
                // The unknown editorial marque control is the dialogue-sheet category for marques.
                OpenFichesDialogue = new OpenFichesDialogueViewModel(m_IdEnregistrement, Constants.Systeme.TypeControleAction.FdCMarqueEditorialeInconnue);
                AutoWidthViewModel = new AutoWidthViewModel();
                // Any notification, including list changes, asks the auto-width helper to
                // recompute.
                this.PropertyChanged += MarquesViewModel_PropertyChanged;
            }



            private void MarquesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Force AutoWidthViewModel to calculate the width, which needed if user adds more than one marque, in which case
                // the AutoWidthViewModel isn't calculated.
                AutoWidthViewModel.TriggerAutoWidth();

            }
            public AutoWidthViewModel AutoWidthViewModel { get; private set; }


            /// <summary>
            /// Returns the first marque, in list order, whose segment contains the number, or null
            /// for empty input or no match.
            /// </summary>
            public MarqueViewModel GetEanMarque(ref string ean13)
            {
                // The ref form never changes the EAN, because the segment check takes it by value.
                if (string.IsNullOrEmpty(ean13))
                    return null;

                // Marques are tried in list order, and the first whose segments contain the EAN
                // wins.
                foreach (MarqueViewModel marque in List)
                    if (marque.IsEanInsideSegment(ean13))
                        return marque;

                return null;
            }

            /// <summary>
            /// Example: if the second marque's segment contains the ISBN-10, that marque is
            /// returned and the string may come back rewritten into the form its segment check
            /// produces.
            /// </summary>
            public MarqueViewModel GetIsbn10Marque(ref string isbn10)
            {
                if (string.IsNullOrEmpty(isbn10))
                    return null;

                foreach (MarqueViewModel marque in List)
                    if (marque.IsIsbn10InsideSegment(ref isbn10))
                        return marque;

                return null;
            }

            public MarqueViewModel GetIsbn13Marque(ref string isbn13)
            {
                if (string.IsNullOrEmpty(isbn13))
                    return null;

                foreach (MarqueViewModel marque in List)
                    if (marque.IsIsbn13InsideSegment(ref isbn13))
                        return marque;

                return null;
            }

            /// <summary>
            /// Convenience overloads. The local copy may be rewritten, but the caller only gets the
            /// marque.
            /// </summary>
            public MarqueViewModel GetEanMarque(string ean13)
            {
                return GetEanMarque(ref ean13);
            }

            public MarqueViewModel GetIsbn10Marque(string isbn10)
            {
                return GetIsbn10Marque(ref isbn10);
            }

            public MarqueViewModel GetIsbn13Marque(string isbn13)
            {
                return GetIsbn13Marque(ref isbn13);
            }

            /// <summary>
            /// Example: marques A and B give "A; B". An empty list gives "".
            /// </summary>
            public string JoinMarques
            {
                get
                {
                    StringBuilder result = new StringBuilder();
                    foreach (var marque in List)
                    {
                        if (result.Length > 0)
                            result.Append("; ");
                        result.Append(marque.Libelle);
                    }
                    return result.ToString();
                }
            }

            /// <summary>
            /// A null argument leaves the list empty. JoinMarques is re-raised because it is
            /// derived from the list.
            /// </summary>
            public void Reload(IEnumerable<EntiteReferenceLibelle> marques)
            {
                List.Clear();
                if (marques != null)
                    foreach (var item in marques)
                    {
                        List.Add(new MarqueViewModel(this, item));
                    }
                OnPropertyChanged("JoinMarques");
            }

            protected override bool CanEdit(MarqueViewModel item)
            {
                return true;
            }

            /// <summary>
            /// Replaces the selected marque with one chosen in the change dialog.
            /// </summary>
            protected override void Edit(MarqueViewModel item)
            {
                var marqueLink = new MarqueLinkSearchViewModel(null);
                if (marqueLink.ShowChangeDialog())
                {
                    var entiteReferenceLibelle = new EntiteReferenceLibelle(marqueLink.EntiteReference, marqueLink.Libelle);
                    // Changing a marque to one already in the list is refused with a message.
                    foreach (var i in List)
                    {
                        // The edited row itself is skipped, so choosing the marque it already has
                        // is accepted.
                        if (i != item && entiteReferenceLibelle.EntiteReference == i.Content.EntiteReference)
                        {
                            UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Information, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "La marque existe déja dans votre liste et ne sera pas modifiée", null);
                            return;
                        }
                    }
                    // Replacing Content goes through the row's Content handler, which clears its
                    // cached data and re-raises its labels.
                    item.Content = entiteReferenceLibelle;
                    SignalChanged();
                }
            }

            public override bool CanAdd
            {
                get { return true; }
            }

            /// <summary>
            /// Compares with EntiteReference's == operator.
            /// </summary>
            public bool Contains(EntiteReference entiteReference)
            {
                foreach (var i in List)
                {
                    if (i.Content.EntiteReference == entiteReference)
                        return true;
                }
                return false;
            }

            /// <summary>
            /// Adding a marque already present is ignored. The message is optional because segment
            /// picking during EAN validation adds marques silently.
            /// </summary>
            public void Add(EntiteReferenceLibelle entiteReferenceLibelle, bool messageWhenDuplicate)
            {
                if (Contains(entiteReferenceLibelle.EntiteReference))
                {
                    if (messageWhenDuplicate)
                    {
                        UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Information, SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "La marque existe déja dans votre liste et ne sera pas ajoutée", null);
                    }
                    return;
                }
                // Appends through the base list's Add.
                Add(new MarqueViewModel(this, entiteReferenceLibelle));
            }

            /// <summary>
            /// Marques picked by the user get the duplicate message.
            /// </summary>
            protected override void Add()
            {
                var marqueLink = new MarqueLinkSearchViewModel(null);
                if (marqueLink.ShowNewDialog())
                {
                    var entiteReferenceLibelle = new EntiteReferenceLibelle(marqueLink.EntiteReference, marqueLink.Libelle);

                    Add(entiteReferenceLibelle, true);
                }
            }
        }

        #endregion

        #region OrigineContenuViewModel

        /// <summary>
        /// The single content-origin row: an acteur juridique with an id, a code and a label.
        /// </summary>
        public class OrigineContenuViewModel : RankedListItemViewModel<OriginesContenuViewModel, InformationsCommerciales.ActeurJuridique>, IEditableObject
        {
            /// <summary>
            /// A separate copy made by BeginEdit and restored by CancelEdit.
            /// </summary>
            private InformationsCommerciales.ActeurJuridique m_BackupModel;

            public OrigineContenuViewModel(OriginesContenuViewModel parentViewModel, InformationsCommerciales.ActeurJuridique model)
                : base(parentViewModel, model)
            {
                // Re-raises the label and the code when Content is replaced.
                this.PropertyChanged += OrigineContenuViewModel_PropertyChanged;
            }

            private void OrigineContenuViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "Content":
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("Code");
                        break;
                }
            }

            /// <summary>
            /// Built on each read from the acteur juridique entity type and the model's id.
            /// </summary>
            public EntiteReference EntiteReference
            {
                get
                {
                    // Content-origin actors are referenced as acteur juridique entities.
                    return new EntiteReference(Constants.Global.TypeEntite.IdActeurJuridique, Content.Id);
                }
            }

            public string Libelle
            {
                get
                {
                    return Content.Libelle;
                }
            }

            public string Code
            {
                get
                {
                    return Content.Code;
                }
            }

            #region IEditableObject

            public void BeginEdit()
            {
                // A new object is built, so replacing or editing Content afterwards leaves the
                // backup as it was.
                m_BackupModel = new InformationsCommerciales.ActeurJuridique(Content.Id, Content.Code, Content.Libelle);
            }

            public void CancelEdit()
            {
                Content = m_BackupModel;
            }

            public void EndEdit()
            {
            }
            #endregion
        }

        #endregion

        #region OrigineContenuViewModel

        /// <summary>
        /// Holds at most one content origin, and Save keeps only the first row.
        /// </summary>
        public class OriginesContenuViewModel : RankedListViewModel<OrigineContenuViewModel>
        {
            public OriginesContenuViewModel()
            {
                // Same auto-width helper as the marque list.
                AutoWidthViewModel = new AutoWidthViewModel();
                this.PropertyChanged += OriginesContenuViewModel_PropertyChanged;
            }

            private void OriginesContenuViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Force AutoWidthViewModel to calculate the width, which needed if user adds more than one diffuseur, in which case
                // the AutoWidthViewModel isn't calculated.
                AutoWidthViewModel.TriggerAutoWidth();
            }

            public AutoWidthViewModel AutoWidthViewModel { get; private set; }

            /// <summary>
            /// A null origin gives an empty list, which enables Add.
            /// </summary>
            public void Reload(InformationsCommerciales.ActeurJuridique origineContenu)
            {
                List.Clear();
                if (origineContenu != null)
                    List.Add(new OrigineContenuViewModel(this, origineContenu));
            }

            protected override bool CanEdit(OrigineContenuViewModel item)
            {
                return true;
            }

            /// <summary>
            /// Same picker as Add; the selected row's Content is replaced.
            /// </summary>
            protected override void Edit(OrigineContenuViewModel item)
            {
                var viewModel = new ActeurJuridiquePickerViewModel(null, true);
                if (!viewModel.ExecuteDialog("ActeurJuridiquePicker", "ExtendibleDialogWindow", "Sélection de l'acteur juridique")
                    .GetValueOrDefault())
                    return;
                // No checked entry means there is nothing to do.
                var societe = viewModel.List.CheckedListData;
                if (societe == null)
                    return;
                // Only an acteur juridique is accepted; any other choice is silently ignored.
                if (societe.EntiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdActeurJuridique)
                    return;
                // Mapping DataContracts.DataContracts.Data.Societe.SocieteListData => DataContracts.Domain.Enregistrement.InformationsCommerciales.ActeurJuridique
                item.Content = new InformationsCommerciales.ActeurJuridique(societe.EntiteReference.Id,
                    societe.Libelle, societe.CNUFDistributeur);
                // Signals the change only after a valid pick.
                SignalChanged();
            }


            public override bool CanAdd
            {
                get
                {
                    // At most one content origin: Add is enabled only while the list is empty.
                    return List.Count == 0;
                }
            }

            /// <summary>
            /// Enabled only while the list is empty.
            /// </summary>
            protected override void Add()
            {
                var viewModel = new ActeurJuridiquePickerViewModel(null, true);
                if (!viewModel.ExecuteDialog("ActeurJuridiquePicker", "ExtendibleDialogWindow", "Sélection de l'acteur juridique")
                    .GetValueOrDefault())
                    return;
                var societe = viewModel.List.CheckedListData;
                if (societe == null)
                    return;
                // Entities of any other type are ignored silently, as in Edit.
                if (societe.EntiteReference.IdTypeEntite != Constants.Global.TypeEntite.IdActeurJuridique)
                    return;
                // Mapping DataContracts.DataContracts.Data.Societe.SocieteListData => DataContracts.Domain.Enregistrement.InformationsCommerciales.ActeurJuridique
                Add(new OrigineContenuViewModel(this, new InformationsCommerciales.ActeurJuridique(societe.EntiteReference.Id,
                    societe.Libelle, societe.CNUFDistributeur)));
            }
        }

        #endregion

        #region LiensEnregistrementViewModel

        /// <summary>
        /// A list of links to other records, shown as a record grid. It edits the link list of the
        /// model it was reloaded with and reports edits through its IsChanged.
        /// </summary>
        public class LiensEnregistrementViewModel : EnregistrementListViewModel
        {
            private ICommand m_DeleteCommand;
            private ICommand m_AddCommand;
            /// <summary>
            /// At most one link when true.
            /// </summary>
            private bool m_Single;
            /// <summary>
            /// Restricts the add dialog; null means no restriction other than excluding this
            /// record.
            /// </summary>
            private EnregistrementQuery.QueryParameters m_QueryParameters;
            /// <summary>
            /// The model's own link list, not a copy. Add and Delete change it directly, which is
            /// how Save picks up link edits.
            /// </summary>
            private IList<InformationsCommerciales.LienEnregistrement> m_Model;
            /// <summary>
            /// Null until Reload receives the record id.
            /// </summary>
            private int? m_IdEnregistrement;
            /// <summary>
            /// Set by Add and Delete. Reload resets the field without a notification.
            /// </summary>
            private bool m_IsChanged;

            /// <summary>
            /// Single allows at most one link. ReadOnly hides add and delete. Query parameters
            /// restrict which records can be picked.
            /// </summary>
            public LiensEnregistrementViewModel(EnregistrementQuery.QueryParameters queryParameters = null,
                bool single = false, bool readOnly = false)
                : base(true)
            {
                m_Single = single;
                m_QueryParameters = queryParameters;
                // The link grids are not exportable and not open to grouped modification.
                Exportable = false;
                ModificationGroupéeAble = false;
                ReadOnly = readOnly;
            }

            public bool ReadOnly { get; private set; }

            /// <summary>
            /// Example: no links, or any single-link list, gives null. One link gives "Liste
            /// d'enregistrements (1 trouvé)"; three give "Liste d'enregistrements (3 trouvés)".
            /// </summary>
            public override string TotalCountString
            {
                get
                {
                    return
                        m_Single || TotalCount == 0
                            ? null
                            : string.Format("Liste d'enregistrements ({0})",
                                TotalCount == 1 ? "1 trouvé" : String.Format("{0} trouvés", TotalCount));
                }
            }
            /// <summary>
            /// Created once and enabled while CanAdd holds.
            /// </summary>
            public ICommand AddCommand
            {
                get
                {
                    if (m_AddCommand == null)
                    {
                        m_AddCommand = new DelegateCommand(Add, () => CanAdd);
                    }
                    return m_AddCommand;
                }
            }

            public ICommand DeleteCommand
            {
                get
                {
                    if (m_DeleteCommand == null)
                    {
                        m_DeleteCommand = new DelegateCommand(Delete, () => CanDelete);
                    }
                    return m_DeleteCommand;
                }
            }

            /// <summary>
            /// Example: a single-link list that already has its link cannot add, and a read-only
            /// list never can.
            /// </summary>
            public bool CanAdd
            {
                get
                {
                    if (ReadOnly)
                    {
                        return false;
                    }

                    return !m_Single || TotalCount == 0;
                }
            }

            protected void Add()
            {
                var query = m_QueryParameters != null
                    ? EnregistrementQuery.CreateSingle(m_QueryParameters)
                    : EnregistrementQuery.CreateSingle();

                // Excludes the current record, so it cannot be linked to itself.
                if (m_IdEnregistrement != null)
                    query.IdsEnregistrementToExclude.Add(m_IdEnregistrement.Value);

                // The search dialog requires a choice and opens expanded.
                var viewModel = new EnregistrementLinkSearchViewModel(null, query, true, false, false)
                {
                    IsMandatory = true,
                    IsExpanded = true
                };
                // Records in the search results open as a popup summary.
                viewModel.List.OpenLink += ViewModels.OpenLinkCommand.PopupSynthese;
                if (EditDialogViewModel.ExecuteDialog("EnregistrementLinkSearch", viewModel, "Choisir un enregistrement", -1, -1, false).GetValueOrDefault())
                {
                    // The chosen id is cast from the search result and appended to the model's
                    // list.
                    m_Model.Add(new InformationsCommerciales.LienEnregistrement((int)viewModel.IdEnregistrement));
                    // Refresh rebuilds the display rows from the updated model list.
                    Refresh();
                    IsChanged = true;
                }
            }

            public bool CanDelete
            {
                get
                {
                    if (ReadOnly)
                    {
                        return false;
                    }

                    // Needs at least one row and a selection.
                    return TotalCount != 0 && SelectedIndex != -1;
                }
            }

            protected void Delete()
            {
                // Assumes the grid's selected index matches the model order.
                m_Model.RemoveAt(SelectedIndex);
                Refresh();
                IsChanged = true;
            }

            public void Reload(IList<InformationsCommerciales.LienEnregistrement> liens)
            {
                m_Model = liens;
                // Reset through the field, so no notification reaches the root during its Reload.
                m_IsChanged = false;
                Refresh();
            }

            /// <summary>
            /// The record id is stored first, so Add can exclude it.
            /// </summary>
            public void Reload(int idEnregistrement, IList<InformationsCommerciales.LienEnregistrement> liens)
            {
                m_IdEnregistrement = idEnregistrement;
                Reload(liens);
            }

            public void Refresh()
            {
                var query = EnregistrementQuery.CreateSingle();
                Refresh(query, Load(query));
            }

            protected override ResultList<EnregistrementListData> Load(EnregistrementQuery query, int startIndex, int count)
            {
                // The query, start index and count are ignored: every link in the model is
                // returned as a single page. A null model returns null.
                if (m_Model == null)
                    return null;

                // The link models are turned into display rows with one service call. An empty
                // list returns an empty result without calling the service, and a failure returns
                // null.
                var idEnregistrements = m_Model.Select(i => i.Enregistrement.Id).ToArray();
                if (idEnregistrements.Length == 0)
                    return new ResultList<EnregistrementListData>
                    {
                        From = 0,
                        TotalCount = 0
                    };

                try
                {
                    using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                    {
                        var data = serviceHolder.Proxy.GetEnregistrementListData(idEnregistrements);
                        // TotalCount is the number of rows the service returned.
                        return new ResultList<EnregistrementListData>(data)
                        {
                            From = 0,
                            TotalCount = data.Count
                        };
                    }
                }
                catch (Exception ex)
                {
                    // Failures are shown, and null is returned.
                    ExceptionDialogViewModel.ShowDialog(ex);
                }

                return null;
            }

            /// <summary>
            /// The root listens for this name and marks the record changed.
            /// </summary>
            public bool IsChanged
            {
                get
                {
                    return m_IsChanged;
                }
                set
                {
                    if (value != m_IsChanged)
                    {
                        m_IsChanged = value;
                        OnPropertyChanged("IsChanged");
                    }
                }
            }
        }


        #endregion

        #region PrixHtsTvaViewModel

        /// <summary>
        /// HT/VAT split lines of one TTC price. Adding, editing or deleting a line recomputes the
        /// parent TTC as the sum of the lines.
        /// </summary>
        public class PrixHtsTvaViewModel : ToggledRankedListViewModel<PrixHtTvaViewModel>, IDataErrorInfo
        {
            /// <summary>
            /// Market of the price; it supplies the default VAT and the currency.
            /// </summary>
            private readonly MarcheViewModel m_Marche;
            /// <summary>
            /// The parent TTC price whose total the lines make up.
            /// </summary>
            private readonly PrixTTCViewModel m_PrixTTCViewModel;

            public PrixHtsTvaViewModel(PrixTTCViewModel prixTTCViewModel, MarcheViewModel marche)
            {
                m_Marche = marche;
                m_PrixTTCViewModel = prixTTCViewModel;
                IsVisible = true;
            }

            public PrixTTCViewModel PrixTTCViewModel
            {
                get
                {
                    return m_PrixTTCViewModel;
                }
            }

            public override bool CanAdd
            {
                get
                {
                    // At most three HT/VAT split lines per price.
                    return List.Count < 3;
                }
            }

            /// <summary>
            /// Lines can always be edited.
            /// </summary>
            protected override bool CanEdit(PrixHtTvaViewModel item)
            {
                return true;
            }

            /// <summary>
            /// The TTC amount left for one line is the total minus every other line's HT × (100 +
            /// VAT) / 100. For example, with a total of 30, another line at 10 HT and 20% VAT
            /// leaves 30 − 12 = 18.
            /// </summary>
            private decimal GetPrixTTCReference(PrixHtTvaViewModel toExclude)
            {
                decimal prix = m_PrixTTCViewModel.PrixTtc;
                foreach (PrixHtTvaViewModel item in List)
                {
                    if (item == toExclude)
                        continue;
                    // HT × (100 + VAT) / 100: a line of 10 HT at 20 gives 12 TTC.
                    prix -= item.Ht / 100 * (100 + item.Tva);
                }
                return prix;
            }

            /// <summary>
            /// Example: lines of 10 at 20 and 5 at 5.5 give 12 + 5.275 = 17.275.
            /// </summary>
            private decimal CalculateTTC()
            {
                decimal total = 0;
                foreach (PrixHtTvaViewModel item in List)
                {
                    total += item.Ht / 100 * (100 + item.Tva);
                }
                return total;
            }

            /// <summary>
            /// The parent TTC becomes the sum of the lines, and a change is signalled only when
            /// that sum differs.
            /// </summary>
            private void UpdatePrixTTC()
            {
                var newPrix = CalculateTTC();
                // Only a different total is written, so an unchanged sum signals nothing.
                if (PrixTTCViewModel.PrixTtc != newPrix)
                {
                    PrixTTCViewModel.PrixTtc = newPrix;
                    SignalChanged();
                }
            }

            protected override void Add()
            {
                var item = new InformationsCommerciales.LocalPrixHtTva();
                // New lines start at the market's default VAT, which is the loaded model's
                // DefaultTva, or 0 with no model.
                item.Tva = m_Marche.GetDefaultTva();

                // Example: total 30 and one existing line of 10 at 20. The new line is not yet
                // listed, so the reference is 30 − 12 = 18, and choosing VAT 20 in the dialog sets
                // HT = 100 × 18 / 120 = 15.
                PrixHtTvaViewModel viewModel = new PrixHtTvaViewModel(this, item, m_Marche);
                // Gives the dialog the remaining TTC, so that choosing a VAT rate recomputes the
                // HT.
                viewModel.PrixTTCEditReference = GetPrixTTCReference(viewModel);
                if (EditDialogViewModel.ExecuteDialog("PrixHtTva", viewModel, "Ajout d'un prix HT", null, null, true).GetValueOrDefault())
                {
                    // The line is added, then the parent TTC becomes the sum. In the example
                    // above, 12 + 18 = 30, unchanged, so UpdatePrixTTC signals nothing.
                    Add(viewModel);
                    UpdatePrixTTC();
                }
            }

            protected override void Edit(PrixHtTvaViewModel item)
            {
                // Excludes the edited line itself, so the reference is what remains for that line.
                item.PrixTTCEditReference = GetPrixTTCReference(item);
                if (EditDialogViewModel.ExecuteDialog("PrixHtTva", item, "Edition d'un prix HT", null, null, true).GetValueOrDefault())
                {
                    UpdatePrixTTC();
                }
            }

            protected override void Delete(PrixHtTvaViewModel item)
            {
                base.Delete(item);
                // After a delete, the parent TTC shrinks to the sum of the remaining lines.
                UpdatePrixTTC();
            }

            /// <summary>
            /// Rows are built over the model's lines, without an edit reference.
            /// </summary>
            public void Reload(IEnumerable<InformationsCommerciales.LocalPrixHtTva> model)
            {
                List.Clear();
                foreach (InformationsCommerciales.LocalPrixHtTva item in model)
                {
                    List.Add(new PrixHtTvaViewModel(this, item, this.m_Marche));
                }
            }

            public string Error
            {
                get { return this["List"]; }
            }
            public string this[string columnName]
            {
                get
                {
                    if (columnName == "List")
                    {
                        var result = new StringBuilder();
                        foreach (var item in List)
                        {
                            string error = item.Error;
                            if (!string.IsNullOrEmpty(error))
                            {
                                if (result.Length > 0)
                                    result.AppendLine();
                                // Each failing line is prefixed with its displayed HT amount.
                                result.AppendFormat("{0}: {1}", item.DisplayPrix, error);
                            }
                        }
                        return result.ToString();
                    }
                    return string.Empty;
                }
            }
        }

        #endregion

        #region PrixHtTvaViewModel

        /// <summary>
        /// One HT line: an amount and a VAT rate, edited in a dialog where choosing a VAT rate can
        /// recompute the HT from the remaining TTC.
        /// </summary>
        public class PrixHtTvaViewModel : RankedListItemViewModel<PrixHtsTvaViewModel, InformationsCommerciales.LocalPrixHtTva>, IDataErrorInfo, IEditableObject
        {
            private readonly MarcheViewModel m_Marche;
            /// <summary>
            /// Null for rows built by Reload; the list sets it just before each add or edit dialog.
            /// </summary>
            private decimal? m_PrixTTCEditReference;

            public PrixHtTvaViewModel(PrixHtsTvaViewModel parentViewModel, InformationsCommerciales.LocalPrixHtTva model, MarcheViewModel marche)
                : base(parentViewModel, model)
            {
                m_Marche = marche;
                // Follows the market currency so the displayed amount updates.
                m_Marche.PropertyChanged += this.Marche_PropertyChanged;
            }

            /// <summary>
            /// Only the Tva setter reads it; only the list writes it.
            /// </summary>
            internal decimal? PrixTTCEditReference
            {
                private get
                {
                    return m_PrixTTCEditReference;
                }
                set
                {
                    m_PrixTTCEditReference = value;
                }
            }

            void Marche_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "IdDevise":
                        OnPropertyChanged("DisplayPrix");
                        break;
                }
            }

            /// <summary>
            /// The amount formatted with the market's currency.
            /// </summary>
            public string DisplayPrix
            {
                get
                {
                    return InstanceData.Instance.Global.ToDisplayPrix(Content.Ht, m_Marche.IdDevise);
                }
            }

            public string DisplayTva
            {
                get
                {
                    return GlobalTableData.ToDisplayTva(Content.Tva);
                }
            }

            /// <summary>
            /// Always notifies, even when the amount is unchanged, and rounds through the
            /// two-decimal text. Example: 11.3744 becomes "11,37" and then 11.37.
            /// </summary>
            public decimal Ht
            {
                get
                {
                    return Content.Ht;
                }
                set
                {
                    // Set through HtStr, so the text and the parsed value stay consistent. The
                    // string is formatted with two decimals in French culture.
                    HtStr = value.ToString("0.00", FrenchCulture.CultureInfo);
                    OnPropertyChanged("Ht");
                    OnPropertyChanged("HtStr");
                    OnPropertyChanged("DisplayPrix");
                }
            }

            /// <summary>
            /// The text typed in the dialog. It stays null until BeginEdit or the Ht setter fills
            /// it, and null parses as 0 in validation.
            /// </summary>
            private string m_HtStr;
            public string HtStr
            {
                get
                {
                    return m_HtStr;
                }
                set
                {
                    // Example: "12.5" becomes "12,5" and parses as 12.5 in French culture.
                    if (value != m_HtStr)
                    {
                        m_HtStr = value;
                        decimal prix;
                        // A dot is accepted as the decimal separator and turned into a comma. When
                        // the text does not parse, the previous Ht is kept and the row reports an
                        // error.
                        if (decimal.TryParse((m_HtStr ?? "0").Replace(".", ","), NumberStyles.Number, FrenchCulture.CultureInfo, out prix))
                        {
                            Content.Ht = prix;
                        }
                        OnPropertyChanged("HtStr");
                        OnPropertyChanged("Ht");
                        OnPropertyChanged("DisplayPrix");
                    }
                }
            }

            /// <summary>
            /// Example: reference 18 and VAT 20 give HT = 100 × (18 / 120) = 15.
            /// </summary>
            public decimal Tva
            {
                get
                {
                    return Content.Tva;
                }
                set
                {
                    if (value != Content.Tva)
                    {
                        Content.Tva = value;
                        OnPropertyChanged("Tva");
                        OnPropertyChanged("DisplayTva");
                        // Rows without a reference keep their HT when the VAT changes.
                        if (PrixTTCEditReference != null)
                            Ht = 100 * (PrixTTCEditReference.Value / (100 + value));
                    }
                }
            }

            /// <summary>
            /// Allowed VAT rates; the Tva rule requires one of them.
            /// </summary>
            public IList<IdLibelle<decimal>> TvaList
            {
                get
                {
                    return InstanceData.Instance.Enregistrement.TvaList;
                }
            }

            #region IEditiableObject members

            private decimal m_BackupHt;
            private decimal m_BackupTva;

            public void BeginEdit()
            {
                // Backs up the stored amount.
                m_BackupHt = Content.Ht;
                // The text field is written directly, without notification, so the dialog opens
                // showing the stored amount.
                m_HtStr = Content.Ht.ToString("0.00", FrenchCulture.CultureInfo);
                m_BackupTva = Tva;
            }

            /// <summary>
            /// Restores HT first and VAT second. The VAT setter can recompute HT when an edit
            /// reference is set.
            /// </summary>
            public void CancelEdit()
            {
                Ht = m_BackupHt;
                Tva = m_BackupTva;
            }

            public void EndEdit()
            {
            }
            #endregion

            #region IDataErrorInfo members

            public string Error
            {
                // Covers the HT rules, the text parse and the VAT membership.
                get { return this.ConcatenatedColumnErrors("Ht", "HtStr", "Tva"); }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        // Example: an HT of 0 passes on a price list that allows zero prices and
                        // fails on any other; a negative HT always fails.
                        case "Ht":
                            // A zero HT is allowed only when the distribution is a promotion.
                            if (Ht < 0m || ParentViewModel.PrixTTCViewModel.PrixTTCsViewModel.PrixZeroPossible == false && Ht == 0m)
                                return "Le prix est un nombre positif";
                            break;

                        // The text must parse, with a dot accepted as the decimal separator.
                        case "HtStr":
                            decimal prix;
                            if (!decimal.TryParse((m_HtStr ?? "0").Replace(".", ","), NumberStyles.Number, FrenchCulture.CultureInfo, out prix))
                            {
                                return "Le prix n'est pas un nombre décimal";
                            }
                            break;

                        case "Tva":
                            if (!TvaList.Any(item => item.Id == Tva))
                                return "Choisissez la TVA parmi la liste";
                            break;

                        // Other columns are valid.
                        default:
                            return string.Empty;
                    }
                    return string.Empty;
                }
            }
            #endregion
        }

        #endregion

        #region PrixTTCsViewModel

        /// <summary>
        /// Prices of one distribution. PrixZeroPossible, set by the distribution from its
        /// availability, lets prices and HT lines be 0.
        /// </summary>
        public class PrixTTCsViewModel : ToggledRankedListViewModel<PrixTTCViewModel>, IDataErrorInfo
        {
            private readonly MarcheViewModel m_Marche;

            public PrixTTCsViewModel(MarcheViewModel marche)
            {
                m_Marche = marche;
                // Zero prices are refused until the distribution sets the flag.
                m_PrixZeroPossible = false;
                IsVisible = true;
            }

            /// <summary>
            /// A change inside one price's HT lines signals a change of this list.
            /// </summary>
            private void PrixTTCViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "Details":
                        SignalChanged();
                        break;
                }
            }

            private bool m_PrixZeroPossible;
            public bool PrixZeroPossible
            {
                get
                {
                    return m_PrixZeroPossible;
                }
                set
                {
                    if (value != m_PrixZeroPossible)
                    {
                        m_PrixZeroPossible = value;
                        OnPropertyChanged("PrixZeroPossible");
                        // Raising "List" makes the distribution re-raise Details, so its own list
                        // signals a change and the errors are re-read.
                        OnPropertyChanged("List");
                    }
                }
            }

            public override bool CanAdd
            {
                get
                {
                    return true;
                }
            }

            protected override bool CanEdit(PrixTTCViewModel item)
            {
                return true;
            }

            protected override void Add()
            {
                var item = new InformationsCommerciales.LocalPrixData();
                // A new price starts with an empty HT line list.
                item.PrixHtTva = new List<InformationsCommerciales.LocalPrixHtTva>();
                // New prices default to the sale price type, starting today.
                item.IdTypePrix = TypePrix.IdPrixVente;
                item.DateDebut = DateTime.Now.Date;

                // The dialog edits the TTC amount, the type and the dates.
                var viewModel = new PrixTTCViewModel(this, item, m_Marche);

                if (EditDialogViewModel.ExecuteDialog("PrixTTC", viewModel, "Ajout d'un prix", null, null, true).GetValueOrDefault())
                {
                    // Read after the dialog, so the current default VAT is used.
                    var tva = m_Marche.GetDefaultTva();
                    var item_HtTva = new InformationsCommerciales.LocalPrixHtTva();
                    // The single HT line is derived from the TTC using the default VAT: 12 TTC at
                    // 5.5% gives 12 / 105.5 × 100 ≈ 11.37 HT.
                    item_HtTva.Ht = viewModel.PrixTtc / (100 + tva) * 100;
                    item_HtTva.Tva = tva;
                    // The line row is built on the new price's HT list and on the market.
                    var viewModel_HtTva = new PrixHtTvaViewModel(viewModel.PrixHtTva, item_HtTva, m_Marche);
                    // Setting Ht through the row fills its text and rounds it: 12 at 5.5 gives
                    // 11.37, replacing the unrounded value written to the model just above.
                    viewModel_HtTva.Ht = viewModel.PrixTtc / (100 + tva) * 100;
                    // Added straight to List, so UpdatePrixTTC does not run and the TTC keeps the
                    // value typed, rather than becoming 11.37 × 105.5 / 100 ≈ 11.995.
                    viewModel.PrixHtTva.List.Add(viewModel_HtTva);
                    // Copies the new line into the price's model before the price is added.
                    viewModel.UpdateModel();
                    // Attached here so that changes to this price's HT lines reach the list.
                    viewModel.PropertyChanged += PrixTTCViewModel_PropertyChanged;
                    Add(viewModel);
                }
            }

            protected override void Edit(PrixTTCViewModel item)
            {
                if (EditDialogViewModel.ExecuteDialog("PrixTTC", item, "Edition d'un prix", null, null, true).GetValueOrDefault())
                {
                    // When there is exactly one split line, its HT follows the edited TTC. With
                    // several lines, each split is left for the user to fix.
                    if (item.PrixHtTva.List.Count == 1)
                    {
                        // Example: a TTC edited to 21 with one line at 5.5 gives HT = 100 × 21 /
                        // 105.5 ≈ 19.91 after rounding.
                        var item_HtTva = item.PrixHtTva.List[0];
                        item_HtTva.Ht = 100 * (item.PrixTtc / (100 + item_HtTva.Tva));
                    }
                    // Signals a change whenever the dialog is confirmed, even with nothing
                    // altered.
                    SignalChanged();
                }
            }

            /// <summary>
            /// Detaches the handler before removal.
            /// </summary>
            protected override void Delete(PrixTTCViewModel item)
            {
                item.PropertyChanged -= PrixTTCViewModel_PropertyChanged;
                base.Delete(item);
            }
            public void Reload(IEnumerable<InformationsCommerciales.LocalPrixData> model)
            {
                List.Clear();
                // Every price gets the Details handler, as in Add.
                foreach (InformationsCommerciales.LocalPrixData item in model)
                {
                    var viewModel = new PrixTTCViewModel(this, item, m_Marche);
                    viewModel.PropertyChanged += PrixTTCViewModel_PropertyChanged;
                    List.Add(viewModel);
                }
            }

            /// <summary>
            /// Only the "List" column carries rules.
            /// </summary>
            public string Error
            {
                get
                {
                    return this["List"];
                }
            }
            public string this[string columnName]
            {
                get
                {
                    if (columnName == "List")
                    {
                        var result = new StringBuilder();

                        // Sale, bookseller-transfer and foreign-catalogue prices together allow at most
                        // one price, and the launch price at most one.
                        if (List.Where(l => l.IdTypePrix == TypePrix.IdPrixVente || l.IdTypePrix == TypePrix.IdPrixCessionLibraire || l.IdTypePrix == TypePrix.IdPrixCatalogueEdEtranger).Count() > 1)
                            result.AppendLine("Plus d'un prix de vente, prix de cession libraire ou prix catalogue éditeur étranger");
                        // Example: two sale prices, or a sale price plus a bookseller-transfer
                        // price, give the first message. Two launch prices give the second.
                        if (List.Where(l => l.IdTypePrix == TypePrix.IdPrixLancement).Count() > 1)
                            result.AppendLine("Plus d'un prix de lancement");

                        foreach (var item in List)
                        {
                            string error = item.Error;
                            if (!string.IsNullOrEmpty(error))
                            {
                                // Each failing price is prefixed with its displayed TTC amount,
                                // and every entry ends with a line break.
                                result.AppendFormat("{0}: {1}", item.DisplayPrix, error);
                                result.AppendLine();
                            }
                        }
                        // Removes the last line break, assumed to be two characters ("\r\n").
                        if (result.Length > 0)
                            result.Remove(result.Length - 2, 2);
                        return result.ToString();
                    }
                    return string.Empty;
                }
            }
        }

        #endregion

        #region PrixTTCViewModel

        /// <summary>
        /// One TTC price, with a type, dates and its HT lines.
        /// </summary>
        public class PrixTTCViewModel : RankedListItemViewModel<PrixTTCsViewModel, InformationsCommerciales.LocalPrixData>, IDataErrorInfo, IEditableObject
        {
            private readonly PrixHtsTvaViewModel m_PrixHtTva;
            private readonly MarcheViewModel m_Marche;
            /// <summary>
            /// Backups for CancelEdit; the HT lines are not backed up.
            /// </summary>
            private byte m_BackupIdTypePrix;
            private DateTime? m_BackupDateDebut;
            private DateTime? m_BackupDateFin;
            private decimal m_BackupPrixTtc;

            public PrixTTCViewModel(PrixTTCsViewModel parentViewModel, InformationsCommerciales.LocalPrixData model, MarcheViewModel marche)
                : base(parentViewModel, model)
            {
                m_Marche = marche;
                // The HT lines are built over the model's list and linked back to this price for
                // the TTC total.
                m_PrixHtTva = new PrixHtsTvaViewModel(this, marche);
                m_PrixHtTva.Reload(Content.PrixHtTva);
                // HT line list changes are re-raised as Details.
                m_PrixHtTva.PropertyChanged += PrixHtTva_PropertyChanged;
                m_Marche.PropertyChanged += Marche_PropertyChanged;
            }

            /// <summary>
            /// Lets the HT lines read PrixZeroPossible from the price list.
            /// </summary>
            public PrixTTCsViewModel PrixTTCsViewModel { get { return ParentViewModel; } }

            /// <summary>
            /// Flushes the HT lines into the model, in list order.
            /// </summary>
            internal void UpdateModel()
            {
                Content.PrixHtTva.Clear();
                foreach (PrixHtTvaViewModel item in m_PrixHtTva.List)
                {
                    Content.PrixHtTva.Add(item.Content);
                }
            }

            void PrixHtTva_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "List":
                        OnPropertyChanged("Details");
                        break;
                }
            }

            void Marche_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "IdDevise":
                        OnPropertyChanged("DisplayPrix");
                        break;
                }
            }

            /// <summary>
            /// Changing the type re-raises the label and the displayed amount.
            /// </summary>
            public byte IdTypePrix
            {
                get
                {
                    return Content.IdTypePrix;
                }
                set
                {
                    if (value != Content.IdTypePrix)
                    {
                        Content.IdTypePrix = value;
                        OnPropertyChanged("IdTypePrix");
                        OnPropertyChanged("TypePrixLibelle");
                        OnPropertyChanged("DisplayPrix");
                    }
                }
            }

            public string TypePrixLibelle
            {
                get
                {
                    return InstanceData.Instance.Enregistrement.GetTypePrix(IdTypePrix);
                }
            }

            /// <summary>
            /// The TTC formatted with the market currency.
            /// </summary>
            public string DisplayPrix
            {
                get
                {
                    return InstanceData.Instance.Global.ToDisplayPrix(Content.PrixTtc, m_Marche.IdDevise);
                }
            }

            public IList<IdLibelle<byte>> TypePrixList
            {
                get
                {
                    return InstanceData.Instance.Enregistrement.TypePrixList;
                }
            }

            public DateTime? DateDebut
            {
                get
                {
                    return Content.DateDebut;
                }
                set
                {
                    if (value != Content.DateDebut)
                    {
                        Content.DateDebut = value;
                        OnPropertyChanged("DateDebut");
                    }
                }
            }

            public DateTime? DateFin
            {
                get
                {
                    return Content.DateFin;
                }
                set
                {
                    if (value != Content.DateFin)
                    {
                        Content.DateFin = value;
                        OnPropertyChanged("DateFin");
                    }
                }
            }

            /// <summary>
            /// Same two-decimal text round trip as the HT amount.
            /// </summary>
            public decimal PrixTtc
            {
                get
                {
                    return Content.PrixTtc;
                }
                set
                {
                    PrixTtcStr = value.ToString("0.00", FrenchCulture.CultureInfo);
                    OnPropertyChanged("PrixTtc");
                    OnPropertyChanged("PrixTtcStr");
                    OnPropertyChanged("DisplayPrix");
                }
            }

            private string m_PrixTtcStr;
            public string PrixTtcStr
            {
                get
                {
                    return m_PrixTtcStr;
                }
                set
                {
                    if (value != m_PrixTtcStr)
                    {
                        m_PrixTtcStr = value;
                        decimal prix;
                        // Text that does not parse leaves the previous amount in place.
                        if (decimal.TryParse((m_PrixTtcStr ?? "0").Replace(".", ","), NumberStyles.Number, FrenchCulture.CultureInfo, out prix))
                        {
                            Content.PrixTtc = prix;
                        }
                        OnPropertyChanged("PrixTtcStr");
                        OnPropertyChanged("PrixTtc");
                        OnPropertyChanged("DisplayPrix");
                    }
                }
            }

            public PrixHtsTvaViewModel PrixHtTva { get { return m_PrixHtTva; } }

            #region Private members

            /// <summary>
            /// The same list as PrixHtTva, under the name the error rules and bindings use.
            /// </summary>
            public PrixHtsTvaViewModel Details
            {
                get
                {
                    return PrixHtTva;
                }
            }
            #endregion

            /// <summary>
            /// A sale price is active when it is of the sale type with no end date.
            /// </summary>
            public bool IsPrixVenteActif
            {
                get
                {
                    // Example: a sale price with an end date is not active, and a price of any
                    // other type never is.
                    if (IdTypePrix == TypePrix.IdPrixVente)
                        return DateFin == null;

                    return false;
                }
            }

            #region IDataErrorInfo members

            public string Error
            {
                // DateDebut covers both date rules, and Details brings in the HT line errors.
                get { return this.ConcatenatedColumnErrors("IdTypePrix", "PrixTtc", "PrixTtcStr", "DateDebut", "Details"); }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "IdTypePrix":
                            // A type id with no label in the shared table counts as absent.
                            if (string.IsNullOrEmpty(InstanceData.Instance.Enregistrement.GetTypePrix(IdTypePrix)))
                                return "Le type de prix est obligatoire";
                            break;
                        case "PrixTtc":
                            // Zero is accepted only when the price list allows it.
                            if (PrixTtc < 0m || PrixTTCsViewModel.PrixZeroPossible == false && PrixTtc == 0m)
                                return "Le prix est un nombre positif";
                            break;
                        case "PrixTtcStr":
                            decimal prix;
                            if (!decimal.TryParse((m_PrixTtcStr ?? "0").Replace(".", ","), NumberStyles.Number, FrenchCulture.CultureInfo, out prix))
                            {
                                return "Le prix n'est pas un nombre décimal";
                            }
                            break;

                        case "DateDebut":
                        case "DateFin":
                            // Examples: an end date with no start date fails, a start after the
                            // end fails, the same day passes, and no dates at all passes.
                            if (DateFin != null && DateDebut == null)
                                return "La date de début est obligatoire si il y a une date de fin";
                            else if (DateDebut != null && DateFin != null)
                            if (DateDebut > DateFin)
                                return "La date de fin doit succéder à la date de début";
                            break;

                        case "Details":
                            return Details.Error;
                    }
                    return string.Empty;
                }
            }

            #endregion

            #region IEditableObject members

            public void BeginEdit()
            {
                m_BackupIdTypePrix = IdTypePrix;
                m_BackupDateDebut = DateDebut;
                m_BackupDateFin = DateFin;
                m_BackupPrixTtc = PrixTtc;
                // The text is filled from the stored amount, so the dialog shows it with two
                // decimals.
                m_PrixTtcStr = Content.PrixTtc.ToString("0.00", FrenchCulture.CultureInfo);
            }

            public void CancelEdit()
            {
                IdTypePrix = m_BackupIdTypePrix;
                DateDebut = m_BackupDateDebut;
                // DateFin and DateDebut are restored through setters that have no validation, so
                // the order does not matter.
                DateFin = m_BackupDateFin;
                // Restored through the setter, which also refreshes the text.
                PrixTtc = m_BackupPrixTtc;
            }

            public void EndEdit()
            {
            }
            #endregion
        }

        #endregion

        #region DistributeurLinkViewModel

        /// <summary>
        /// Distributor picker for a distribution, with a message requiring a distributor.
        /// </summary>
        public class DistributeurLinkViewModel : SocieteLinkSearchViewModel
        {
            public DistributeurLinkViewModel(EntiteReferenceLibelle model)
                : base(model)
            {
                MustBeSpecifiedMessage = "Distributeur/Diffuseur à définir obligatoirement";
            }

            /// <summary>
            /// Searches with the distributor-specific query view model.
            /// </summary>
            protected override SocieteQueryViewModel CreateQueryViewModel(SocieteQuery model)
            {
                return new DistributeurSimpleSearchViewModel(model);
            }

            /// <summary>
            /// Null when no entity is selected; otherwise a new reference-and-label pair.
            /// </summary>
            public EntiteReferenceLibelle Model
            {
                get
                {
                    if (EntiteReference != null)
                        return new EntiteReferenceLibelle(EntiteReference, Libelle);
                    return null;
                }
            }
        }

        #endregion

        #region DistributionsViewModel

        /// <summary>
        /// Distributions of one market, each with an availability, a distributor and prices.
        /// </summary>
        public class DistributionsViewModel : ToggledRankedListViewModel<DistributionViewModel>, IDataErrorInfo
        {
            private readonly MarcheViewModel m_Marche;

            public DistributionsViewModel(MarcheViewModel marche)
            {
                m_Marche = marche;
                IsVisible = true;
            }

            /// <summary>
            /// A change inside a distribution's prices signals a change of this list.
            /// </summary>
            private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "Details":
                        SignalChanged();
                        break;
                }
            }

            public override bool CanAdd
            {
                get { return true; }
            }

            protected override bool CanEdit(DistributionViewModel item)
            {
                return true;
            }

            protected override void Add()
            {
                // Availability starts from the market's publication date with no previous value.
                // The distributor code and the price list start empty.
                var item = new InformationsCommerciales.LocalDistributionData
                {
                    IdDisponibilite = m_Marche.GetDefaultDisponibilite(),
                    CodeDistributeur = "",
                    PrixData = new List<InformationsCommerciales.LocalPrixData>()
                };
                DistributionViewModel viewModel = new DistributionViewModel(this, item, m_Marche);
                if (EditDialogViewModel.ExecuteDialog("Distribution", viewModel, "Ajout d'une distribution", null, null, true).GetValueOrDefault())
                {
                    // The handler is attached only once the dialog is confirmed.
                    viewModel.PropertyChanged += ViewModel_PropertyChanged;
                    Add(viewModel);
                }
            }

            protected override void Edit(DistributionViewModel item)
            {
                if (EditDialogViewModel.ExecuteDialog("Distribution", item, "Edition d'une distribution", null, null, true).GetValueOrDefault())
                {
                    SignalChanged();
                }
            }

            protected override void Delete(DistributionViewModel item)
            {
                item.PropertyChanged -= ViewModel_PropertyChanged;
                base.Delete(item);
            }

            public void Reload(IEnumerable<InformationsCommerciales.LocalDistributionData> model)
            {
                List.Clear();
                foreach (InformationsCommerciales.LocalDistributionData item in model)
                {
                    var viewModel = new DistributionViewModel(this, item, m_Marche);
                    viewModel.PropertyChanged += ViewModel_PropertyChanged;
                    List.Add(viewModel);
                }
            }

            public string Error
            {
                get
                {
                    return this["List"];
                }
            }
            /// <summary>
            /// Both the column error and the price-requirement error of each distribution are
            /// listed, with no label prefix.
            /// </summary>
            public string this[string columnName]
            {
                get
                {
                    if (columnName == "List")
                    {
                        var result = new StringBuilder();
                        foreach (var item in List)
                        {
                            string error = item.Error;
                            if (!string.IsNullOrEmpty(error))
                            {
                                if (result.Length > 0)
                                    result.AppendLine();
                                result.Append(error);
                            }
                            // ErrorBis is reported only here; a distribution's own Error does not
                            // include it.
                            error = item.ErrorBis;
                            if (!string.IsNullOrEmpty(error))
                            {
                                if (result.Length > 0)
                                    result.AppendLine();
                                result.Append(error);
                            }
                        }
                        return result.ToString();
                    }
                    return string.Empty;
                }
            }
        }

        #endregion

        #region DistributionViewModel

        /// <summary>
        /// One distribution: availability, distributor, distributor code and prices. Its
        /// availability decides whether zero prices are allowed.
        /// </summary>
        public class DistributionViewModel : RankedListItemViewModel<DistributionsViewModel, InformationsCommerciales.LocalDistributionData>, IDataErrorInfo, IEditableObject
        {
            private readonly PrixTTCsViewModel m_Prix;
            private readonly DistributeurLinkViewModel m_Distributeur;
            private byte m_BackupIdDisponibilite;
            private string m_BackupCodeDistributeur;
            /// <summary>
            /// Focus flag for the distributor code field, set true at construction and at each
            /// BeginEdit.
            /// </summary>
            private bool m_IsCodeDistributeurFocused;
            /// <summary>
            /// True while the dialog is open; nested price errors are hidden meanwhile.
            /// </summary>
            private bool m_EditMode;

            public DistributionViewModel(DistributionsViewModel parentViewModel, InformationsCommerciales.LocalDistributionData model, MarcheViewModel marche)
                : base(parentViewModel, model)
            {
                m_Prix = new PrixTTCsViewModel(marche);
                // Prices are loaded from the model's price list.
                m_Prix.Reload(model.PrixData);
                m_Distributeur = new DistributeurLinkViewModel(Content.Distributeur);
                // Zero prices are allowed only while the availability is Promotion. This is kept
                // in step by the IdDisponibilite setter.
                m_Prix.PrixZeroPossible = IdDisponibilite == Disponibilite.AParaitre.GetId();
                // Distributor changes are re-raised so the code rule and the errors update.
                m_Distributeur.PropertyChanged += Distributeur_PropertyChanged;
                m_Prix.PropertyChanged += Prix_PropertyChanged;
                IsCodeDistributeurFocused = true;
            }

            /// <summary>
            /// Flushes each price, and each price's HT lines, into the model.
            /// </summary>
            internal void UpdateModel()
            {
                Content.PrixData.Clear();
                foreach (PrixTTCViewModel prix in m_Prix.List)
                {
                    prix.UpdateModel();
                    Content.PrixData.Add(prix.Content);
                }
            }

            void Prix_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "List":
                        OnPropertyChanged("Details");
                        break;
                }
            }



            /// <summary>
            /// Every distributor notification re-raises Distributeur, and IdSociete also re-raises
            /// CodeDistributeur.
            /// </summary>
            void Distributeur_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "IdSociete":
                        OnPropertyChanged("CodeDistributeur");
                        break;
                }
                OnPropertyChanged("Distributeur");
            }

            public byte IdDisponibilite
            {
                get
                {
                    return Content.IdDisponibilite;
                }
                set
                {
                    if (value != Content.IdDisponibilite)
                    {
                        Content.IdDisponibilite = value;
                        // Kept in step with the availability. Example: switching to AParaitre
                        // allows zero prices, and switching away refuses them again.
                        m_Prix.PrixZeroPossible = IdDisponibilite == Disponibilite.AParaitre.GetId();
                        OnPropertyChanged("IdDisponibilite");
                        OnPropertyChanged("DisponibiliteLibelle");
                        // Details is raised so the list re-reads the price errors under the new
                        // zero rule.
                        OnPropertyChanged("Details");
                    }
                }
            }

            /// <summary>
            /// Example: an availability with label L and code C shows "L (C)".
            /// </summary>
            public string DisponibiliteLibelle
            {
                get
                {
                    var disponibilite = InstanceData.Instance.Enregistrement.GetDisponibilite(IdDisponibilite);
                    return string.Format("{0} ({1})", disponibilite.Libelle, disponibilite.Code);
                }
            }

            public IList<IdCodeLibelle<byte>> DisponibiliteList
            {
                get
                {
                    return InstanceData.Instance.Enregistrement.DisponibiliteList;
                }
            }

            public string CodeDistributeur
            {
                get
                {
                    return Content.CodeDistributeur;
                }
                set
                {
                    if (value != Content.CodeDistributeur)
                    {
                        Content.CodeDistributeur = value;
                        OnPropertyChanged("CodeDistributeur");
                    }
                }
            }

            public bool IsCodeDistributeurFocused
            {
                get
                {
                    return m_IsCodeDistributeurFocused;
                }
                set
                {
                    if (value != m_IsCodeDistributeurFocused)
                    {
                        m_IsCodeDistributeurFocused = value;
                        OnPropertyChanged("IsCodeDistributeurFocused");
                    }
                }
            }

            public DistributeurLinkViewModel Distributeur
            {
                get
                {
                    return m_Distributeur;
                }
            }

            public PrixTTCsViewModel Details { get { return m_Prix; } }
            #region IDataErrorInfo members

            public string Error
            {
                get
                {
                    // ErrorBis is not part of this error.
                    return this.ConcatenatedColumnErrors("IdDisponibilite", "CodeDistributeur", "Distributeur", "Details");
                }
            }

            /// <summary>
            /// Example: availability Disponible with only a launch price reports the error;
            /// AParaitre or Arret never do.
            /// </summary>
            public string ErrorBis
            {
                get
                {
                    // Availabilities other than Promotion and NonCommercialise need a sale,
                    // bookseller-transfer or foreign-catalogue price.
                    if (IdDisponibilite != Disponibilite.AParaitre.GetId() &&
                        IdDisponibilite != Disponibilite.Arret.GetId() &&
                        Details.List.Where(l => l.IdTypePrix == TypePrix.IdPrixVente || l.IdTypePrix == TypePrix.IdPrixCessionLibraire || l.IdTypePrix == TypePrix.IdPrixCatalogueEdEtranger).Count() == 0)
                        return "Prix obligatoire sur disponible";
                    else
                        return null;
                }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "IdDisponibilite":
                            if (InstanceData.Instance.Enregistrement.GetDisponibilite(IdDisponibilite) == null)
                                return "La disponibilité est obligatoire";
                            break;
                        case "CodeDistributeur":
                            // A code typed without a valid distributor is an error. An empty or
                            // whitespace code is not checked.
                            if (StringUtils.IsNonWhiteSpace(CodeDistributeur) && !string.IsNullOrEmpty(Distributeur.Error))
                                return "Si le code distributeur is spécifié, le distributeur doit être défini correctement";
                            break;
                        case "Distributeur":
                            return Distributeur.Error;
                        case "Details":
                            // Nested price errors are suppressed while the distribution dialog is
                            // open, so it can be saved before prices are added.
                            if (!m_EditMode) return Details.Error;
                            break;
                    }
                    return string.Empty;
                }
            }

            #endregion

            #region IEditableObject members

            public void BeginEdit()
            {
                // Set first, so price errors are hidden as soon as the dialog opens.
                m_EditMode = true;
                m_BackupIdDisponibilite = IdDisponibilite;
                m_BackupCodeDistributeur = CodeDistributeur;
                Distributeur.BeginEdit();
                // Focus goes to the distributor code when the dialog opens.
                IsCodeDistributeurFocused = true;
            }

            public void CancelEdit()
            {
                // Leaves edit mode before restoring, so price errors show again.
                m_EditMode = false;
                IdDisponibilite = m_BackupIdDisponibilite;
                CodeDistributeur = m_BackupCodeDistributeur;
                Distributeur.CancelEdit();
            }

            public void EndEdit()
            {
                m_EditMode = false;
                // Commits the distributor picker before its model is copied.
                Distributeur.EndEdit();
                // The link is copied into the model only on commit.
                Content.Distributeur = Distributeur.Model;
            }
            #endregion
        }

        #endregion

        #region MarchesViewModel

        /// <summary>
        /// Markets of one EAN, each with a country, a currency, a publication date, an edition year
        /// and distributions.
        /// </summary>
        public class MarchesViewModel : ToggledRankedListViewModel<MarcheViewModel>, IDataErrorInfo
        {
            /// <summary>
            /// Default-VAT delegate handed to every market.
            /// </summary>
            public readonly Func<decimal> GetDefaultTva;

            public MarchesViewModel(Func<decimal> getDefaultTva)
            {
                GetDefaultTva = getDefaultTva;
                IsVisible = true;
            }

            /// <summary>
            /// A change inside a market's distributions signals a change of this list.
            /// </summary>
            private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "Details":
                        SignalChanged();
                        break;
                }
            }

            public override bool CanAdd
            {
                get { return true; }
            }

            protected override bool CanEdit(MarcheViewModel item)
            {
                return true;
            }

            protected override void Add()
            {
                // New markets default to the euro and France, with no distributions.
                var item = new InformationsCommerciales.LocalMarcheData
                {
                    DistributionData = new List<InformationsCommerciales.LocalDistributionData>(),
                    IdDevise = Constants.Global.Devise.IdEUR,
                    IdPays = Constants.Global.Localite.IdFrance,
                };
                var viewModel = new MarcheViewModel(this, item);
                // The handler is attached only for a confirmed market.
                if (EditDialogViewModel.ExecuteDialog("Marche", viewModel, "Ajout d'un marché", null, null, true).GetValueOrDefault())
                {
                    viewModel.PropertyChanged += ViewModel_PropertyChanged;
                    Add(viewModel);
                }
            }

            protected override void Edit(MarcheViewModel item)
            {
                if (EditDialogViewModel.ExecuteDialog("Marche", item, "Edition d'un marché", null, null, true).GetValueOrDefault())
                {
                    SignalChanged();
                }
            }

            protected override void Delete(MarcheViewModel item)
            {
                item.PropertyChanged -= ViewModel_PropertyChanged;
                base.Delete(item);
            }

            /// <summary>
            /// Every market gets the Details handler, as in Add.
            /// </summary>
            public void Reload(IEnumerable<InformationsCommerciales.LocalMarcheData> model)
            {
                List.Clear();
                foreach (InformationsCommerciales.LocalMarcheData item in model)
                {
                    var viewModel = new MarcheViewModel(this, item);
                    viewModel.PropertyChanged += ViewModel_PropertyChanged;
                    List.Add(viewModel);
                }
            }

            public string Error
            {
                get
                {
                    return this["List"];
                }
            }
            public string this[string columnName]
            {
                get
                {
                    if (columnName == "List")
                    {
                        var result = new StringBuilder();
                        foreach (var item in List)
                        {
                            string error = item.Error;
                            if (!string.IsNullOrEmpty(error))
                            {
                                if (result.Length > 0)
                                    result.AppendLine();
                                // Each failing market is prefixed with its country and currency
                                // labels.
                                result.AppendFormat("{0} {1}: {2}", item.PaysLibelle, item.DeviseLibelle, error);
                            }
                        }
                        return result.ToString();
                    }
                    return string.Empty;
                }
            }
        }
        #endregion

        #region MarcheViewModel

        /// <summary>
        /// One market. Its publication date drives the default availability of its distributions.
        /// </summary>
        public class MarcheViewModel : RankedListItemViewModel<MarchesViewModel, InformationsCommerciales.LocalMarcheData>, IDataErrorInfo, IEditableObject
        {
            private readonly DistributionsViewModel m_Distributions;
            /// <summary>
            /// Backups for CancelEdit; the distributions are not backed up.
            /// </summary>
            private int m_BackupIdPays;
            private int m_BackupIdDevise;
            private DateTime? m_BackupDateParution;
            private int? m_BackupAnneeEdition;
            /// <summary>
            /// Copied from the parent list and read by price lines through their market.
            /// </summary>
            public readonly Func<decimal> GetDefaultTva;

            public MarcheViewModel(MarchesViewModel parentViewModel, InformationsCommerciales.LocalMarcheData model)
                : base(parentViewModel, model)
            {
                // Distributions are built before the delegate is copied; none of their
                // constructors reads it.
                m_Distributions = new DistributionsViewModel(this);
                m_Distributions.Reload(model.DistributionData);
                m_Distributions.PropertyChanged += Distributions_PropertyChanged;
                GetDefaultTva = parentViewModel.GetDefaultTva;
            }

            /// <summary>
            /// Flushes each distribution, and their prices, into the model.
            /// </summary>
            internal void UpdateModel()
            {
                Content.DistributionData.Clear();
                foreach (DistributionViewModel d in m_Distributions.List)
                {
                    d.UpdateModel();
                    Content.DistributionData.Add(d.Content);
                }
            }

            void Distributions_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                switch (e.PropertyName)
                {
                    case "List":
                        OnPropertyChanged("Details");
                        break;
                }
            }

            public int IdPays
            {
                get
                {
                    return Content.IdPays;
                }
                set
                {
                    if (value != Content.IdPays)
                    {
                        Content.IdPays = value;
                        OnPropertyChanged("IdPays");
                        OnPropertyChanged("PaysLibelle");
                    }
                }
            }

            public string PaysLibelle
            {
                get
                {
                    return InstanceData.Instance.Global.GetLocalite(IdPays);
                }
            }

            public IList<IdLibelle<int>> PaysList
            {
                get
                {
                    return InstanceData.Instance.Global.LocaliteList;
                }
            }

            /// <summary>
            /// Price rows listen for IdDevise to refresh their displayed amounts.
            /// </summary>
            public int IdDevise
            {
                get
                {
                    return Content.IdDevise;
                }
                set
                {
                    if (value != Content.IdDevise)
                    {
                        Content.IdDevise = value;
                        OnPropertyChanged("IdDevise");
                        OnPropertyChanged("DeviseLibelle");
                    }
                }
            }

            public string DeviseLibelle
            {
                get
                {
                    return InstanceData.Instance.Global.GetDevise(IdDevise);
                }
            }

            public IList<IdCodeLibelle<int>> DeviseList
            {
                get
                {
                    return InstanceData.Instance.Global.DeviseAndCodeList;
                }
            }

            public DateTime? DateParution
            {
                get
                {
                    return Content.DateParution;
                }
                set
                {
                    if (value != Content.DateParution)
                    {
                        Content.DateParution = value;
                        OnPropertyChanged("DateParution");

                        if (value != null)
                        {
                            // Setting a publication date also sets the edition year to that date's
                            // year. Clearing the date leaves the year as it is.
                            AnneeEdition = value.Value.Year;
                        }
                    }
                }
            }


            public int? AnneeEdition
            {
                get
                {
                    return Content.AnneeEdition;
                }
                set
                {
                    if (value != Content.AnneeEdition)
                    {
                        Content.AnneeEdition = value;
                        OnPropertyChanged("AnneeEdition");
                    }
                }
            }

            /// <summary>
            /// Exposed as Details for the dialog and the error rules.
            /// </summary>
            public DistributionsViewModel Details { get { return m_Distributions; } }

            /// <summary>
            /// Chooses the availability from the publication date and a 15-day window. Before the
            /// first choice (0), a date at least 15 days ahead gives Promotion, otherwise
            /// Commandable. Promotion turns into Commandable once the date is within 15 days, and
            /// any other value turns into Promotion when the date is more than 15 days out.
            /// Example: today plus 20 days gives Promotion; today plus 10 days gives Commandable.
            /// With no date, the previous value is kept.
            /// </summary>
            internal byte GetDefaultDisponibilite(byte prevIdDisponibilite = 0)
            {
                // With no date there is nothing to decide from.
                if (DateParution == null)
                    return prevIdDisponibilite;

                var now = DateTime.Now.Date;
                var plus15 = now.AddDays(15);

                if (prevIdDisponibilite == 0)
                {
                    // Boundary on a first choice: exactly 15 days ahead gives AParaitre, because
                    // the test is >=.
                    if (DateParution.Value >= plus15)
                        return Disponibilite.AParaitre.GetId();
                    else
                        return Disponibilite.Disponible.GetId();
                }

                // From AParaitre, exactly 15 days ahead already gives Disponible, because that
                // test is <=. From any other value, exactly 15 days ahead keeps it, because that
                // test is strict.
                if (prevIdDisponibilite == Disponibilite.AParaitre.GetId())
                {
                    if (DateParution.Value <= plus15)
                        return Disponibilite.Disponible.GetId();
                }
                else if (DateParution.Value > plus15)
                    return Disponibilite.AParaitre.GetId();

                return prevIdDisponibilite;
            }

            #region IDataErrorInfo members

            public string Error
            {
                get
                {
                    // DateLeveeEmbargoDiffusion has no case in the indexer, so it contributes
                    // nothing.
                    return this.ConcatenatedColumnErrors("IdPays", "IdDevise", "DateParution", "AnneeEdition", "Details", "DateLeveeEmbargoDiffusion");
                }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "IdPays":
                            if (IdPays == 0)
                                return "Le pays est obligatoire";
                            break;
                        case "IdDevise":
                            if (IdDevise == 0)
                                return "La devise est obligatoire";
                            break;
                        case "Details":
                            return Details.Error;

                        case "DateParution":
                            // Example: a market with no publication date fails, whatever its
                            // distributions hold.
                            if (DateParution == null)
                                return "La date de parution est un champ obligatoire à la création d'un marché";
                            break;

                        case "AnneeEdition":
                            if (AnneeEdition == null || AnneeEdition.Value == 0)
                                return "L'annee d'édition est un champ obligatoire à la création d'un marché";
                            break;
                    }
                    return string.Empty;
                }
            }
            #endregion

            #region IEditableObject members

            public void BeginEdit()
            {
                m_BackupIdPays = IdPays;
                m_BackupIdDevise = IdDevise;
                m_BackupDateParution = DateParution;
                m_BackupAnneeEdition = AnneeEdition;
            }

            public void CancelEdit()
            {
                IdPays = m_BackupIdPays;
                IdDevise = m_BackupIdDevise;
                // DateParution is restored before AnneeEdition because its setter sets the year
                // from a non-null date. Restoring the year afterwards brings back the saved value.
                DateParution = m_BackupDateParution;
                AnneeEdition = m_BackupAnneeEdition;
            }

            public void EndEdit()
            {
                // Availabilities are recomputed only when the commit changed the date to a
                // non-null value.
                if (DateParution != m_BackupDateParution && DateParution != null)
                {
                    // Example: moving the date from today+5 to today+30 turns a Disponible
                    // distribution into AParaitre.
                    foreach (var item in m_Distributions.List)
                        item.IdDisponibilite = GetDefaultDisponibilite(item.IdDisponibilite);
                }
            }
            #endregion
        }

        #endregion

        #region SerieViewModel

        /// <summary>
        /// One series row: the record's link to a series with part numbers, plus the series' marque
        /// links, used to validate it against the record's marques.
        /// </summary>
        public class SerieViewModel : RankedListItemViewModel<SeriesViewModel>, IDataErrorInfo
        {
            private EnregistrementSerieData m_Model;
            private EntiteReferenceLibelle m_EntiteReference;
            /// <summary>
            /// Shared marque list; the row listens to it until Cleanup.
            /// </summary>
            private readonly MarquesViewModel m_Marques;
            /// <summary>
            /// Active and historical marques of the series, either passed in from Reload's batch
            /// call or fetched one series at a time.
            /// </summary>
            private SerieMarqueLiaisonsData m_SerieMarques;

            public SerieViewModel(SeriesViewModel parentViewModel, MarquesViewModel marques, EnregistrementSerieData model, SerieMarqueLiaisonsData serieMarques)
                : base(parentViewModel)
            {
                m_Model = model;
                m_Marques = marques;
                m_Marques.PropertyChanged += Marques_PropertyChanged;

                //Recherche d'une série pour compléter les informations (liaisons avec les marques)
                if (serieMarques == null)
                {
                    // Uses the first result of a request for one id.
                    using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
                    {
                        // Without preloaded links, one series is fetched with a separate service
                        // call. Reload passes the links in batch instead.
                        m_SerieMarques = serviceHolder.Proxy.GetSerieMarques(new int[] { model.Serie.IdSerie })[0];
                    }
                }
                else
                {
                    m_SerieMarques = serieMarques;
                }

                // Builds the series reference from the model.
                UpdateEntiteReference();
            }

            public SerieViewModel(SeriesViewModel parentViewModel, MarquesViewModel marques, EnregistrementSerieData model)
                : this(parentViewModel, marques, model, null)
            {
            }

            /// <summary>
            /// Uses GetTitle with false as the last argument, while Libelle passes true.
            /// </summary>
            private void UpdateEntiteReference()
            {
                EntiteReference = new EntiteReferenceLibelle(
                    new EntiteReference(Constants.Global.TypeEntite.IdSerie, Model.Serie.IdSerie),
                    Model.GetTitle(false, null, false));
            }

            /// <summary>
            /// Re-raises Libelle so the series error, which reads the marque list, is re-evaluated
            /// by bindings.
            /// </summary>
            private void Marques_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                OnPropertyChanged("Libelle");
            }

            /// <summary>
            /// Must be called when the row is removed. It detaches from the shared marque list,
            /// which outlives the row.
            /// </summary>
            public void Cleanup()
            {
                m_Marques.PropertyChanged -= Marques_PropertyChanged;
            }

            public string Libelle
            {
                get
                {
                    return Model.GetTitle(false, null, true);
                }
            }

            public byte? IdCategorieSerie
            {
                get
                {
                    return Model.Serie.IdCategorie;
                }
            }

            public string CategorieSerieLibelle
            {
                get
                {
                    return InstanceData.Instance.Serie.GetCategorie(IdCategorieSerie);
                }
            }

            public EnregistrementSerieData Model
            {
                get
                {
                    return m_Model;
                }
                // Replacing the model asks the service for the new series' marque links before
                // notifying.
                internal set
                {
                    if (value != m_Model)
                    {
                        m_Model = value;

                        using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
                        {
                            // Changing the series reloads its marque links, so validation uses the
                            // new series.
                            m_SerieMarques = serviceHolder.Proxy.GetSerieMarques(new int[] { value.Serie.IdSerie })[0];
                        }

                        OnPropertyChanged("Model");
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("IdCategorieSerie");
                        OnPropertyChanged("CategorieSerieLibelle");
                        UpdateEntiteReference();
                    }
                }
            }

            public EntiteReferenceLibelle EntiteReference
            {
                get
                {
                    return m_EntiteReference;
                }
                private set
                {
                    if (value != m_EntiteReference)
                    {
                        m_EntiteReference = value;
                        OnPropertyChanged("EntiteReference");
                    }
                }
            }

            private bool m_HasYellowMarker;
            public bool HasYellowMarker
            {
                get
                {
                    return m_HasYellowMarker;
                }
                set
                {
                    if (m_HasYellowMarker != value)
                    {
                        m_HasYellowMarker = value;
                    }
                }
            }

            #region IDataErrorInfo members

            public string Error
            {
                get
                {
                    return this["Libelle"];
                }
            }

            public string this[string columnName]
            {
                get
                {
                    // Example: a series with active marque A and historical marque B passes when
                    // the record lists B, and fails when the record lists only C, naming A.
                    switch (columnName)
                    {
                        case "Libelle":
                            // The series is in error when none of its active or historical marques
                            // is among the record's marques. The message names only the active
                            // marques.
                            if ((from f in m_SerieMarques.Actives.Union(m_SerieMarques.Historiques)
                                 select f.Marque.EntiteReference).Intersect(from f in m_Marques.List
                                                                            select f.Content.EntiteReference).Count() == 0)
                            {
                                if (m_SerieMarques.Actives.Count == 1)
                                    return string.Format("La marque de cette série ({0}) n'existe pas dans la liste des marques de l'enregistrement",
                                        m_SerieMarques.Actives[0].Marque.Libelle);
                                return string.Format("Les marques de cette série ({0}) n'existent pas dans la liste des marques de l'enregistrement",
                                    string.Join(", ", (from f in m_SerieMarques.Actives select f.Marque.Libelle).ToArray()));
                            }
                            break;
                    }
                    return string.Empty;
                }
            }

            #endregion
        }

        #endregion
        #region SerieEditViewModel

        /// <summary>
        /// Dialog model for choosing a series and entering its part numbers. GetModel hands the
        /// result back to the series list.
        /// </summary>
        public class SerieEditViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
        {
            /// <summary>
            /// Backups for CancelEdit.
            /// </summary>
            private LocalSerieData m_BackupSerie;
            private IList<string> m_BackupNumerosParties;
            /// <summary>
            /// Search-or-create view model opened by EditCommand.
            /// </summary>
            private readonly SearchOrCreateNewSerieViewModel m_SerieLink;
            private EnregistrementSerieData m_EnregistrementSerieData;
            /// <summary>
            /// Whether the series link area starts expanded; the add path sets it true.
            /// </summary>
            private bool m_IsSerieLinkExpanded = false;
            private bool m_IsNumeroPartieFocused;

            public ICommand EditCommand { get; private set; }

            public SerieEditViewModel(EnregistrementSerieData enregistrementSerieData, MarquesViewModel marques, HashSet<int> idsPropositions)
            {
                // A null argument starts from an empty link.
                m_EnregistrementSerieData = enregistrementSerieData ?? new EnregistrementSerieData();
                // Gives the search the record's marques and the propositions set that the series
                // list shares.
                m_SerieLink = new SearchOrCreateNewSerieViewModel(marques.List.Select(item => item.Content).ToList(), false, idsPropositions);
                EditCommand = new DelegateCommand(Edit);
            }

            /// <summary>
            /// Builds the dialog for a series picked by id, loading its details first.
            /// </summary>
            public SerieEditViewModel(int idSerie, MarquesViewModel marques, HashSet<int> idsPropositions)
            {
                m_EnregistrementSerieData = new EnregistrementSerieData();
                m_SerieLink = new SearchOrCreateNewSerieViewModel(marques.List.Select(item => item.Content).ToList(), false, idsPropositions);
                EditCommand = new DelegateCommand(Edit);

                using (var serviceHolder = ServiceFactory.CreateService<ISerieService>())
                {
                    // The indexer assumes the service returned this id.
                    LocalSerieData = serviceHolder.Proxy.GetSerieDataDetails(new int[] { idSerie }, false)[idSerie];
                }

                // Puts focus on the part number when the series has parts.
                if (Parties > 0)
                    IsNumeroPartieFocused = true;
            }

            private void Edit()
            {
                // Example: with a title T, the search dialog header reads "Série courante : T".
                if (!string.IsNullOrEmpty(Titre))
                    m_SerieLink.Title = "Série courante : " + Titre;
                else
                    m_SerieLink.Title = string.Empty;

                var dialogResult = EditDialogViewModel.ExecuteDialog("SerieLien", m_SerieLink, "Nouveau lien série", 1300, -1, false);
                // Only a confirmed dialog loads the new series; cancelling keeps the current one.
                if (dialogResult != null && dialogResult.Value == true)
                {
                    var idSerie = m_SerieLink.SerieListData.EntiteReference.Id;
                    using (var serviceHolder = ServiceFactory.CreateService<ISerieService>())
                    {
                        LocalSerieData = serviceHolder.Proxy.GetSerieDataDetails(new int[] { idSerie }, false)[idSerie];
                    }

                    if (Parties > 0)
                        IsNumeroPartieFocused = true;
                }
            }

            public LocalSerieData LocalSerieData
            {
                get
                {
                    return m_EnregistrementSerieData.Serie;
                }
                set
                {
                    // Re-raises every dependent property, since the part count and the title
                    // change with the series.
                    if (value != m_EnregistrementSerieData.Serie)
                    {
                        m_EnregistrementSerieData.Serie = value;
                        OnPropertyChanged("LocalSerieData");
                        OnPropertyChanged("HasNumeroPartie");
                        OnPropertyChanged("HasNumeroSousPartie");
                        OnPropertyChanged("HasNumeroSousSousPartie");
                        OnPropertyChanged("NumeroPartie");
                        OnPropertyChanged("NumeroSousPartie");
                        OnPropertyChanged("NumeroSousSousPartie");
                        OnPropertyChanged("Titre");
                        OnPropertyChanged("Parties");
                    }
                }
            }

            public int Parties
            {
                get
                {
                    // Without a series, the dialog shows one part level.
                    return LocalSerieData == null ? 1 : LocalSerieData.Parties;
                }
            }

            public SearchOrCreateNewSerieViewModel SerieLink
            {
                get
                {
                    return m_SerieLink;
                }
            }

            public EnregistrementSerieData GetModel()
            {
                // The new object shares the series and the part-number list with the edited data.
                return new EnregistrementSerieData
                           {Serie = m_EnregistrementSerieData.Serie, NumerosParties = m_EnregistrementSerieData.NumerosParties};
            }

            #region Numero de parties

            private void SetNumeroPartie(int index, string value)
            {
                // Pads the list with empty strings up to the index, converting it first with
                // EnsureList.
                if (m_EnregistrementSerieData.NumerosParties == null || index >= m_EnregistrementSerieData.NumerosParties.Count)
                {
                    // Example: with no list and index 2, a new list of three empty strings is
                    // built and its third entry is then set.
                    if (m_EnregistrementSerieData.NumerosParties == null)
                        m_EnregistrementSerieData.NumerosParties = new List<string>();
                    else
                        m_EnregistrementSerieData.NumerosParties = CollectionUtils.EnsureList(m_EnregistrementSerieData.NumerosParties);

                    do
                    {
                        m_EnregistrementSerieData.NumerosParties.Add(string.Empty);
                    }
                    while (index >= m_EnregistrementSerieData.NumerosParties.Count);
                }

                m_EnregistrementSerieData.NumerosParties[index] = value;
            }

            private string GetNumeroPartie(int index)
            {
                // Out-of-range or negative indexes read as "", so the fields for absent levels
                // show empty.
                if (m_EnregistrementSerieData.NumerosParties == null || index >= m_EnregistrementSerieData.NumerosParties.Count || index < 0)
                    return string.Empty;
                return m_EnregistrementSerieData.NumerosParties[index];
            }

            public bool HasNumeroPartie
            {
                get
                {
                    return Parties > 0;
                }
            }

            /// <summary>
            /// Example: with three parts, NumeroPartie is index 2, NumeroSousPartie index 1 and
            /// NumeroSousSousPartie index 0.
            /// </summary>
            public string NumeroPartie
            {
                get
                {
                    // The part fields count from the end: NumeroPartie is the last level,
                    // SousPartie the one before it.
                    return GetNumeroPartie(Parties - 1);
                }
                set
                {
                    // Writes only on a real change and re-raises Titre, which includes the
                    // numbers.
                    if (value != GetNumeroPartie(Parties - 1))
                    {
                        SetNumeroPartie(Parties - 1, value);
                        OnPropertyChanged("NumeroPartie");
                        OnPropertyChanged("Titre");
                    }
                }
            }

            public bool IsNumeroPartieFocused
            {
                get
                {
                    return m_IsNumeroPartieFocused;
                }
                set
                {
                    if (value != m_IsNumeroPartieFocused)
                    {
                        m_IsNumeroPartieFocused = value;
                        OnPropertyChanged("IsNumeroPartieFocused");
                    }
                }
            }

            /// <summary>
            /// Shown only for series with two or more parts.
            /// </summary>
            public bool HasNumeroSousPartie
            {
                get
                {
                    return Parties > 1;
                }
            }

            public string NumeroSousPartie
            {
                get
                {
                    return GetNumeroPartie(Parties - 2);
                }
                set
                {
                    if (value != GetNumeroPartie(Parties - 2))
                    {
                        SetNumeroPartie(Parties - 2, value);
                        OnPropertyChanged("NumeroSousPartie");
                        OnPropertyChanged("Titre");
                    }
                }
            }

            /// <summary>
            /// Shown only for series with three or more parts.
            /// </summary>
            public bool HasNumeroSousSousPartie
            {
                get
                {
                    return Parties > 2;
                }
            }

            public string NumeroSousSousPartie
            {
                get
                {
                    return GetNumeroPartie(Parties - 3);
                }
                set
                {
                    if (value != GetNumeroPartie(Parties - 3))
                    {
                        SetNumeroPartie(Parties - 3, value);
                        OnPropertyChanged("NumeroSousSousPartie");
                        OnPropertyChanged("Titre");
                    }
                }
            }

            #endregion

            public string Titre
            {
                get
                {
                    // Without a series, the title asks for one.
                    return m_EnregistrementSerieData.Serie == null ? "A spécifier obligatoirement" : m_EnregistrementSerieData.GetTitle(false, null, true);
                }
            }

            public bool IsSerieLinkExpanded
            {
                get
                {
                    return m_IsSerieLinkExpanded;
                }
                set
                {
                    if (value != m_IsSerieLinkExpanded)
                    {
                        m_IsSerieLinkExpanded = value;
                        OnPropertyChanged("IsSerieLinkExpanded");
                    }
                }
            }
            #region IDataErrorInfo members

            public string Error
            {
                get
                {
                    return this.ConcatenatedColumnErrors("Titre");
                }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "Titre":
                            // The series link is mandatory.
                            if (m_EnregistrementSerieData == null || m_EnregistrementSerieData.Serie == null)
                                return "Le lien vers la série est obligatoire";
                            return string.Empty;
                    }
                    return string.Empty;
                }
            }

            #endregion

            #region IEditableObject members

            public void BeginEdit()
            {
                if (m_EnregistrementSerieData == null)
                {
                    m_BackupSerie = null;
                    m_BackupNumerosParties = null;
                }
                else
                {
                    m_BackupSerie = m_EnregistrementSerieData.Serie;
                    // The part-number list is copied so the dialog edits can be reverted.
                    m_BackupNumerosParties = m_EnregistrementSerieData.NumerosParties == null ? null : new List<string>(m_EnregistrementSerieData.NumerosParties);
                }
                SerieLink.BeginEdit();
            }

            public void CancelEdit()
            {
                SerieLink.CancelEdit();
                // The data object is dropped only when the backup was null, which happens when
                // there was nothing before the edit.
                if (m_BackupSerie == null)
                {
                    m_EnregistrementSerieData = null;
                }
                else
                {
                    // Restores the series and the copied part numbers.
                    m_EnregistrementSerieData.Serie = m_BackupSerie;
                    m_EnregistrementSerieData.NumerosParties = m_BackupNumerosParties;
                }
            }

            public void EndEdit()
            {
                // Commits the search view model as well.
                SerieLink.EndEdit();
            }
            #endregion
        }

        #endregion

        #region SeriesViewModel

        /// <summary>
        /// Series of the record. It validates each series against the marques and the whole list
        /// against the record category, and it reports the picked propositions to the service.
        /// </summary>
        public class SeriesViewModel : RankedListViewModel<SerieViewModel>, IDataErrorInfo
        {
            private readonly MarquesViewModel m_Marques;
            /// <summary>
            /// Ids gathered while picking series. They are sent to the service by CheckPropositions
            /// and cleared after each successful call.
            /// </summary>
            public HashSet<int> m_IdsProposition = new HashSet<int>();
            private readonly int m_IdEnregistrement;
            /// <summary>
            /// Set by Reload and read by the list error checker.
            /// </summary>
            private CategorieEnregistrement m_CategorieEnregistrement;

            public OpenFichesDialogueViewModel OpenFichesDialogue { get; private set; }

            public SeriesViewModel(MarquesViewModel marques, int idEnregistrement)
            {
                m_Marques = marques;
                this.m_IdEnregistrement = idEnregistrement;
                // Dialogue sheets for series.
                OpenFichesDialogue = new OpenFichesDialogueViewModel(m_IdEnregistrement, Constants.Systeme.TypeControleAction.FdCSerie);
                AutoWidthViewModel = new AutoWidthViewModel();
                this.PropertyChanged += SeriesViewModel_PropertyChanged;
            }

            private void SeriesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Force AutoWidthViewModel to calculate the width, which needed if user adds more than one diffuseur, in which case
                // the AutoWidthViewModel isn't calculated.
                AutoWidthViewModel.TriggerAutoWidth();
            }

            public AutoWidthViewModel AutoWidthViewModel { get; private set; }

            protected override bool CanEdit(SerieViewModel item)
            {
                return true;
            }

            protected override void Edit(SerieViewModel item)
            {
                // Edits a copy of the part numbers, so a cancel leaves the row untouched.
                var editSerieViewModel = new SerieEditViewModel(new EnregistrementSerieData
                    {
                        Serie = item.Model.Serie,
                        NumerosParties = item.Model.NumerosParties == null ? null : new List<string>(item.Model.NumerosParties)
                    }, m_Marques, m_IdsProposition);
                // Dialog sized 400 by 240.
                var dialogResult = EditDialogViewModel.ExecuteDialog("SerieEdit", editSerieViewModel, "Changement de série",
                    400, 240, false);
                if (dialogResult != null && dialogResult.Value == true)
                {
                    var enregistrementSerieData = editSerieViewModel.GetModel();
                    foreach (var i in List)
                    {
                        // A series already present elsewhere in the list is refused.
                        if (i != item && enregistrementSerieData.Serie.IdSerie == i.Model.Serie.IdSerie)
                        {
                            UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Information,
                                                     SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK,
                                                     "La série existe déja dans votre liste et ne sera pas modifiée", null);
                            return;
                        }
                    }
                    // Replacing the model fetches the new series' marque links.
                    item.Model = enregistrementSerieData;
                    SignalChanged();
                }
            }

            public override bool CanAdd
            {
                get { return true; }
            }

            protected override void Add()
            {
                // First dialog: search for or create the series.
                var newSerieLink = new SearchOrCreateNewSerieViewModel(m_Marques.List.Select(marque => marque.Content).ToList(), false, m_IdsProposition);
                var dialogResult = EditDialogViewModel.ExecuteDialog("SerieLien", newSerieLink, "Nouveau lien série", 1300, -1, false);
                if (dialogResult != null && dialogResult.Value == true)
                {
                    // Second dialog: part numbers for the chosen series, with the link area
                    // expanded.
                    var editSerieViewModel = new SerieEditViewModel(newSerieLink.SerieListData.EntiteReference.Id, m_Marques, m_IdsProposition)
                    {
                        IsSerieLinkExpanded = true
                    };
                    var serieEditDialogResult = EditDialogViewModel.ExecuteDialog("SerieEdit", editSerieViewModel, "Nouvelle série", 400,
                        200, false);
                    if (serieEditDialogResult != null && serieEditDialogResult.Value == true)
                    {
                        var enregistrementSerieData = editSerieViewModel.GetModel();
                        foreach (var i in List)
                        {
                            // Unlike Edit, every row is compared, since the new one is not listed
                            // yet.
                            if (i.Model.Serie.IdSerie == enregistrementSerieData.Serie.IdSerie)
                            {
                                UIVisualizerService.Show(SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Information,
                                                         SynoVex.Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK,
                                                         "La série existe déja dans votre liste et ne sera pas ajoutée", null);
                                return;
                            }
                        }
                        // Built without links, so the row fetches its series' marque links itself.
                        Add(new SerieViewModel(this, m_Marques, enregistrementSerieData));
                    }
                }
            }

            protected override void Delete(SerieViewModel item)
            {
                // Detaches the row from the shared marque list before removal.
                item.Cleanup();
                base.Delete(item);
            }

            public void Reload(IList<EnregistrementSerieData> model, CategorieEnregistrement categorieEnregistrement)
            {
                List.Clear();
                // The category is kept even when the model is null.
                m_CategorieEnregistrement = categorieEnregistrement;
                if (model != null)
                {
                    IList<SerieMarqueLiaisonsData> marques;

                    using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
                    {
                        // One batch call. The results are assumed to come back in the same order
                        // as model, since they are paired by index.
                        marques = serviceHolder.Proxy.GetSerieMarques(model.Select(item => item.Serie.IdSerie).ToArray());
                    }

                    // Rows are paired with the batch result by index.
                    for (int i = 0, n = model.Count; i < n; i++)
                        List.Add(new SerieViewModel(this, m_Marques, model[i], marques[i]));
                }
            }

            public void CheckPropositions()
            {
                // No call when nothing was picked.
                if (m_IdsProposition.Count == 0)
                    return;

                using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
                {
                    serviceHolder.Proxy.CheckPropositionsSeries(m_IdsProposition);
                }

                // Cleared only after the call returns, so a failure keeps the ids for the next
                // attempt.
                m_IdsProposition.Clear();
            }

            #region IDataErrorInfo Members

            public string Error
            {
                get
                {
                    return this["List"];
                }
            }

            public string this[string columnName]
            {
                get
                {
                    switch (columnName)
                    {
                        case "List":

                            var result = new StringBuilder();
                            // A fresh checker on each read, built with the record category.
                            var checker = new EnregistrementLiaisonSerieChecker(m_CategorieEnregistrement);
                            foreach (var item in List)
                            {
                                string error = item.Error;
                                if (!string.IsNullOrEmpty(error))
                                {
                                    // Each series error is prefixed with its title.
                                    result.AppendLine("{0}: {1}", item.Libelle, error);
                                }

                                // Category checks cover the whole list; the checker reports its
                                // findings from Done().
                                checker.AddCatégorieSérie(item.IdCategorieSerie);
                            }

                            // The list-wide category messages follow the row errors.
                            foreach (string item in checker.Done())
                            {
                                result.AppendLine(item);
                            }

                            // Strips the final line break, but only when more than the break
                            // itself is present.
                            if (result.Length > Environment.NewLine.Length)
                            {
                                result.Length -= Environment.NewLine.Length;
                            }

                            return result.ToString();
                    }
                    // Other columns return null rather than an empty string.
                    return null;
                }
            }

            #endregion
        }

        #endregion

        #endregion
    }
}
