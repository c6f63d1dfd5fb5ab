/*
 * Shows and keeps in order a list of addresses with their telecoordinates, over an IList<Adresse>
 * it is given. Each Adresse gets an ItemViewModel at construction, and Add and Edit open the
 * "AdresseTelecoordonneesEdit" dialog on an AdresseTelecoordonneesEditViewModel. The ModelAdd,
 * ModelSwap and ModelDelete overrides apply each list change to the address list, so it stays in
 * the same order as the items. Deleting is refused while a telecoordinate is still linked, and any
 * property change of the list triggers an auto-width update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class AdresseTelecoordonneesListViewModel : RankedListViewModel<AdresseTelecoordonneesListViewModel.ItemViewModel>
    {
        /// <summary>
        /// This command is shared by every item, which exposes it as EditHeritageCommand.
        /// </summary>
        readonly ICommand m_EditHeritageCommand;

        /// <summary>
        /// This is the model list that is changed; its order must match the item list index for
        /// index, or the swap and delete overrides would move or remove the wrong address.
        /// </summary>
        readonly IList<Adresse> m_AdresseList;

        readonly bool m_ForVelralor;

        public AdresseTelecoordonneesListViewModel(
            IList<Adresse> adresseList, ICommand editHeritageCommand, bool forVelralor)
        {
            m_EditHeritageCommand = editHeritageCommand;
            m_AdresseList = adresseList;
            m_ForVelralor = forVelralor;

            // These addresses already sit in adresseList, so they are wrapped with AddToListOnly
            // instead of the Add used after a new address is confirmed.
            foreach (Adresse adresse in adresseList)
            {
                ItemViewModel ivm = new ItemViewModel(this, adresse);
                this.AddToListOnly(ivm);
            }

            this.AutoWidthViewModel = new AutoWidthViewModel();

            // Any property change of this list, whatever its name, asks the auto-width helper to
            // measure again.
            this.PropertyChanged += this.AdresseTelecoordonneesListViewModel_PropertyChanged;
        }

        private void AdresseTelecoordonneesListViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.AutoWidthViewModel.TriggerAutoWidth();
        }

        #region Public properties

        public AutoWidthViewModel AutoWidthViewModel { get; private set; }

        #endregion

        #region IRankedListEditViewModel

        public override bool CanAdd
        {
            get
            {
                return true;
            }
        }

        protected override void Add()
        {
            // The new address is edited before it joins the list; if the dialog is not confirmed
            // it is simply dropped and neither list changes.
            Adresse adresse = new Adresse();
            
            AdresseTelecoordonneesEditViewModel viewModel = new AdresseTelecoordonneesEditViewModel(adresse, m_ForVelralor);
            bool? result =
                EditDialogViewModel.ExecuteDialog(
                    "AdresseTelecoordonneesEdit", viewModel, "Ajouter une adresse et/ou télécoordonnées");

            // result is a bool?, so both false and null (no answer) skip the add.
            if (result == true)
            {
                ItemViewModel ivm = new ItemViewModel(this, adresse);
                this.Add(ivm);
            }
        }

        protected override bool CanEdit(ItemViewModel item)
        {
            return true;
        }

        protected override void Edit(ItemViewModel item)
        {
            // The dialog edits item.Content itself, the same Adresse the item already shows.
            AdresseTelecoordonneesEditViewModel viewModel = new AdresseTelecoordonneesEditViewModel(item.Content, m_ForVelralor);

            bool? result =
                EditDialogViewModel.ExecuteDialog(
                    "AdresseTelecoordonneesEdit", viewModel, "Editer une adresse et/ou télécoordonnées");

            if (result == true)
            {
                // The item's display properties are computed with no stored value, so they must be
                // announced again after an edit, and SignalChanged reports the list as changed.
                item.UpdateProperties();
                this.SignalChanged();
            }
        }

        protected override void Delete(ItemViewModel item)
        {
            // If even one telecoordinate has _EstLié set, the user gets an information box and
            // nothing is removed; otherwise base.Delete goes ahead.
            if (item.Content.TelecoordonneeList.Any(t => t._EstLié))
            {
                UIVisualizerService.Show(
                    MessageBoxKind.Information,
                    MessageBoxReply.OK,
                    "Action impossible car des télé-coordonnées ont encore des liens actifs sur un ou plusieurs contacts.", null);

                return;
            }

            base.Delete(item);
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            m_AdresseList.Add(item.Content);
        }

        /// <summary>
        /// Positions are exchanged in place, for example index1 0 and index2 2 turn [A, B, C] into
        /// [C, B, A].
        /// </summary>
        protected override void ModelSwap(int index1, int index2)
        {
            Adresse swap = m_AdresseList[index1];
            m_AdresseList[index1] = m_AdresseList[index2];
            m_AdresseList[index2] = swap;
        }

        protected override void ModelDelete(int index)
        {
            m_AdresseList.RemoveAt(index);
        }

        #endregion

        #region ItemViewModel

        public class ItemViewModel : RankedListItemViewModel<AdresseTelecoordonneesListViewModel, Adresse>
        {
            public ItemViewModel(AdresseTelecoordonneesListViewModel parentViewModel, Adresse item)
                : base(parentViewModel, item)
            {
                // Each item takes the command from its parent's private field, so all items run
                // the same command.
                this.EditHeritageCommand = parentViewModel.m_EditHeritageCommand;
            }

            #region UI Properties

            public ICommand EditHeritageCommand { get; private set; }

            public IList<string> TypeAdresse
            {
                get
                {
                    var ad = InstanceData.Instance;

                    // The address type ids are turned into labels through the shared type-address
                    // dictionary.
                    return StringUtils.IdsToStrings(Content.IdTypeAdresse, ad.MoyenDeLiaison.TypeAdresseDictionary);
                }
            }

            public string AdresseComplet
            {
                get
                {
                    var ad = InstanceData.Instance;

                    return Content.CompleteAdresseAsString(ad.Global, ad.MoyenDeLiaison);
                }
            }

            public List<string> TelecoordonneeCompletList
            {
               get
               {
                   InstanceData instanceData = InstanceData.Instance;
                   // Gives one string per telecoordinate, in list order; an address with no
                   // telecoordinates gives an empty list.
                   return
                       Content.TelecoordonneeList.Select(tc => tc.CompleteTelecoordonneeAsString(instanceData.MoyenDeLiaison)).ToList();
               }
            }

            #endregion

            /// <summary>
            /// Must be called after Content changes, because none of these three properties raises
            /// a change on its own.
            /// </summary>
            internal void UpdateProperties()
            {
                this.OnPropertyChanged("TypeAdresse");
                this.OnPropertyChanged("AdresseComplet");
                this.OnPropertyChanged("TelecoordonneeCompletList");
            }
        }

        #endregion
    }
}
