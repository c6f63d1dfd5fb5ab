/*
 * Edits the titles of a series as a ranked list of TitreViewModel items. Each item wraps either a
 * Welnolia SingleTitre, which is editable through the "SerieTitre" dialog, or a plain ObvoLio
 * label, which is read-only. Reload builds the items with ObvoLio labels first, then the main
 * title and the parallel titles. The Model getter turns the list back into a TitreDetails in which
 * the first non-ObvoLio item becomes the main title, so reordering the list changes which title is
 * the main one. Both the list and each item support IEditableObject-style backup and restore
 * through CopyTo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class TitresListViewModel : RankedListViewModel<TitresListViewModel.TitreViewModel>, IDataErrorInfo
    {
        /// <summary>
        /// Welnolia items carry a SingleTitre in Model. ObvoLio items carry only a label and leave
        /// Model unset, so only the members that do not read Model apply to them.
        /// </summary>
        public class TitreViewModel : RankedListItemViewModel<TitresListViewModel>, IEditableObject, IDataErrorInfo
        {
            byte m_IdSource;
            string m_LibelleObvoLio;

            public TitreViewModel(DataContracts.Domain.TitreDetails.SingleTitre model, TitresListViewModel parentViewModel)
                : base(parentViewModel)
            {
                m_IdSource = Constants.Global.Source.Welnolia.GetId();
                Model = model;
            }

            public TitreViewModel(string libelle, TitresListViewModel parentViewModel)
                : base(parentViewModel)
            {
                m_IdSource = Constants.Global.Source.ObvoLio.GetId();
                m_LibelleObvoLio = libelle;
            }

            public void SignalLibelleCompletChange()
            {
                OnPropertyChanged("LibelleComplet");
            }

            public DataContracts.Domain.TitreDetails.SingleTitre Model;

            ICommand m_CloseDialogCommand;

            /// <summary>
            /// OK of the "SerieTitre" dialog: closes it once the title is valid.
            /// </summary>
            public ICommand CloseDialogCommand
            {
                // The command is created lazily and cached. CheckRules is its can-execute test, so
                // the dialog's OK stays disabled while Error reports a missing libellé.
                get { return m_CloseDialogCommand ?? (m_CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), CheckRules)); }
            }

            public string TermeRejete
            {
                get { return Model.TermeRejete; }
                // This setter, like the four after it, writes through to Model only on an actual
                // change and also signals LibelleComplet, because the full label is computed from
                // these parts.
                set
                {
                    if (value != Model.TermeRejete)
                    {
                        Model.TermeRejete = value;
                        OnPropertyChanged("TermeRejete");
                        OnPropertyChanged("LibelleComplet");
                    }
                }
            }

            public string Libelle
            {
                get { return Model.Libelle; }
                set
                {
                    if (value != Model.Libelle)
                    {
                        Model.Libelle = value;
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("LibelleComplet");
                    }
                }
            }

            public string TermeCache
            {
                get { return Model.TermeCache; }
                set
                {
                    if (value != Model.TermeCache)
                    {
                        Model.TermeCache = value;
                        OnPropertyChanged("TermeCache");
                        OnPropertyChanged("LibelleComplet");
                    }
                }
            }

            public string SousTitre1
            {
                get { return Model.SousTitre1; }
                set
                {
                    if (value != Model.SousTitre1)
                    {
                        Model.SousTitre1 = value;
                        OnPropertyChanged("SousTitre1");
                        OnPropertyChanged("LibelleComplet");
                    }
                }
            }

            public string SousTitre2
            {
                get { return Model.SousTitre2; }
                set
                {
                    if (value != Model.SousTitre2)
                    {
                        Model.SousTitre2 = value;
                        OnPropertyChanged("SousTitre2");
                        OnPropertyChanged("LibelleComplet");
                    }
                }
            }

            /// <summary>
            /// The first non-ObvoLio item in the parent list is "Titre" and every other item is
            /// "Titre parallèle", which matches how the list's Model getter assigns Titre and
            /// TitresParalleles. Example: for [ObvoLio A, W1, W2], W1 is "Titre", and both W2 and A
            /// are "Titre parallèle". A is the first item, but it is not the first Welnolia one.
            /// When no non-ObvoLio item exists, every item is "Titre".
            /// </summary>
            public string Type
            {
                get
                {
                    int index = ParentViewModel.List.IndexOf(this);
                    for (int i = 0; i < ParentViewModel.List.Count; i++)
                    {
                        if (ParentViewModel.List[i].IdSource != Constants.Global.Source.ObvoLio.GetId())
                        {
                            if (i != index)
                                return "Titre parallèle";
                            else
                                return "Titre";
                        }
                    }
                    return "Titre";
                }
            }

            public string Source
            {
                get
                {
                    return InstanceData.Instance.Global.GetSource(m_IdSource);
                }
            }

            public byte IdSource
            {
                get
                {
                    return m_IdSource;
                }
            }

            /// <summary>
            /// Welnolia items compute the label from their parts through TitreNorme on each read.
            /// ObvoLio items return the fixed label given at construction.
            /// </summary>
            public string LibelleComplet
            {
                get
                {
                    if (m_IdSource == Constants.Global.Source.Welnolia.GetId())
                        return Model.TitreNorme();
                    else
                        return m_LibelleObvoLio;
                }
            }

            /// <summary>
            /// One backup object is allocated per item and reused. BeginEdit copies Model into it,
            /// CancelEdit copies it back, and EndEdit keeps the edited values as they are.
            /// </summary>
            DataContracts.Domain.TitreDetails.SingleTitre m_ModelBackup = new DataContracts.Domain.TitreDetails.SingleTitre();
            public void BeginEdit()
            {
                Model.CopyTo(m_ModelBackup);
            }

            public void CancelEdit()
            {
                m_ModelBackup.CopyTo(Model);
            }

            public void EndEdit()
            {
            }

            public string Error { get { return this["Libelle"]; } }

            /// <summary>
            /// Only the Libelle column is validated. It fails when Libelle.IsNonWhiteSpace() is
            /// false, and every other column returns an empty string, which WPF treats as valid.
            /// </summary>
            public string this[string columnName]
            {
                get
                {
                    if (columnName == "Libelle" && !Libelle.IsNonWhiteSpace())
                        return "Le libellé d'un titre est obligatoire";

                    return string.Empty;
                }
            }

            private bool CheckRules()
            {
                return string.IsNullOrEmpty(Error);
            }
        }

        DataContracts.Domain.TitreDetails m_TitreDetailsBackup = new DataContracts.Domain.TitreDetails();

        string m_AddText;
        DataContracts.Domain.TitreDetails m_TitreDetails;
        /// <summary>
        /// Labels of read-only ObvoLio titles. Depending on the constructor this may be empty or,
        /// in the list overload, null, and Reload accepts both.
        /// </summary>
        IList<string> m_LibellesObvoLio;

        public TitresListViewModel(DataContracts.Domain.TitreDetails titreDetails, string headingName, string addText)
        {
            m_TitreDetails = titreDetails;
            HeadingName = headingName;
            m_AddText = addText;
            m_LibellesObvoLio = new List<string>();
            Reload();
        }

        public TitresListViewModel(DataContracts.Domain.TitreDetails titreDetails, string libelleObvoLio, string headingName, string addText)
        {
            m_TitreDetails = titreDetails;
            HeadingName = headingName;
            m_AddText = addText;
            m_LibellesObvoLio = new List<string>();
            // A null or empty single label adds no ObvoLio item at all.
            if (!String.IsNullOrEmpty(libelleObvoLio))
                m_LibellesObvoLio.Add(libelleObvoLio);
            Reload();
        }

        public TitresListViewModel(DataContracts.Domain.TitreDetails titreDetails, IList<string> libellesObvoLio, string headingName, string addText)
        {
            m_TitreDetails = titreDetails;
            HeadingName = headingName;
            m_AddText = addText;
            m_LibellesObvoLio = libellesObvoLio;
           Reload();
        }

        public bool HasWelnoliaFormes
        {
            get
            {
                return List.Any(f => f.IdSource == Constants.Global.Source.Welnolia.GetId());
            }
        }

        public string HeadingName
        {
            get;
            private set;
        }

        public string AddText
        {
            get { return m_AddText; }
        }

        /// <summary>
        /// ObvoLio items go first, then the main title, then the parallel titles in their stored
        /// order. With null title details only the ObvoLio items remain.
        /// </summary>
        void Reload()
        {
            List.Clear();
            if (m_LibellesObvoLio != null)
            {
                foreach (string libelleObvoLio in m_LibellesObvoLio)
                {
                    List.Add(new TitreViewModel(libelleObvoLio, this));
                }
            }
            if (m_TitreDetails != null)
            {
                List.Add(new TitreViewModel(m_TitreDetails.Titre, this));
                foreach (var titreParallele in m_TitreDetails.TitresParalleles)
                {
                    List.Add(new TitreViewModel(titreParallele, this));
                }
            }
        }

        /// <summary>
        /// Null only when the list is empty. ObvoLio items are skipped, the first remaining item
        /// becomes Titre, and the rest go to TitresParalleles in list order. If only ObvoLio items
        /// exist, a new TitreDetails with no Titre assigned is returned.
        /// </summary>
        public DataContracts.Domain.TitreDetails Model
        {
            get
            {
                if (List.Count == 0)
                {
                    return null;
                }
                else
                {
                    var titreDetails = new DataContracts.Domain.TitreDetails();
                    bool hasTitre = false;
                    foreach (var titreViewModel in List)
                    {
                        if (titreViewModel.IdSource != Constants.Global.Source.ObvoLio.GetId())
                        {
                            if (hasTitre)
                            {
                                titreDetails.TitresParalleles.Add(titreViewModel.Model);
                            }
                            else
                            {
                                titreDetails.Titre = titreViewModel.Model;
                                hasTitre = true;
                            }
                        }
                    }
                    return titreDetails;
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

        protected override void Add()
        {
            // The new title starts from an empty SingleTitre and reaches the list only if the
            // dialog returns true. A null result counts as false.
            TitreViewModel newTitreViewModel = new TitreViewModel(new DataContracts.Domain.TitreDetails.SingleTitre(), this);

            if (newTitreViewModel.ExecuteDialog("SerieTitre", "DialogWindow", AddText).GetValueOrDefault())
            {
                List.Add(newTitreViewModel);
            }
        }

        protected override bool CanEdit(TitreViewModel item)
        {
            if (item == null)
                return false;

            if (item.IdSource == Constants.Global.Source.ObvoLio.GetId())
                return false;

            return true;
        }

        protected override void Edit(TitreViewModel item)
        {
            // The dialog caption is derived from AddText by replacing "Ajouter" with "Editer".
            // Captions without that word are used unchanged.
            if (item.ExecuteDialog("SerieTitre", "DialogWindow", AddText.Replace("Ajouter", "Editer")).GetValueOrDefault())
            {
                item.SignalLibelleCompletChange();
                SignalChanged();
            }
        }

        protected override bool CanDelete(TitreViewModel item)
        {
            if (item == null)
                return false;

            if (item.IdSource == Constants.Global.Source.ObvoLio.GetId())
                return false;

            return true;
        }

        /// <summary>
        /// Backs up the whole TitreDetails so that CancelEdit can restore it.
        /// </summary>
        public void BeginEdit()
        {
            if (m_TitreDetails != null)
                m_TitreDetails.CopyTo(m_TitreDetailsBackup);
        }

        public void CancelEdit()
        {
            if (m_TitreDetails != null)
                m_TitreDetailsBackup.CopyTo(m_TitreDetails);
            // Reload is needed after restoring, because the item view models must be rebuilt from
            // the restored details. This discards added, removed or reordered rows as well as
            // field changes.
            Reload();
        }

        public void EndEdit()
        {
        }

        /// <summary>
        /// The list itself reports no validation errors. Per-title checks live only on
        /// TitreViewModel.
        /// </summary>
        public string Error { get { return null; } }

        public string this[string columnName]
        {
            get { return null; }
        }
    }
}
