/*
 * Drives an editable list of EAN rows for a lot. DescriptionListViewModel holds the caller's list
 * of DescriptionListData, shows it newest-first with a blank entry row on top, and reports saves,
 * deletes and lookups to its IDescriptionViewModel parent. An EAN reaching 13 characters, or the
 * enter command, goes through a 250 ms debounce into DispatchEANEnter. That method validates the
 * EAN, warns about other lots and baskets, links the row to an enregistrement or marque (directly,
 * from a per-segment memory, or through a selector dialog), sets its flux and Dilicom data, saves
 * it and adds a new blank row. Each ItemViewModel wraps one DescriptionListData: flags and dates
 * write straight into that shared instance and save through the parent, while display fields are
 * refilled by LoadEnregistrement from a background load. Because the list and its rows share the
 * same DescriptionListData instances, a change made through a row is already in m_Model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Blob;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    /// <summary>
    /// Keeps two views of the same rows in step: m_Model in entry order, oldest first, and the
    /// inherited List of ItemViewModel in reverse order, newest first. The blank entry row
    /// therefore sits last in m_Model and first in List. That is why selection index 0 is the row
    /// where the next EAN is typed, and why the neighbour checks look at List index 1.
    /// </summary>
    public class DescriptionListViewModel : RankedListViewModel<DescriptionListViewModel.ItemViewModel>
    {
        #region private members
        IDescriptionViewModel m_ParentViewModel;
        IList<DescriptionListData> m_Model;
        int m_SelectedIndex;
        /// <summary>
        /// Remembers, per eanData.Segment, the Id of the marque last picked in the selector dialog
        /// (an Id, not a list position). Later EANs of the same segment with several candidates
        /// then get that marque without reopening the dialog.
        /// </summary>
        Dictionary<string, int> m_Segment2IndexMarque;
        /// <summary>
        /// Lot type given by the caller; DispatchEANEnter runs the date-based flux choice only when
        /// it equals 18, and gives every new row flux 0 otherwise.
        /// </summary>
        byte m_TypeLot;
        /// <summary>
        /// The blank row created by AppendEmptyRow; HasTDMChanged and HasCommunicationChanged copy
        /// flags onto it. It is null until the first append, and it keeps pointing at the last
        /// blank row created until AppendEmptyRow makes a new one.
        /// </summary>
        ItemViewModel m_EmptyRow;
        /// <summary>
        /// Backing values for the all-rows toggles; each setter pushes its value to every row.
        /// </summary>
        bool m_HasAllTDM;
        bool m_HasAllCouverture;
        bool m_HasAllCommunication;
        bool m_IsScanDirect;
        /// <summary>
        /// Set by AppendEmptyRow so the view can bring the selected blank row into view; nothing in
        /// this class clears it.
        /// </summary>
        public bool ScrollToSelected { get; set; }

        #endregion
        /// <summary>
        /// Debounce timer for EAN entry. This first instance is never started; EANEnter replaces it
        /// on every call and DispatchEANEnter stops the current one.
        /// </summary>
        DispatcherTimer m_Timer = new DispatcherTimer();

        /// <summary>
        /// The model list is the caller's own instance and is changed in place by AppendEmptyRow
        /// and EANDelete, so rows added or removed here are visible to whoever holds it. Reload
        /// runs after the fields are set because AppendEmptyRow reads m_Model and sets
        /// SelectedIndex.
        /// </summary>
        public DescriptionListViewModel(IDescriptionViewModel parentViewModel, IList<DescriptionListData> model, byte typeLot)
        {
            m_ParentViewModel = parentViewModel;
            m_Model = model;
            m_Segment2IndexMarque = new Dictionary<string, int>();
            m_TypeLot = typeLot;
            m_EmptyRow = null;

            Reload();
        }

        public IDescriptionViewModel Parent
        {
            get { return m_ParentViewModel; }
        }

        /// <summary>
        /// Keeps one blank entry row. A new one is added only when the list is empty or its last
        /// entry has a non-blank EAN after trimming. The new row copies HasTDM and HasCommunication
        /// from that last entry, so if the previous scan had HasTDM true the next one starts true.
        /// It goes at the end of m_Model but at index 0 of List, and selection moves to index 0
        /// whether or not a row was added.
        /// </summary>
        private void AppendEmptyRow()
        {
            DescriptionListData descriptionLastlistData = m_Model.LastOrDefault();

            if (descriptionLastlistData == null
                    || descriptionLastlistData.EanNatif.Trim() != String.Empty)
            {
                m_Model.Add(new DescriptionListData
                    {
                        EanNatif = "",
                        HasTDM = descriptionLastlistData != null ? descriptionLastlistData.HasTDM : false,
                        HasCommunication = descriptionLastlistData != null ? descriptionLastlistData.HasCommunication : false,
                        IsDeletable = true
                    });

                m_EmptyRow = new ItemViewModel(m_Model.LastOrDefault(), this);

                List.Insert(0, m_EmptyRow);
            }
            ScrollToSelected = true;
            SelectedIndex = 0;
        }

        /// <summary>
        /// LINQ Reverse yields the entries backwards without reordering m_Model. With entries A, B,
        /// C the rows become C, B, A, and AppendEmptyRow then puts a blank row above C unless C is
        /// already blank.
        /// </summary>
        private void Reload()
        {
            List.Clear();

            foreach (var descriptionListData in m_Model.Reverse())
            {
                List.Add(new ItemViewModel(descriptionListData, this));
            }

            AppendEmptyRow();
        }

        private void Save(ItemViewModel item)
        {
            m_ParentViewModel.Save(item);
        }

        /// <summary>
        /// Only the row directly under the blank row passes its HasTDM on. That row sits at List
        /// index 1 and is the most recently entered EAN, so the next entry inherits the latest
        /// choice. Changes on older rows, or with no blank row or a single row, are ignored.
        /// </summary>
        private void HasTDMChanged(ItemViewModel item)
        {
            if (m_EmptyRow == null || List.Count <= 1 || List.ElementAt(1) != item)
                return;

            m_EmptyRow.HasTDM = item.HasTDM;
        }

        /// <summary>
        /// Same rule as HasTDMChanged, applied to HasCommunication.
        /// </summary>
        private void HasCommunicationChanged(ItemViewModel item)
        {
            if (m_EmptyRow == null || List.Count <= 1 || List.ElementAt(1) != item)
                return;

            m_EmptyRow.HasCommunication = item.HasCommunication;
        }

        /// <summary>
        /// Selection is cleared first so the view does not keep pointing at the row being removed.
        /// The row leaves both m_Model and List before the parent is told to delete its data.
        /// AppendEmptyRow then adds a new blank row when the deleted row was the blank one, because
        /// the last model entry is then a filled one or nothing, and reselects index 0.
        /// </summary>
        private void EANDelete(ItemViewModel item)
        {
            SelectedIndex = -1;

            m_Model.Remove(item.Model);
            List.Remove(item);

            m_ParentViewModel.Delete(item.Model);

            AppendEmptyRow();
        }

        /// <summary>
        /// Re-runs the enregistrement or marque choice for an existing row. It selects that row,
        /// looks its EAN up through the parent, opens the selector dialog with the result, saves
        /// the row whatever the dialog answer, and moves selection back to the blank row at index
        /// 0. Unlike DispatchEANEnter it repeats none of the EAN checks.
        /// </summary>
        private void EANEdit(ItemViewModel item)
        {
            SelectedIndex = List.IndexOf(item);

            string eanToEdit = item.EanNatif;
            var eanData = m_ParentViewModel.Search(eanToEdit);

            EnregistrementMarqueSelector(eanData, item);

            m_ParentViewModel.Save(item);

            SelectedIndex = 0;
        }

        /// <summary>
        /// Pour les longs scanc, on avait des problèmes de vitesse de saisie assez élevés.
        /// Nous avons décidé de temporiser au bout d'un certain temps le comportement réel de ce qu'on fait
        /// à un scan. Ceci permet également lors d'un copier/coller qui ponctuellement peut être assez long.
        /// de n'avoir qu'un appel net et non hatchée pendant le temps nécessaire
        /// </summary>
        /// <param name="item"></param>
        private void EANEnter(ItemViewModel item)
        {
            // Each call discards the pending timer, so within a burst of calls only the last one
            // reaches DispatchEANEnter, 250 ms after it. ContextIdle priority places the tick
            // below input and rendering work on the dispatcher.
            if (m_Timer != null)
            {
                m_Timer.Stop();
            }
            m_Timer = new DispatcherTimer(DispatcherPriority.ContextIdle) { Interval = TimeSpan.FromMilliseconds(250) };
            // The lambda captures the item, so the tick processes the row that called last, even
            // if it is not the selected one.
            m_Timer.Tick += (object s, EventArgs a) => DispatchEANEnter(item);
            m_Timer.Start();
        }

        /// <summary>
        /// Runs once per debounced entry, in three stages. First come checks that reject the EAN:
        /// each shows a message, clears the row's EAN and returns. Then come warnings that are
        /// shown but let the entry go on. Last, the row is linked, given a flux and Dilicom data,
        /// saved, and a new blank row is appended. Clearing EanNatif to "" goes through the setter,
        /// but being shorter than 13 characters it does not start another entry.
        /// </summary>
        private void DispatchEANEnter(ItemViewModel item)
        {
            // Stopped first so the timer does not tick again for this same entry while the dialogs
            // below are open.
            m_Timer.Stop();
            string ean = item.EanNatif;

            // A row cleared back to blank is ignored without a message.
            if (ean.Length == 0)
                return;

            double eanNumeric;

            // Needs exactly 13 characters that parse as a number; 12 or 14 digits, or letters, are
            // rejected.
            if (ean.Length != 13 || !double.TryParse(ean, out eanNumeric))
            {
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "EAN invalide", "EAN");
                item.EanNatif = "";
                return;
            }

            // eanKey is the computed check character; when it is null the key test is skipped.
            // Example: for 9782070360025 with a computed key of '4', newean is the first twelve
            // characters plus '4', giving 9782070360024, and the user chooses between accepting it
            // and typing another EAN.
            var eanKey = IsbnEanUtils.GetEanCheckDigit(ean);

            if (eanKey != null && ean[12] != eanKey)
            {
                string newean = ean.Substring(0, 12) + eanKey;

                if (UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.YesNo,
                    "EAN erroné.\r\nVoulez-vous corriger cet EAN en modifiant sa clef de contrôle ?\r\n" +
                    "Oui, j'accepte cette modification\r\nNon, je saisis un autre EAN", "EAN erroné") == MessageBoxReply.Yes)
                {
                    item.EanNatif = ean = newean;
                    // The 13-character setter restarted the timer; this entry is already being processed.
                    m_Timer.Stop();
                }
                else
                {
                    item.EanNatif = "";
                    return;
                }
            }

            // Duplicate check against every other entry of this list, using the EAN after any key
            // correction; the row's own model is excluded so it does not match itself.
            if (m_Model.Any(i => i != item.Model && i.EanNatif == ean))
            {
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "EAN déjà dans la liste", "EAN");
                item.EanNatif = "";
                return;
            }

            // One lookup gives everything below reads about this EAN: its enregistrements,
            // marques, segment, lots, baskets and cover.
            LotEANData eanData = m_ParentViewModel.Search(ean);

            // Any enregistrement from the FluxAuto source rejects the EAN outright. The supplier
            // of the first such enregistrement is looked up for the message; if that lookup
            // throws, the exception is ignored and the placeholder "?" is kept.
            if (eanData.EnregistrementsList.Any(e => e.IdSource == GlobalExtensions.GetId(Source.FluxAuto)))
            {   // Cas particulier du flux auto
                string fournisseur = "?";
                try
                {
                    byte idFournisseur = eanData.EnregistrementsList.Where(e => e.IdSource == GlobalExtensions.GetId(Source.FluxAuto))
                        .Select(e => e.IdFournisseur).FirstOrDefault();
                    SystemeExtensions.FournisseurDict.TryGetValue(idFournisseur, out fournisseur);
                }
                catch (Exception) { }
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, 
                    String.Format("Notice déjà présente dans FluxAuto ({0})", fournisseur), "EAN");
                item.EanNatif = "";
                return;
            }

            // The three flags are computed on the full marque list, before the filtering below.
            var exportCa = eanData.MarquesList.Any(m => m.Perimetre.IdNationalite == Constants.Global.Localite.IdCanada);
            var exportRGPD = eanData.MarquesList.Any(m => m.Perimetre.CoordonneesPersonnelles);
            // True when at least one marque is outside the Welnolia perimeter, despite the name.
            var inPerimetreWelnolia = eanData.MarquesList.Any(m => !m.Perimetre.PerimetreWelnolia);

            // A single marque flagged CoordonneesPersonnelles rejects the EAN, even when other
            // marques would be acceptable.
            if (exportRGPD)
            {
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Coordonnées de la marque masquées à l'export", "EAN");
                item.EanNatif = "";
                return;
            }

            // Canadian marques and marques outside the Welnolia perimeter are dropped and the rest
            // kept. The EAN is rejected only when nothing is left, and the message names the
            // Canadian case first when both apply. Example: marques A (Canada) and B (in
            // perimeter) leave just B, and processing goes on with B.
            if (exportCa || inPerimetreWelnolia)
            {
                eanData.MarquesList = eanData.MarquesList
                    .Where(mlpd => mlpd.Perimetre.IdNationalite != Constants.Global.Localite.IdCanada)
                    .Where(mlpd => mlpd.Perimetre.PerimetreWelnolia)
                    .ToList();

                if (eanData.MarquesList.Count == 0)
                {
                    if (exportCa)
                    {
                        UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Marque liée à un acteur juridique canadien", "EAN");
                    }
                    else if (inPerimetreWelnolia)
                    {
                        UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Marque hors périmètre Welnolia", "EAN");
                    }
                    item.EanNatif = "";
                    return;
                }
            }

            // Removing the current lot keeps the row's own lot out of the "already in lot" warning
            // below.
            if (eanData.LotsList != null && eanData.IdLot != null)
            {      // Suppression du lot en cours
                eanData.LotsList = eanData.LotsList
                .Where(l => l.Id != eanData.IdLot.Value).ToList();
            }

            // Baskets take precedence: if the EAN is in any basket, the lot warning is not shown.
            // Only the row's own basket IdPanier rejects it. Other baskets produce a warning,
            // singular for one id and a comma-joined list otherwise, e.g. "EAN déjà présent dans
            // les paniers 12, 40".
            if (eanData.PaniersList != null && eanData.PaniersList.Count > 0)
            {
                if (eanData.IdPanier != null && eanData.PaniersList.Contains(eanData.IdPanier.Value))
                {
                    UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "EAN déjà dans le panier via un autre utilisateur", "EAN");
                    item.EanNatif = "";
                    return;
                }
                if (eanData.PaniersList.Count == 1)
                {
                    UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK,
                        String.Format("EAN déjà présent dans le panier {0}", eanData.PaniersList[0])
                        , "EAN");
                }
                else
                {
                    UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK,
                        String.Format("EAN déjà présent dans les paniers {0}", string.Join(", ", eanData.PaniersList.Select(i => i.ToString())))
                        , "EAN");
                }
            }
            else if (eanData.LotsList != null && eanData.LotsList.Count > 0)
            {
                // One line per other lot, with its category label, lot id and creator code, joined
                // by line breaks into a single message.
                var sb = new StringBuilder();
                foreach (var lot in eanData.LotsList)
                {
                    if (sb.Length > 0)
                        sb.AppendLine();
                    sb.Append(String.Format("EAN déjà présent dans le lot {0} n°{1} - {2}",
                        InstanceData.Instance.Lot.Categorie.GetLibelle(lot.IdCategorie), lot.Id,
                        InstanceData.Instance.Systeme.UtilisateurData.GetCode(lot.IdUtilisateurCRE)));
                }
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, sb.ToString(), "EAN");
            }

            // Warning only. When any enregistrement is LivreEnMain, the code of the first non-null
            // IdRedacteurLivreEnMain is added in brackets if there is one.
            if (eanData.EnregistrementsList.Any(e => e.LivreEnMain))
            {
                int? idRedacteur = eanData.EnregistrementsList.Where(e => e.IdRedacteurLivreEnMain != null).Select(e => e.IdRedacteurLivreEnMain).FirstOrDefault();
                StringBuilder str = new StringBuilder();
                str.Append("EAN contrôlé LEM");
                if (idRedacteur != null)
                    str.Append(" (").Append(InstanceData.Instance.Systeme.UtilisateurData.GetCode(idRedacteur.Value)).Append(")");
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, str.ToString(), "EAN");
            }

            // Warning only, shown when any enregistrement lacks a résumé; the same flag is read
            // again in the flux choice below.
            if (eanData.EnregistrementsList.Count() > 0)
            {
                if (eanData.EnregistrementsList.Any(e => e.isMissingResume))
                {
                    StringBuilder str = new StringBuilder();
                    str.Append("Enregistrement sans résumé");

                    UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, str.ToString(), "EAN");
                }
            }

            // Warning only. For EANs starting with 978 or 979, an empty marque list (after the
            // filtering above) is reported as an unknown marque.
            if (ean.StartsWith("978") || ean.StartsWith("979"))
            {
                if (eanData.MarquesList.Count() == 0)
                {
                    StringBuilder str = new StringBuilder();
                    str.Append("Marque inconnue");

                    UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, str.ToString(), "EAN");
                }
            }
            
            // From here the EAN is accepted. The cover and the HasEnregistrements and HasMarques
            // flags are set from the lookup. SetImagette ignores a null cover, while HasCouverture
            // becomes false and saves through its setter when it changes.
            var data = item.Model;

            item.SetImagette(eanData.CouvertureViaEan);
            item.HasCouverture = eanData.CouvertureViaEan != null;
            data.HasEnregistrements = eanData.EnregistrementsList.Count != 0;
            data.HasMarques = eanData.MarquesList.Count != 0;

            // Exactly one enregistrement is linked directly, and no enregistrement with exactly
            // one marque takes that marque. Otherwise, when there is any candidate, a marque
            // remembered for this segment is reused, even when enregistrements exist too, and the
            // selector dialog opens only when no memory applies. If the remembered Id is not in
            // the list, nothing is set and no dialog opens. With no enregistrement and no marque
            // the row stays unlinked.
            if (eanData.EnregistrementsList.Count == 1)
            {
                SetEnregistrement(eanData.EnregistrementsList[0], item);
            }
            else if (eanData.EnregistrementsList.Count == 0 && eanData.MarquesList.Count == 1)
            {
                item.SetMarque(eanData.MarquesList[0].Libelle.Id, eanData.MarquesList[0].Libelle.Libelle);
            }
            else if (eanData.EnregistrementsList.Count != 0 || eanData.MarquesList.Count != 0)
            {
                if (eanData.MarquesList.Count != 0 && m_Segment2IndexMarque.ContainsKey(eanData.Segment))
                {
                    int idMarque = m_Segment2IndexMarque[eanData.Segment];
                    var marque = eanData.MarquesList.SingleOrDefault(m => m.Libelle.Id == idMarque);
                    if (marque != null)
                    {
                        item.SetMarque(marque.Libelle.Id, marque.Libelle.Libelle);
                    }
                }
                else
                {
                    EnregistrementMarqueSelector(eanData, item);
                }
            }

            // Reads data.IdEnregistrement, which the linking step above may just have set. For lot
            // type 18, a linked row with enregistrements uses the first one's publication date.
            // The exception is when some enregistrement lacks a résumé and the linked fiche exists
            // with a category other than 11: that forces flux 1. An unlinked row gets flux 2, and
            // a linked row whose lookup returned no enregistrement keeps its current flux. Every
            // other lot type gets flux 0.
            if (m_TypeLot == 18)
            {
                if (data.IdEnregistrement != null)
                {
                    if (eanData.EnregistrementsList.Count() > 0)
                    {
                        // Recuperation des dates de paru
                        var dateParu = eanData.EnregistrementsList.FirstOrDefault().DatesParution;
                        if (!(eanData.EnregistrementsList.Any(e => e.isMissingResume)))
                        {
                            DeterminerFluxSelonDateParution(item, dateParu);
                        }
                        else
                        {
                            // verification si notice source = ObvoLio
                            EnregistrementFiche ef = GetEnregistrementFiche(data.IdEnregistrement.Value);

                            if (ef != null && ef.IdCategorie != 11)
                            {
                                item.SetFlux(1);
                            }
                            else
                            {
                                // dans les autres cas on détermine le flux en fonction des dates de paru
                                DeterminerFluxSelonDateParution(item, dateParu);
                            }
                        }
                    }
                }
                else
                {
                    item.SetFlux(2);
                }
            }
            else
            {
                item.SetFlux(0);
            }

            // The row is stamped with the current user's id before it is saved.
            item.IdUtilisateurCreation = CustomPrincipal.ClientPrincipal.Id;

            // Recuperer les données DILICOM
            if (!string.IsNullOrEmpty(item.EanNatif))
            {
                DescriptionDilicomData ddData = GetDescriptionDilicomData(item.EanNatif);
                if (ddData != null)
                {
                    item.DatesParution = ddData.DateParution;
                    item.HasDateParution = true;
                    item.Prix = Math.Round(decimal.Parse(ddData.Prix), 2).ToString();
                    item.HasEnregistrements = false;
                }
                else
                {
                    item.HasDateParution = false;
                }
            }

            // Saved last, once link, flux and dates are set; a new blank row is then appended and
            // selected for the next scan.
            m_ParentViewModel.Save(item);

            AppendEmptyRow();
        }

        /// <summary>
        /// Compares the publication date with now, time of day included, using a seven-day window.
        /// Example with now at noon on the 10th: a date on the 1st is more than seven days old and
        /// gives flux 4, and the 20th is more than seven days ahead and gives 3. The 12th, the
        /// exact edge at noon on the 3rd, or no date all give 2.
        /// </summary>
        private void DeterminerFluxSelonDateParution(ItemViewModel item, DateTime? dateparu)
        {
            if (dateparu != null)
            {
                if (DateTime.Now.AddDays(-7) > dateparu)
                {
                    item.SetFlux(4);
                }
                else if (DateTime.Now.AddDays(7) < dateparu)
                {
                    item.SetFlux(3);
                }
                else
                {
                    item.SetFlux(2);
                }
            }
            else
            {
                item.SetFlux(2);
            }
        }

        /// <summary>
        /// Opens a service proxy for this one call, and the using block disposes the holder once
        /// the result is returned. A null result is read by the caller as no Dilicom data.
        /// </summary>
        private DescriptionDilicomData GetDescriptionDilicomData(string EAN)
        {
            using (ServiceHolder<ILotService> serviceHolder = ServiceFactory.CreateService<ILotService>())
            {
                return serviceHolder.Proxy.GetDescriptionDilicomData(EAN);
            }
        }

        /// <summary>
        /// Same one-call pattern as GetDescriptionDilicomData; DispatchEANEnter checks the result
        /// for null.
        /// </summary>
        private EnregistrementFiche GetEnregistrementFiche(int IdEnregistrement)
        {
            using (ServiceHolder<IEnregistrementDomainService> serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
            {
                return serviceHolder.Proxy.GetEnregistrementFiche(IdEnregistrement);
            }
        }

        /// <summary>
        /// Opens a modal dialog listing the lookup's enregistrements and marques for this row.
        /// BeginEdit comes before the dialog, and the answer decides between EndEdit and
        /// CancelEdit. On OK, a chosen enregistrement index wins over a chosen marque index, and a
        /// marque choice is also remembered for the segment. OK with neither chosen unlinks the
        /// row. On Cancel or a null answer, nothing here changes the row.
        /// </summary>
        private void EnregistrementMarqueSelector(LotEANData eanData, ItemViewModel item)
        {
            var enregistrementList = new EnregistrementMarqueSelectorViewModel(eanData, item.Model);
            enregistrementList.BeginEdit();
            var dialogViewModel = new EditDialogViewModel(enregistrementList);
            enregistrementList.ParentDialog = dialogViewModel;
            bool? answer = UIVisualizerService.ShowDialog("EnregistrementMarqueSelector", "Choisir un enregistrement ou une marque",
                                                          "NoScrollEditDialogWindow", dialogViewModel, 1000, 600);

            if (answer == true)
            {
                enregistrementList.EndEdit();
            }
            else
            {
                enregistrementList.CancelEdit();
            }

            if (answer == true)
            {
                if (enregistrementList.IndexEnregistrement >= 0)
                {
                    var enregistrementData = eanData.EnregistrementsList[enregistrementList.IndexEnregistrement];
                    SetEnregistrement(enregistrementData, item);
                }
                else if (enregistrementList.IndexMarque >= 0)
                {
                    int idMarque = eanData.MarquesList[enregistrementList.IndexMarque].Libelle.Id;
                    item.SetMarque(idMarque, eanData.MarquesList[enregistrementList.IndexMarque].Libelle.Libelle);
                    m_Segment2IndexMarque[eanData.Segment] = idMarque;
                }
                else
                {
                    item.ClearEnregistrementAndMarque();
                }
            }
        }

        /// <summary>
        /// Shows one warning per flag that applies (cancelled publication, not accessible,
        /// embargo), possibly three in a row, and links the enregistrement to the row regardless.
        /// </summary>
        private void SetEnregistrement(LotEANData.EnregistrementData enrData, ItemViewModel item)
        {
            if (enrData.ParutionAnnulee)
            {
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Enregistrement Parution Annulée", "EAN");
            }
            if (enrData.EmpecherAccessibilite)
            {
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Enregistrement non accessible", "EAN");
            }
            if (enrData.HasDateEmbargo)
            {
                UIVisualizerService.Show(MessageBoxKind.Warning, MessageBoxReply.OK, "Enregistrement Embargo", "EAN");
            }

            item.SetEnregistrement(enrData.IdEnregistrement, enrData.HasCouverture);
        }

        #region public properties

        /// <summary>
        /// Raises PropertyChanged even when the value does not change, so reassigning 0 after a new
        /// row still notifies bindings.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
            set
            {
                if (value != m_SelectedIndex)
                {
                    m_SelectedIndex = value;
                }

                OnPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// Pushes the value to every row, blank row included. A row's own HasTDM setter already
        /// saves it when the value changes and its EAN is not empty, and rows with an IdIsu are
        /// also saved here. The row below the blank row also hands the value to the blank row
        /// through HasTDMChanged.
        /// </summary>
        public bool HasAllTDM
        {
            get { return m_HasAllTDM; }
            set
            {
                if (HasAllTDM != value)
                {
                    m_HasAllTDM = value;
                    OnPropertyChanged("HasAllTDM");

                    foreach (var itemList in List)
                    {
                        itemList.HasTDM = m_HasAllTDM;

                        if (itemList.IdIsu != null)
                            Save(itemList);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as HasAllTDM for the cover flag, with no hand-off to the blank row.
        /// </summary>
        public bool HasAllCouverture
        {
            get { return m_HasAllCouverture; }
            set
            {
                if (HasAllCouverture != value)
                {
                    m_HasAllCouverture = value;
                    OnPropertyChanged("HasAllCouverture");

                    foreach (var itemList in List)
                    {
                        itemList.HasCouverture = m_HasAllCouverture;

                        if (itemList.IdIsu != null)
                            Save(itemList);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as HasAllTDM; the hand-off to the blank row goes through
        /// HasCommunicationChanged.
        /// </summary>
        public bool HasAllCommunication
        {
            get { return m_HasAllCommunication; }
            set
            {
                if (HasAllCommunication != value)
                {
                    m_HasAllCommunication = value;
                    OnPropertyChanged("HasAllCommunication");

                    foreach (var itemList in List)
                    {
                        itemList.HasCommunication = m_HasAllCommunication;

                        if (itemList.IdIsu != null)
                            Save(itemList);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern; turning it on also moves each row to flux 1 through the row setter, which
        /// recomputes that row's planned delivery date.
        /// </summary>
        public bool IsScanDirect
        {
            get { return m_IsScanDirect; }
            set
            {
                if (IsScanDirect != value)
                {
                    m_IsScanDirect = value;
                    OnPropertyChanged("IsScanDirect");

                    foreach (var itemList in List)
                    {
                        itemList.IsScanDirect = m_IsScanDirect;

                        if (itemList.IdIsu != null)
                            Save(itemList);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Wraps one DescriptionListData. Model-backed properties (EAN, flags, flux, dates) write
        /// straight to that instance and save, while display properties such as title, authors,
        /// marques and price live only here and are refilled by LoadEnregistrement. Commands
        /// forward to the parent list's private handlers.
        /// </summary>
        public class ItemViewModel : RankedListItemViewModel<DescriptionListViewModel>, IDataErrorInfo
        {
            DescriptionListData m_Model;

            readonly BackgroundProcessViewModel m_BackgroundProcess;
            readonly DisponibiliteViewModel m_DisponibiliteVM;
            /// <summary>
            /// AutoResetEvent signalled by the Set...Data methods when a load completes;
            /// LoadEnregistrement waits on it before starting another load.
            /// </summary>
            readonly EventWaitHandle m_Event;

            const string s_ElementsDeCouvertureWindowName = "DescriptionListImageWindow";

            /// <summary>
            /// Everything LoadEnregistrement uses (background process, event, availability and
            /// file-format view models) is created before it runs. The model's own cover is shown
            /// first, and a later enregistrement load may replace it.
            /// </summary>
            public ItemViewModel(DescriptionListData model, DescriptionListViewModel parentViewModel)
                : base(parentViewModel)
            {
                m_Model = model;

                EANEditCommand = new DelegateCommand(EANEdit, () => CanEANEdit);
                EANDeleteCommand = new DelegateCommand(EANDelete, () => CanEANDelete);
                EANEnterCommand = new DelegateCommand(EANEnter, () => CanEANEnter);

                m_BackgroundProcess = new BackgroundProcessViewModel();
                m_Event = new AutoResetEvent(false);
                m_DisponibiliteVM = new DisponibiliteViewModel();
                // One FluxViewModel per flux known to InstanceData, built separately for each row.
                FluxList = InstanceData.Instance.Lot.FluxList.Select(f => new FluxViewModel(f.Id)).ToList();
                FormatFichierVM = new FormatFichierViewModel();
                SetImagette(model.CouvertureViaEan);

                LoadEnregistrement();
            }

            public DescriptionListData Model
            {
                get { return m_Model; }
            }

            public int? IdIsu
            {
                get { return m_Model.IdIsu; }
                set
                {
                    if (value != m_Model.IdIsu)
                    {
                        m_Model.IdIsu = value;
                        OnPropertyChanged("IdIsu");
                    }
                }
            }

            /// <summary>
            /// Reaching exactly 13 characters, typed or pasted, starts entry processing through the
            /// parent's debounce. Shorter values, including clearing to "", do not, and assigning
            /// the same value again does not trigger it either.
            /// </summary>
            public string EanNatif
            {
                get { return m_Model.EanNatif; }

                set
                {
                    if (EanNatif != value)
                    {
                        m_Model.EanNatif = value;
                        OnPropertyChanged("EanNatif");

                        if (m_Model.EanNatif.Length == 13)
                        {
                            ParentViewModel.EANEnter(this);
                        }
                    }
                }
            }

            // Reset Nn, Titre, Enregistrements, Disponibilité, N° calipse... 
            private void ClearEnregistrementProperties(string marque, string titre)
            {
                EANs = null;
                Marques = marque;
                IdUtilisateurSuiviPar = null;
                Distributeurs = null;
                EntiteReference = null;
                Titre = titre;
                Auteurs = null;
                // Taken from the model rather than cleared, so the flag set by DispatchEANEnter
                // survives a reset.
                HasEnregistrements = m_Model.HasEnregistrements;
                DisponibiliteVM.IdDisponibilite = null;
                NoCalipse = null;
                EnregistrementHasCouverture = EnregistrementHasArgumentaire = EnregistrementHasTableDesMatieres = false;
                RaisonInaccessibilité = Constants.Enregistrement.RaisonInaccessibilité.None;
                RaisonInaccessibilitéAsString = EnregistrementLineViewModel.CreateRaisonInaccesibilitéAsString(RaisonInaccessibilité);
                EnregistrementIsSourceFluxAuto = false;
                HasDateParution = false;
                DatesParution = "";
                DateLivraisonPrevue = "";
            }

            private void ClearEnregistrementPropertiesDilicom(string marque, string titre)
            {
                // For a row with only an EAN: shows the stored publication date, if any, and the
                // planned delivery date, while the other display fields keep what
                // ClearEnregistrementProperties set.
                DatesParution = DateParutionRedaction != null ? DateParutionRedaction.ToDisplayDate() : null;
                HasDateParution = DateParutionRedaction != null;
                DateLivraisonPrevue = QuandLivraisonPrevu.ToDisplayDate();
            }

            /// <summary>
            /// If a previous load is still running, waits up to five seconds for its completion
            /// signal, then continues either way. The source is picked by precedence: linked
            /// enregistrement, then the row's own fiche through IdIsu, then linked marque. A row
            /// with only an EAN shows stored dates, and a blank row gets an empty title. Each
            /// loader is paired with the Set...Data method that fills the display from its result.
            /// </summary>
            private void LoadEnregistrement()
            {
                if (m_BackgroundProcess.IsRunning)
                {
                    m_Event.WaitOne(TimeSpan.FromSeconds(5));
                }

                // The placeholder title stays visible until the matching Set...Data method runs.
                ClearEnregistrementProperties(null, "(chargement en cours...)");

                if (m_Model.IdEnregistrement != null)
                {
                    m_BackgroundProcess.Run(GetDescriptionEnregistrementDataFromEnregistrement, SetDescriptionEnregistrementData, m_Model);
                }
                else if (m_Model.HasFiche)
                {
                    m_BackgroundProcess.Run(GetDescriptionEnregistrementDataFromIsu, SetDescriptionEnregistrementData, m_Model);
                }
                else if (m_Model.IdMarque != null)
                {
                    m_BackgroundProcess.Run(GetDescriptionMarqueData, SetDescriptionMarqueData, m_Model);
                }
                else if (!string.IsNullOrEmpty(m_Model.EanNatif))
                {
                    ClearEnregistrementPropertiesDilicom(null, null);
                }
                else
                {
                    Titre = "";
                }
            }

            /// <summary>
            /// Reached only when HasFiche is true; the cast needs IdIsu to hold a value and throws
            /// otherwise.
            /// </summary>
            private DescriptionEnregistrementData GetDescriptionEnregistrementDataFromIsu(DescriptionListData pDescriptionListData)
            {
                using (ServiceHolder<ILotService> serviceHolder = ServiceFactory.CreateService<ILotService>())
                {
                    return serviceHolder.Proxy.GetDescriptionEnregistrementData((int)pDescriptionListData.IdIsu);
                }
            }

            /// <summary>
            /// Reached only when IdEnregistrement is set, so the cast succeeds.
            /// </summary>
            private DescriptionEnregistrementData GetDescriptionEnregistrementDataFromEnregistrement(DescriptionListData pDescriptionListData)
            {
                using (ServiceHolder<ILotService> serviceHolder = ServiceFactory.CreateService<ILotService>())
                {
                    return serviceHolder.Proxy.GetDescriptionEnregistrementData((int)pDescriptionListData.IdEnregistrement);
                }
            }

            /// <summary>
            /// Two calls on the same proxy: the marque description, then Dilicom price and date for
            /// the row's EAN, folded into it. When Dilicom has nothing, HasDateParution is cleared
            /// here; SetDescriptionMarqueData later recomputes it from the date it ends up showing.
            /// </summary>
            private DescriptionMarqueData GetDescriptionMarqueData(DescriptionListData pDescriptionListData)
            {
                using (ServiceHolder<ILotService> serviceHolder = ServiceFactory.CreateService<ILotService>())
                {
                    var dmd = serviceHolder.Proxy.GetDescriptionMarqueData((int)pDescriptionListData.IdMarque);
                    // Récupérer le PRIX et la date de parution via WS Dilicom
                    DescriptionDilicomData ddData = serviceHolder.Proxy.GetDescriptionDilicomData(m_Model.EanNatif);
                    if (ddData != null)
                    {
                        dmd.DilicomData_Prix = Math.Round(decimal.Parse(ddData.Prix), 2).ToString();
                        dmd.DilicomData_DateParution = ddData.DateParution;
                    }
                    else
                    {
                        HasDateParution = false;
                    }
                    return dmd;
                }
            }

            private DescriptionDilicomData GetDescriptionDilicomData(DescriptionListData pDescriptionListData)
            {
                using (ServiceHolder<ILotService> serviceHolder = ServiceFactory.CreateService<ILotService>())
                {
                    return serviceHolder.Proxy.GetDescriptionDilicomData(pDescriptionListData.EanNatif);
                }
            }

            private void SetDescriptionDilicomData(DescriptionDilicomData data)
            {
                EANs = "";
                Marques = "";
                IdUtilisateurSuiviPar = null;
                Distributeurs = "";
                EntiteReference = null;
                Titre = "";
                Auteurs = "";

                if (data != null)
                {
                    DatesParution = data.DateParution;
                    Prix = Math.Round(decimal.Parse(data.Prix), 2).ToString();
                    HasEnregistrements = false;
                } // cas de la prepa TOUTE (Prix et Paru sont déjà dans le segment)
                else if (DateParutionRedaction != null)
                {
                    DatesParution = DateParutionRedaction.ToDisplayDate();
                }
                else
                {
                    DatesParution = "";
                }
                DisponibiliteVM.IdDisponibilite = null;
                NoCalipse = "";
                EnregistrementHasCouverture = EnregistrementHasArgumentaire = EnregistrementHasTableDesMatieres = false;
                DateLivraisonPrevue = QuandLivraisonPrevu.ToDisplayDate();
                HasDateParution = !string.IsNullOrEmpty(DatesParution.Trim());

                m_Event.Set();
            }

            /// <summary>
            /// Fills every display field from the loaded enregistrement. The publication date falls
            /// back to the row's stored date when the enregistrement has none, and HasDateParution
            /// is true only when the resulting text is not blank after trimming. The event is
            /// signalled last to release a waiting LoadEnregistrement.
            /// </summary>
            private void SetDescriptionEnregistrementData(DescriptionEnregistrementData data)
            {
                EANs = data.Enregistrement.EANs;
                Marques = data.Enregistrement.Marques;
                IdUtilisateurSuiviPar = data.IdUtilisateurSuiviPar;
                Distributeurs = data.Enregistrement.Distributeurs;
                EntiteReference = data.Enregistrement.EntiteReference;
                Titre = data.Enregistrement.Titre;
                Auteurs = data.Enregistrement.Auteurs;
                HasEnregistrements = m_Model.HasEnregistrements;
                DisponibiliteVM.IdDisponibilite = data.Enregistrement.IdDisponibilite;
                NoCalipse = data.Enregistrement.NoCalipse;
                EnregistrementHasCouverture = data.Enregistrement.HasCouverture;
                EnregistrementHasArgumentaire = data.Enregistrement.HasArgumentaire;
                EnregistrementHasTableDesMatieres = data.Enregistrement.HasTableDesMatieres;
                Prix = data.Enregistrement.Prix;
                FormatFichierVM.IdFormatFichier = data.Enregistrement.IdFormatFichier;
                SetImagette(data.Enregistrement.ImageCouvertureList.FirstOrDefault());
                RaisonInaccessibilité = data.Enregistrement.RaisonInaccessibilité;
                RaisonInaccessibilitéAsString = EnregistrementLineViewModel.CreateRaisonInaccesibilitéAsString(data.Enregistrement.RaisonInaccessibilité);
                // True when the enregistrement's source id equals the FluxAuto source id.
                EnregistrementIsSourceFluxAuto = data.Enregistrement.IdSource == GlobalExtensions.GetId(Source.FluxAuto);
                DateLivraisonPrevue = QuandLivraisonPrevu.ToDisplayDate();
                DatesParution = !string.IsNullOrEmpty(data.Enregistrement.DatesParution) ? data.Enregistrement.DatesParution : DateParutionRedaction.ToDisplayDate();
                HasDateParution = !string.IsNullOrEmpty(DatesParution.Trim());

                m_Event.Set();
            }

            /// <summary>
            /// A null image keeps the thumbnail already shown, and an image with the same Id as the
            /// current one is not rebuilt. Otherwise a new thumbnail view model replaces it, the
            /// extra-window command becomes available, and the three changed properties are
            /// announced together.
            /// </summary>
            public void SetImagette(CouvertureData image)
            {
                if (image == null)
                {
                    return;
                }

                if (Imagette != null && Imagette.ImageBlobModel.IdImage == image.Id)
                {
                    return;
                }

                var blob = new ImageBlobModel(image, ImageBlobLoader.DefaultImagetteBlobLoader);

                // Width and height correspond to aspect ratio of images stored for listviewed objects.
                Imagette = new PaginatingImageBlobViewModel(blob, 755.9055118110236, 755.9055118110236, false);
                HasImagette = true;
                ShowInExtraWindowCommand = new DelegateCommand(ShowInExtraWindow);
                OnPropertiesChanged("HasImagette", "ShowInExtraWindowCommand", "Imagette");
            }

            /// <summary>
            /// Display for a row linked to a marque only: enregistrement fields are blanked, and
            /// the price comes from Dilicom when present, rounded to two places. The date falls
            /// back to the row's stored date when Dilicom gave none.
            /// </summary>
            private void SetDescriptionMarqueData(DescriptionMarqueData data)
            {
                EANs = "";
                Marques = data.Marque.Libelle;
                IdUtilisateurSuiviPar = data.IdUtilisateurSuiviPar;
                Distributeurs = "";
                EntiteReference = null;
                Titre = "";
                Auteurs = "";
                HasEnregistrements = m_Model.HasEnregistrements;
                DisponibiliteVM.IdDisponibilite = null;
                NoCalipse = "";
                EnregistrementHasCouverture = EnregistrementHasArgumentaire = EnregistrementHasTableDesMatieres = false;
                if (data.DilicomData_Prix != null)
                {
                    Prix = Math.Round(decimal.Parse(data.DilicomData_Prix), 2).ToString();
                }

                m_Event.Set();

                EnregistrementIsSourceFluxAuto = false;
                DateLivraisonPrevue = QuandLivraisonPrevu.ToDisplayDate();
                DatesParution = !string.IsNullOrEmpty(data.DilicomData_DateParution) ? data.DilicomData_DateParution : DateParutionRedaction.ToDisplayDate();
                HasDateParution = !string.IsNullOrEmpty(DatesParution.Trim());
            }

            /// <summary>
            /// Clearing IdEnregistrement before setting IdMarque matters: LoadEnregistrement tries
            /// the enregistrement before the marque, so with an enregistrement still set the marque
            /// would not be loaded. The marque label shows at once while the full data loads.
            /// </summary>
            internal void SetMarque(int idMarque, string marque)
            {
                m_Model.IdEnregistrement = null;
                m_Model.IdMarque = idMarque;

                ClearEnregistrementProperties(marque, null);
                LoadEnregistrement();
            }

            /// <summary>
            /// Does nothing when the row is already linked to this enregistrement, so no reload
            /// happens. Otherwise HasCouverture is written to the model directly, without the
            /// setter and its save, and the display reloads from the enregistrement. IdMarque is
            /// left unchanged.
            /// </summary>
            internal void SetEnregistrement(int idEnregistrement, bool hasCouverture)
            {
                if (m_Model.IdEnregistrement != idEnregistrement)
                {
                    m_Model.IdEnregistrement = idEnregistrement;
                    m_Model.HasCouverture = hasCouverture;
                    OnPropertyChanged("HasCouverture");

                    LoadEnregistrement();
                }
            }

            /// <summary>
            /// Writes the flux directly instead of through IdFlux, so no save happens here. The
            /// recomputed delivery date then saves through QuandLivraisonPrevu if it differs and is
            /// not before today, and DispatchEANEnter saves the row afterwards.
            /// </summary>
            internal void SetFlux(byte flux)
            {
                m_Model.IdFlux = flux;
                OnPropertyChanged("IdFlux");
                QuandLivraisonPrevu = LotTableData.GetJourOuvrable(DateTime.Now, m_Model.IdFlux);
            }

            /// <summary>
            /// With both links cleared, LoadEnregistrement falls back to the row's fiche, then to
            /// the display for a row with only an EAN.
            /// </summary>
            internal void ClearEnregistrementAndMarque()
            {
                m_Model.IdEnregistrement = null;
                m_Model.IdMarque = null;

                ClearEnregistrementProperties(null, null);
                LoadEnregistrement();
            }

            private void EANEnter()
            {
                ParentViewModel.EANEnter(this);
            }

            private void EANEdit()
            {
                ParentViewModel.EANEdit(this);
            }

            private bool CanEANEdit
            {
                get { return true; }
            }

            private bool CanEANEnter
            {
                get { return true; }
            }

            private void EANDelete()
            {
                ParentViewModel.EANDelete(this);
            }

            /// <summary>
            /// Delete is enabled per row from the model's IsDeletable, which AppendEmptyRow sets
            /// true on each new blank row.
            /// </summary>
            private bool CanEANDelete
            {
                get { return m_Model.IsDeletable; }
            }

            /// <summary>
            /// Blank rows are never sent to the parent, so flag toggles on the entry row stay in
            /// the model until an EAN is accepted.
            /// </summary>
            private void Save()
            {
                if (!String.IsNullOrEmpty(EanNatif))
                    ParentViewModel.Save(this);
            }

            /// <summary>
            /// Gets the window registered under s_ElementsDeCouvertureWindowName and titles it with
            /// NoCalipse and the EAN. It shows the full image, built from the thumbnail's image id
            /// and supplier with the full-size loader instead of the thumbnail loader. The command
            /// exists only after SetImagette has set Imagette.
            /// </summary>
            private void ShowInExtraWindow()
            {
                var windowViewModel = UIVisualizerService.GetNamedWindow(s_ElementsDeCouvertureWindowName,
                    "WindowView");
                windowViewModel.Title = NoCalipse + ": " + EanNatif;
                var blob = new ImageBlobModel(Imagette.ImageBlobModel.IdImage, Imagette.ImageBlobModel.Fournisseur, ImageBlobLoader.DefaultImageBlobLoader);
                windowViewModel.Content = new PaginatingImageBlobViewModel(blob, 755.9055118110236, 755.9055118110236, true);
            }

            public bool HasImagette { get; private set; }

            public PaginatingImageBlobViewModel Imagette { get; private set; }

            public ICommand ShowInExtraWindowCommand { get; private set; }

            public ICommand EANEditCommand { get; private set; }

            public ICommand EANDeleteCommand { get; private set; }

            public ICommand EANEnterCommand { get; private set; }

            string m_EANs;
            public string EANs
            {
                get { return m_EANs; }
                set
                {
                    if (value != m_EANs)
                    {
                        m_EANs = value;
                        OnPropertyChanged("EANs");
                    }
                }
            }

            string m_Marques;
            public string Marques
            {
                get { return m_Marques; }
                set
                {
                    if (value != m_Marques)
                    {
                        m_Marques = value;
                        OnPropertyChanged("Marques");
                    }
                }
            }

            string m_Distributeurs;
            public string Distributeurs
            {
                get { return m_Distributeurs; }
                set
                {
                    if (value != m_Distributeurs)
                    {
                        m_Distributeurs = value;
                        OnPropertyChanged("Distributeurs");
                    }
                }
            }

            EntiteReference m_EntiteReference;
            public EntiteReference EntiteReference
            {
                get { return m_EntiteReference; }
                set
                {
                    if (value != m_EntiteReference)
                    {
                        m_EntiteReference = value;
                        OnPropertyChanged("EntiteReference");
                    }
                }
            }

            string m_Titre;
            /// <summary>
            /// A row whose fiche or link was deleted shows a fixed marker instead of the stored
            /// title, while the setter still stores and announces new values.
            /// </summary>
            public string Titre
            {
                get
                {
                    if (Model.FicheOuLienSupprime)
                    {
                        return "[ Enregistrement supprimé ]";
                    }

                    return m_Titre;
                }
                set
                {
                    if (value != m_Titre)
                    {
                        m_Titre = value;
                        OnPropertyChanged("Titre");
                    }
                }
            }

            string m_Auteurs;
            public string Auteurs
            {
                get { return m_Auteurs; }
                set
                {
                    if (value != m_Auteurs)
                    {
                        m_Auteurs = value;
                        OnPropertyChanged("Auteurs");
                    }
                }
            }

            string m_Prix;
            public string Prix
            {
                get { return m_Prix; }
                set
                {
                    if (value != m_Prix)
                    {
                        m_Prix = value;
                        OnPropertyChanged("Prix");
                    }
                }
            }

            string m_DatesParution;
            public string DatesParution
            {
                get { return m_DatesParution; }
                set
                {
                    if (value != m_DatesParution)
                    {
                        m_DatesParution = value;
                        OnPropertyChanged("DatesParution");
                    }
                }
            }

            string m_DateLivraisonPrevue;
            public string DateLivraisonPrevue
            {
                get { return m_DateLivraisonPrevue; }
                set
                {
                    if (value != m_DateLivraisonPrevue)
                    {
                        m_DateLivraisonPrevue = value;
                        OnPropertyChanged("DateLivraisonPrevue");
                    }
                }
            }

            bool m_HasEnregistrements;
            public bool HasEnregistrements
            {
                get { return m_HasEnregistrements; }
                set
                {
                    if (value != m_HasEnregistrements)
                    {
                        m_HasEnregistrements = value;
                        OnPropertyChanged("HasEnregistrements");
                    }
                }
            }

            public DisponibiliteViewModel DisponibiliteVM
            {
                get { return m_DisponibiliteVM; }
            }

            string m_NoCalipse;
            public string NoCalipse
            {
                get { return m_NoCalipse; }
                set
                {
                    if (value != m_NoCalipse)
                    {
                        m_NoCalipse = value;
                        OnPropertyChanged("NoCalipse");
                    }
                }
            }

            bool m_EnregistrementIsSourceFluxAuto;
            public bool EnregistrementIsSourceFluxAuto
            {
                get { return m_EnregistrementIsSourceFluxAuto; }
                set
                {
                    if (value != m_EnregistrementIsSourceFluxAuto)
                    {
                        m_EnregistrementIsSourceFluxAuto = value;
                        OnPropertyChanged("EnregistrementIsSourceFluxAuto");
                    }
                }
            }

            bool m_EnregistrementHasCouverture;
            public bool EnregistrementHasCouverture
            {
                get { return m_EnregistrementHasCouverture; }
                set
                {
                    if (value != m_EnregistrementHasCouverture)
                    {
                        m_EnregistrementHasCouverture = value;
                        OnPropertyChanged("EnregistrementHasCouverture");
                    }
                }
            }

            bool m_EnregistrementHasArgumentaire;
            public bool EnregistrementHasArgumentaire
            {
                get { return m_EnregistrementHasArgumentaire; }
                set
                {
                    if (value != m_EnregistrementHasArgumentaire)
                    {
                        m_EnregistrementHasArgumentaire = value;
                        OnPropertyChanged("EnregistrementHasArgumentaire");
                    }
                }
            }

            bool m_EnregistrementHasTableDesMatieres;
            public bool EnregistrementHasTableDesMatieres
            {
                get { return m_EnregistrementHasTableDesMatieres; }
                set
                {
                    if (value != m_EnregistrementHasTableDesMatieres)
                    {
                        m_EnregistrementHasTableDesMatieres = value;
                        OnPropertyChanged("EnregistrementHasTableDesMatieres");
                    }
                }
            }

            /// <summary>
            /// Saves, then tells the parent, so the blank row inherits the new value when this is
            /// the most recently entered row.
            /// </summary>
            public bool HasTDM
            {
                get { return m_Model.HasTDM; }
                set
                {
                    if (HasTDM != value)
                    {
                        m_Model.HasTDM = value;
                        OnPropertyChanged("HasTDM");
                        Save();

                        ParentViewModel.HasTDMChanged(this);
                    }
                }
            }

            public bool HasCouverture
            {
                get { return m_Model.HasCouverture; }
                set
                {
                    if (HasCouverture != value)
                    {
                        m_Model.HasCouverture = value;
                        OnPropertyChanged("HasCouverture");
                        Save();
                    }
                }
            }

            public bool HasCommunication
            {
                get { return m_Model.HasCommunication; }
                set
                {
                    if (HasCommunication != value)
                    {
                        m_Model.HasCommunication = value;
                        OnPropertyChanged("HasCommunication");
                        Save();

                        ParentViewModel.HasCommunicationChanged(this);
                    }
                }
            }

            /// <summary>
            /// Turning it on forces flux 1 through IdFlux, which recomputes the delivery date and
            /// saves; turning it off keeps the current flux.
            /// </summary>
            public bool IsScanDirect
            {
                get { return m_Model.IsScanDirect; }
                set
                {
                    if (IsScanDirect != value)
                    {
                        m_Model.IsScanDirect = value;
                        if (m_Model.IsScanDirect)
                        {
                            IdFlux = 1;
                        }
                        OnPropertyChanged("IsScanDirect");
                        Save();
                    }
                }
            }

            /// <summary>
            /// Each flux change recomputes the delivery date from today through
            /// LotTableData.GetJourOuvrable before saving.
            /// </summary>
            public byte IdFlux
            {
                get { return m_Model.IdFlux; }
                set
                {
                    if (IdFlux != value)
                    {
                        m_Model.IdFlux = value;
                        QuandLivraisonPrevu = LotTableData.GetJourOuvrable(DateTime.Now, m_Model.IdFlux);
                        OnPropertyChanged("IdFlux");
                        Save();
                    }
                }
            }

            /// <summary>
            /// A past date is still stored and shown, and the IDataErrorInfo indexer then flags it;
            /// only the save is held back.
            /// </summary>
            public DateTime QuandLivraisonPrevu
            {
                get { return m_Model.DateLivraisonPrevueRedaction; }
                set
                {
                    if (QuandLivraisonPrevu != value)
                    {
                        m_Model.DateLivraisonPrevueRedaction = value;
                        OnPropertyChanged("QuandLivraisonPrevu");

                        // N'enregistrer la date de livraison que si elle n'est pas antérieure au jour
                        // Cas du retard
                        if (QuandLivraisonPrevu.Date >= DateTime.Now.Date)
                        {
                            Save();
                        }
                    }
                }
            }
            /// <summary>
            /// Starts true until a load or a Dilicom lookup sets it.
            /// </summary>
            bool m_HasDateParution = true;
            public bool HasDateParution
            {
                get { return m_HasDateParution; }
                set
                {
                    if (value != m_HasDateParution)
                    {
                        m_HasDateParution = value;
                        OnPropertyChanged("HasDateParution");
                    }
                }
            }

            /// <summary>
            /// Stored publication date; the Set...Data methods fall back to it when the loaded data
            /// has no date.
            /// </summary>
            public DateTime? DateParutionRedaction
            {
                get { return m_Model.DateParutionRedaction; }
                set
                {
                    if (DateParutionRedaction != value)
                    {
                        m_Model.DateParutionRedaction = value;
                        OnPropertyChanged("DateParutionRedaction");
                        Save();
                    }
                }
            }

            /// <summary>
            /// Set by DispatchEANEnter to the current principal's id; changes are announced but not
            /// saved here.
            /// </summary>
            public int IdUtilisateurCreation
            {
                get { return m_Model.IdUtilisateurCreation; }
                set
                {
                    if (IdUtilisateurCreation != value)
                    {
                        m_Model.IdUtilisateurCreation = value;
                        OnPropertyChanged("IdUtilisateurCreation");
                    }
                }
            }

            // Utilisateur traite le lot
            int? m_IdUtilisateurSuiviPar;
            public int? IdUtilisateurSuiviPar
            {
                get { return m_IdUtilisateurSuiviPar; }
                set
                {
                    if (m_IdUtilisateurSuiviPar != value)
                    {
                        m_IdUtilisateurSuiviPar = value;
                        OnPropertyChanged("IdUtilisateurSuiviPar");
                    }
                }
            }

            RaisonInaccessibilité m_RaisonInaccessibilité;
            public RaisonInaccessibilité RaisonInaccessibilité
            {
                get { return m_RaisonInaccessibilité; }
                set
                {
                    if (value != m_RaisonInaccessibilité)
                    {
                        m_RaisonInaccessibilité = value;
                        OnPropertyChanged("RaisonInaccessibilité");
                    }
                }
            }

            string m_RaisonInaccessibilitéAsString;
            public string RaisonInaccessibilitéAsString
            {
                get { return m_RaisonInaccessibilitéAsString; }
                set
                {
                    if (value != m_RaisonInaccessibilitéAsString)
                    {
                        m_RaisonInaccessibilitéAsString = value;
                        OnPropertyChanged("RaisonInaccessibilitéAsString");
                    }
                }
            }

            /// <summary>
            /// Gathers the indexer's messages for the row. Only QuandLivraisonPrevu is checked, so
            /// this holds at most that one message.
            /// </summary>
            public string Error
            {
                get
                {
                    StringBuilder result = new StringBuilder();

                    result.AppendLineIf(this["QuandLivraisonPrevu"]);

                    return result.ToString();
                }
            }

            /// <summary>
            /// Compares with today's midnight: a delivery at 15:00 yesterday is before it and
            /// returns the message, while one at 08:00 today passes. Any other column returns null,
            /// meaning valid.
            /// </summary>
            public string this[string columnName]
            {
                get
                {
                    if (columnName == "QuandLivraisonPrevu")
                    {
                        if (QuandLivraisonPrevu.CompareTo(DateTime.Now.Date) < 0)
                        {
                            return "La date de livraison est passée";
                        }
                    }

                    return null;
                }
            }

            /// <summary>
            /// Built in the constructor, so each row has its own list of flux choices.
            /// </summary>
            public List<FluxViewModel> FluxList { get; set; }
            public FormatFichierViewModel FormatFichierVM { get; private set; }


        }
    }
}
