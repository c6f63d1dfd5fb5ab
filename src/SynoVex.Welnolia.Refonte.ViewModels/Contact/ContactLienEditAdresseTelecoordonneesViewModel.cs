/*
 * Edits the address and telecoordinates of a contact link, keeping the address in one of three
 * exclusive modes: none, an address entered directly, or an address taken from the contactable's
 * hierarchy. The mode flags are derived from the link's AdresseModel and AdresseDe by
 * SetModeFromLink, and each command first writes those two fields and then sets the matching flag.
 * Any change of address also removes telecoordinates marked as coming from the previous address.
 * Two nested dialog view models let the user pick a hierarchy address and then pick
 * telecoordinates of that address. BeginEdit snapshots the link fields and CancelEdit restores
 * them, recomputes the mode, and forwards to both child editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Contact;
using SynoVex.Welnolia.Refonte.Models.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.ViewModels.MoyenDeLiaison;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Contact
{
    public class ContactLienEditAdresseTelecoordonneesViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// Values of the link captured by the last BeginEdit and written back by CancelEdit; they
        /// are references, not copies of the address contents.
        /// </summary>
        private EntiteReferenceLibelle m_AdresseDeBackup;
        private AdresseModel m_AdresseModelBackup;

        #region Dependencies

        /// <summary>
        /// Reference of the contactable being edited; an Id of 0 disables hierarchy selection, and
        /// FindTelecoordonneeList compares against it to decide whether an address is one of its
        /// own.
        /// </summary>
        private readonly EntiteReferenceLibelle m_Contactable;

        /// <summary>
        /// Own, inherited and consolidated addresses, read both to fill the hierarchy dialog and to
        /// look up an address's telecoordinates.
        /// </summary>
        private readonly MoyenDeLiaisonData m_MoyenDeLiaisonData;

        private readonly ModelFactory m_ModelFactory;

        #endregion

        #region Data

        public ContactLienModel ContactLienModel { get; private set; }

        private bool m_IsAdresseHierarchie;

        /// <summary>
        /// The three mode flags keep the rule that at most one is true: setting one to true sets
        /// the other two to false, while setting one to false changes nothing else.
        /// </summary>
        public bool IsAdresseHierarchie
        {
            get { return m_IsAdresseHierarchie; }
            private set
            {
                if (value != m_IsAdresseHierarchie)
                {
                    m_IsAdresseHierarchie = value;
                    OnPropertyChanged("IsAdresseHierarchie");

                    // Example: with IsAucunAdresse true, setting this to true clears
                    // IsAucunAdresse; the nested setters receive false, so they do not cascade
                    // back here.
                    if (value)
                    {
                        IsAdressePropre = false;
                        IsAucunAdresse = false;
                    }
                }
            }
        }

        private bool m_IsAdressePropre;

        public bool IsAdressePropre
        {
            get { return m_IsAdressePropre; }
            private set
            {
                if (value != m_IsAdressePropre)
                {
                    m_IsAdressePropre = value;
                    OnPropertyChanged("IsAdressePropre");

                    if (value)
                    {
                        IsAdresseHierarchie = false;
                        IsAucunAdresse = false;
                    }
                }
            }
        }

        private bool m_IsAucunAdresse;

        public bool IsAucunAdresse
        {
            get { return m_IsAucunAdresse; }
            private set
            {
                if (value != m_IsAucunAdresse)
                {
                    m_IsAucunAdresse = value;
                    OnPropertyChanged("IsAucunAdresse");

                    if (value)
                    {
                        IsAdresseHierarchie = false;
                        IsAdressePropre = false;
                    }
                }
            }
        }

        /// <summary>
        /// Created once in the constructor and kept in every mode, so SetAdressePropre can always
        /// reattach its AdresseModel to the link.
        /// </summary>
        public AdresseEditAdresseOnlyViewModel AdressePropre { get; private set; }

        public System.Windows.Input.ICommand SelectAdresseHierarchieCommand { get; private set; }

        public System.Windows.Input.ICommand SetAdressePropreCommand { get; private set; }

        public System.Windows.Input.ICommand CloneAdresseCommand { get; private set; }

        public System.Windows.Input.ICommand ClearAdresseCommand { get; private set; }

        public TelecoordonneeListEditInlineViewModel TelecoordonneeList { get; private set; }

        public System.Windows.Input.ICommand SelectTelecoordonneeAdresseCommand { get; private set; }

        #endregion Data

        #region IDataErrorInfo

        /// <summary>
        /// Errors of the direct address editor count only while that mode is active; in the other
        /// modes an unused, incomplete address does not make the object invalid.
        /// </summary>
        public string Error
        {
            get
            {
                return IsAdressePropre
                           ? this.ConcatenatedColumnErrors(new[] { "AdressePropre", "TelecoordonneeList" })
                           : this["TelecoordonneeList"];
            }
        }

        /// <summary>
        /// Unknown column names yield null, which callers treat as no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "AdressePropre":
                        return AdressePropre.Error;

                    case "TelecoordonneeList":
                        return TelecoordonneeList.Error;

                    default:
                        return null;
                }
            }
        }

        #endregion IDataErrorInfo

        #region IEditableObject

        /// <summary>
        /// Only the link's references are saved here; changes inside the address and the
        /// telecoordinate list are left to the children's own BeginEdit.
        /// </summary>
        public void BeginEdit()
        {
            m_AdresseDeBackup = ContactLienModel.AdresseDe;
            m_AdresseModelBackup = ContactLienModel.AdresseModel;

            AdressePropre.BeginEdit();
            TelecoordonneeList.BeginEdit();
        }

        /// <summary>
        /// The link fields are restored first because SetModeFromLink reads them to rebuild the
        /// flags, which are not part of the snapshot.
        /// </summary>
        public void CancelEdit()
        {
            ContactLienModel.AdresseDe = m_AdresseDeBackup;
            ContactLienModel.AdresseModel = m_AdresseModelBackup;

            SetModeFromLink();

            AdressePropre.CancelEdit();
            TelecoordonneeList.CancelEdit();
        }

        public void EndEdit()
        {
            AdressePropre.EndEdit();
            TelecoordonneeList.EndEdit();
        }

        #endregion IEditableObject

        /// <summary>
        /// forVelralor is only passed on to the telecoordinate list editor.
        /// </summary>
        public ContactLienEditAdresseTelecoordonneesViewModel(ContactLienModel lienContactModel, EntiteReferenceLibelle contactable, MoyenDeLiaisonData moyenDeLiaisonData, bool forVelralor, ModelFactory modelFactory)
        {
            ContactLienModel = lienContactModel;
            m_Contactable = contactable;
            m_MoyenDeLiaisonData = moyenDeLiaisonData;
            m_ModelFactory = modelFactory;

            SelectAdresseHierarchieCommand = new DelegateCommand(SelectAdresseHierarchie, CanSelectAdresseHierarchie);
            SetAdressePropreCommand = new DelegateCommand(SetAdressePropre);
            CloneAdresseCommand = new DelegateCommand(CloneAdresse);
            ClearAdresseCommand = new DelegateCommand(ClearAdresse);

            SelectTelecoordonneeAdresseCommand = new DelegateCommand(SelectTelecoordonneeAdresse, CanSelectTelecoordonneeAdresse);

            TelecoordonneeList = new TelecoordonneeListEditInlineViewModel(lienContactModel.TelecoordonneeModelList, SelectTelecoordonneeAdresseCommand, forVelralor, modelFactory);

            AdresseModel adresseModel;

            // The editor reuses the link's model only in direct mode (AdresseModel set, AdresseDe
            // null); otherwise it gets a fresh model, so editing never writes into an address
            // shared with the hierarchy.
            if (lienContactModel.AdresseModel != null && lienContactModel.AdresseDe == null)
            {
                adresseModel = lienContactModel.AdresseModel;
            }
            else
            {
                adresseModel = modelFactory.NewAdresseModel();
            }

            AdressePropre = new AdresseEditAdresseOnlyViewModel(adresseModel);

            // All flags start false here, so exactly one of them becomes true.
            SetModeFromLink();
        }

        /// <summary>
        /// The mode follows the link: no AdresseModel means no address, an AdresseModel with no
        /// AdresseDe means an address entered directly, and both set means an address taken from
        /// the hierarchy.
        /// </summary>
        private void SetModeFromLink()
        {
            if (ContactLienModel.AdresseModel == null)
            {
                IsAucunAdresse = true;
            }
            else if (ContactLienModel.AdresseDe == null)
            {
                IsAdressePropre = true;
            }
            else
            {
                IsAdresseHierarchie = true;
            }
        }

        #region AdresseHierarchie

        /// <summary>
        /// Hierarchy selection is disabled while the contactable's reference Id is 0.
        /// </summary>
        private bool CanSelectAdresseHierarchie()
        {
            return m_Contactable.EntiteReference.Id != 0;
        }

        /// <summary>
        /// A null dialog result is treated like a cancel through ?? false, leaving the link
        /// unchanged.
        /// </summary>
        private void SelectAdresseHierarchie()
        {
            var adresseFromHierarchyViewModel = new FromHierarchyViewModel(m_Contactable, m_MoyenDeLiaisonData, m_ModelFactory);

            if (adresseFromHierarchyViewModel.ExecuteDialog("AdresseFromHierarchy", "DialogWindow", "Choisir une adresse de l'hiérarchie", null, null) ?? false)
            {
                // AdresseDe is the group owner recorded on the chosen entry, which later lets
                // FindTelecoordonneeList find the address's telecoordinates.
                ContactLienModel.AdresseDe = adresseFromHierarchyViewModel.SelectedAdresseViewModel.Contactable;
                ContactLienModel.AdresseModel = adresseFromHierarchyViewModel.SelectedAdresseViewModel.AdresseModel;

                IsAdresseHierarchie = true;

                // Telecoordinates marked as coming from the old address belong to it, so they are
                // removed when the address changes.
                TelecoordonneeList.ClearTelecoordonneesFromAdresse();
            }
        }

        /// <summary>
        /// Dialog content listing the contactable's own addresses and its inherited and
        /// consolidated addresses grouped by owner; choosing an entry stores it and closes the
        /// dialog with a true result.
        /// </summary>
        public class FromHierarchyViewModel : ViewModelBase
        {
            public IList<AdresseViewModel> AdressesPropres { get; private set; }

            public IList<KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>> AdressesHeritees { get; private set; }

            public IList<KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>> AdressesConsolidees { get; private set; }

            public FromHierarchyViewModel(EntiteReferenceLibelle contactable, MoyenDeLiaisonData moyenDeLiaisonData, ModelFactory modelFactory)
            {
                // One command instance is shared by every address entry, so any of them ends the
                // dialog through SelectAdresse.
                System.Windows.Input.ICommand selectAdresseCommand = new DelegateCommand<AdresseViewModel>(SelectAdresse, null, false);

                // Own addresses are tagged with the edited contactable, while inherited and
                // consolidated ones are tagged with their group's key, which becomes AdresseDe.
                AdressesPropres =
                    moyenDeLiaisonData.AdressesPropres.Select(a => new AdresseViewModel(selectAdresseCommand, contactable, modelFactory.GetModel(a)))
                        .ToList();

                AdressesHeritees = new List<KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>>();

                foreach (var adressesHeritees in moyenDeLiaisonData.AdressesHeritees)
                {
                    var adresses =
                        adressesHeritees.Value.Select(a => new AdresseViewModel(selectAdresseCommand, adressesHeritees.Key, modelFactory.GetModel(a)))
                            .ToList();

                    AdressesHeritees.Add(new KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>(adressesHeritees.Key, adresses));
                }

                AdressesConsolidees = new List<KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>>();

                foreach (var adressesConsolidees in moyenDeLiaisonData.AdressesConsolidees)
                {
                    var adresses =
                        adressesConsolidees.Value.Select(a => new AdresseViewModel(selectAdresseCommand, adressesConsolidees.Key, modelFactory.GetModel(a)))
                            .ToList();

                    AdressesConsolidees.Add(new KeyValuePair<EntiteReferenceLibelle, IList<AdresseViewModel>>(adressesConsolidees.Key, adresses));
                }
            }

            /// <summary>
            /// The selection is stored before the dialog ends, so the caller can read it as soon as
            /// ExecuteDialog returns true.
            /// </summary>
            private void SelectAdresse(AdresseViewModel adresseViewModel)
            {
                SelectedAdresseViewModel = adresseViewModel;

                Resolve<IUIVisualizerService>().EndDialog(this, true);
            }

            public AdresseViewModel SelectedAdresseViewModel { get; private set; }

            public class AdresseViewModel : ViewModelBase
            {
                public System.Windows.Input.ICommand SelectAdresseCommand { get; private set; }

                public EntiteReferenceLibelle Contactable { get; private set; }

                public AdresseModel AdresseModel { get; private set; }

                internal AdresseViewModel(System.Windows.Input.ICommand selectAdresseCommand, EntiteReferenceLibelle contactable, AdresseModel adresseModel)
                {
                    SelectAdresseCommand = selectAdresseCommand;
                    Contactable = contactable;
                    AdresseModel = adresseModel;
                }
            }
        }

        #endregion AdresseHierarchie

        #region AdresseDirecte

        /// <summary>
        /// A null AdresseDe with a non-null AdresseModel is exactly what SetModeFromLink reads as
        /// direct mode.
        /// </summary>
        private void SetAdressePropre()
        {
            ContactLienModel.AdresseDe = null;
            ContactLienModel.AdresseModel = AdressePropre.AdresseModel;

            IsAdressePropre = true;

            TelecoordonneeList.ClearTelecoordonneesFromAdresse();
        }

        /// <summary>
        /// Only a hierarchy address can be cloned; its values are copied into the direct editor
        /// through CloneFrom, and the link then switches to that editor's own model.
        /// </summary>
        private void CloneAdresse()
        {
            if (!IsAdresseHierarchie)
            {
                return;
            }

            AdressePropre.CloneFrom(ContactLienModel.AdresseModel);

            SetAdressePropre();
        }

        #endregion AdresseDirecte

        #region Aucune adresse

        /// <summary>
        /// Both fields are cleared, which SetModeFromLink reads as no address.
        /// </summary>
        private void ClearAdresse()
        {
            ContactLienModel.AdresseDe = null;
            ContactLienModel.AdresseModel = null;

            IsAucunAdresse = true;

            TelecoordonneeList.ClearTelecoordonneesFromAdresse();
        }

        #endregion Aucune adresse

        #region TélécoordonnéesHierarchique

        /// <summary>
        /// Example: a hierarchy address whose IdAdresse is null disables the command, since
        /// telecoordinates are looked up by that id.
        /// </summary>
        private bool CanSelectTelecoordonneeAdresse()
        {
            if (!IsAdresseHierarchie)
            {
                return false;
            }

            if (ContactLienModel.AdresseModel == null)
            {
                return false;
            }

            if (!ContactLienModel.AdresseModel.IdAdresse.HasValue)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The same guards as CanSelectTelecoordonneeAdresse are repeated because the command can
        /// run without its CanExecute being checked first.
        /// </summary>
        private void SelectTelecoordonneeAdresse()
        {
            if (!IsAdresseHierarchie)
            {
                return;
            }

            if (ContactLienModel.AdresseModel == null)
            {
                return;
            }

            if (!ContactLienModel.AdresseModel.IdAdresse.HasValue)
            {
                return;
            }

            var telecoordonneeList = FindTelecoordonneeList(ContactLienModel.AdresseDe.EntiteReference, ContactLienModel.AdresseModel.IdAdresse.Value);

            // Items marked FromAdresse are expected to carry an IdTelecoordonnee, since .Value is
            // read without a check.
            var idsTelecoordonneesFromAdresse = new HashSet<int>(TelecoordonneeList.List.Where(ivm => ivm.Content.FromAdresse).Select(ivm => ivm.Content.IdTelecoordonnee.Value));

            // Example: if the address holds ids 5, 7 and 9 and 7 is already in the list as
            // FromAdresse, only 5 and 9 are offered; entries with no id are never offered.
            var telecoordonneeViewModelList = (from tc in telecoordonneeList.ToList()
                                               where tc.IdTelecoordonnee.HasValue
                                                     && !idsTelecoordonneesFromAdresse.Contains(tc.IdTelecoordonnee.Value)
                                               select m_ModelFactory.GetModel(tc)).ToList();

            var fromAdresseViewModel = new FromAdresseViewModel(telecoordonneeViewModelList);

            if (fromAdresseViewModel.ExecuteDialog("TélécoordonnéeFromAdresse", "DialogWindow", "Choisir une télécoordonnée de l'adresse", null, null) ?? false)
            {
                // Only a confirmed dialog adds the chosen model; cancelling or closing leaves the
                // list unchanged.
                TelecoordonneeList.Add(fromAdresseViewModel.SelectedTelecoordonneeModel);
            }
        }

        /// <summary>
        /// Looks in own addresses when the owner is the edited contactable, otherwise in the
        /// inherited groups and then in the consolidated groups, and returns an empty array when no
        /// group or address matches.
        /// </summary>
        private IList<Telecoordonnee> FindTelecoordonneeList(EntiteReference contactable, int idAdresse)
        {
            IList<Adresse> adresseList;

            if (contactable.Equals(m_Contactable.EntiteReference))
            {
                adresseList = m_MoyenDeLiaisonData.AdressesPropres;
            }
            else
            {
                var adresseHeritee = m_MoyenDeLiaisonData.AdressesHeritees.FirstOrDefault(erl => erl.Key.EntiteReference.Equals(contactable));

                // FirstOrDefault on KeyValuePair returns the default pair, whose Key is null, so a
                // null Key means no group was found.
                if (adresseHeritee.Key == null)
                {
                    var adresseConsolidee = m_MoyenDeLiaisonData.AdressesConsolidees.FirstOrDefault(erl => erl.Key.EntiteReference.Equals(contactable));

                    if (adresseConsolidee.Key == null)
                    {
                        return new Telecoordonnee[0];
                    }

                    adresseList = adresseConsolidee.Value;
                }
                else
                {
                    adresseList = adresseHeritee.Value;
                }
            }

            // The first address with a matching id supplies the list; a missing address or a null
            // list both give an empty array.
            var telecoordonneeList = adresseList.Where(a => a.IdAdresse == idAdresse).Select(a => a.TelecoordonneeList).FirstOrDefault();

            return telecoordonneeList ?? new Telecoordonnee[0];
        }

        /// <summary>
        /// Dialog content offering the telecoordinates prepared by SelectTelecoordonneeAdresse;
        /// choosing one stores its model and closes the dialog with a true result.
        /// </summary>
        public class FromAdresseViewModel : ViewModelBase
        {
            public IList<TelecoordonneeViewModel> TelecoordonneeViewModelList { get; private set; }

            public FromAdresseViewModel(IList<TelecoordonneeModel> telecoordonneeModelList)
            {
                // All entries share this one command, so selecting any entry goes through
                // SelectTelecoordonnee.
                System.Windows.Input.ICommand selectTelecoordonneeCommand = new DelegateCommand<TelecoordonneeViewModel>(SelectTelecoordonnee, null, false);
                TelecoordonneeViewModelList = telecoordonneeModelList.Select(tcm => new TelecoordonneeViewModel(selectTelecoordonneeCommand, tcm)).ToList();
            }

            private void SelectTelecoordonnee(TelecoordonneeViewModel telecoordonneeViewModel)
            {
                SelectedTelecoordonneeModel = telecoordonneeViewModel.TelecoordonneeModel;

                Resolve<IUIVisualizerService>().EndDialog(this, true);
            }

            public TelecoordonneeModel SelectedTelecoordonneeModel { get; private set; }

            public class TelecoordonneeViewModel : ViewModelBase
            {
                public System.Windows.Input.ICommand SelectTelecoordonneeCommand { get; private set; }

                public TelecoordonneeModel TelecoordonneeModel { get; private set; }

                internal TelecoordonneeViewModel(System.Windows.Input.ICommand selectTelecoordonneeCommand, TelecoordonneeModel telecoordonneeModel)
                {
                    SelectTelecoordonneeCommand = selectTelecoordonneeCommand;
                    TelecoordonneeModel = telecoordonneeModel;
                }
            }
        }

        #endregion TélécoordonnéesHierarchique
    }
}
