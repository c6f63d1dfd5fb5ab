/*
 * Edits the subdivisions of a Matiere authority, wrapping each SubdivisionData of the caller's
 * list in a SubdivisionViewModel row of a ranked list. A row can be added through a dialog or
 * edited in place through the same dialog. Rows can also be copied in bulk from another authority
 * found with the pre-category search dialog. The caller's list m_Model is modified directly and
 * must stay in the same order as List. Each row checks that it has a label and a category, and
 * keeps a backup of its data for cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public partial class SubdivisionsListViewModel : RankedListViewModel<SubdivisionsListViewModel.SubdivisionViewModel>, IDataErrorInfo
    {
        private IList<SubdivisionData> m_Model;
        private byte m_IdCategorieParent;

        #region Commandes
        /// <summary>
        /// Commande de recherche d'une autorité dont les subdivisions sont copiées
        /// </summary>
        public ICommand SearchCommand { get; private set; }
        #endregion

        public SubdivisionsListViewModel(IList<SubdivisionData> model, byte idCategorieParent)
        {
            // Search has no can-execute condition, so it stays enabled.
            SearchCommand = new DelegateCommand(Search);

            m_Model = model;
            m_IdCategorieParent = idCategorieParent;

            Reload();
        }

        /// <summary>
        /// Rebuilds the rows from m_Model, one per item and in the same order; the model objects
        /// are wrapped, not copied.
        /// </summary>
        private void Reload()
        {
            List.Clear();
            foreach (var data in m_Model)
            {
                List.Add(new SubdivisionViewModel(data, this));
            }
        }

        public override bool CanAdd
        {
            get { return true; }
        }

        protected override void Add()
        {
            // The new SubdivisionData is added only when the dialog returns true; otherwise it is
            // discarded.
            SubdivisionViewModel viewmodel = new SubdivisionViewModel(new SubdivisionData(), this);
            bool? dialogResult = viewmodel.ExecuteDialog("MatiereSubdivision", "DialogWindow", "Ajouter une subdivision");
            if (dialogResult.HasValue && dialogResult.Value)
            {
                Add(viewmodel);
            }
        }

        /// <summary>
        /// Ouvre la fenêtre de recherche d'une autorité pour copier les subdivisions d'une autorité vers celle en cours
        /// </summary>
        private void Search()
        {
            // Categories already in use: the parent's category plus one per existing subdivision,
            // repeats included. They are passed to the search as the current category list.
            List<byte> currentIdComposant = new List<byte>();
            currentIdComposant.Add(m_IdCategorieParent);
            currentIdComposant.AddRange(m_Model.Select(i => i.IdCategorie));
            // A null idMatiere starts with no selection, and a null idTypeSubGeo passes no sub-geo
            // type.
            SimpleSearchViewModel model = new SimpleSearchWithPreCategorieViewModel(null, currentIdComposant, null);
            bool? dialogResult = EditDialogViewModel.ExecuteDialog("SimpleSearchWithPreCategorie", model, "Recherche d'une autorité matière", 1300, -1);
            if (dialogResult.HasValue && dialogResult.Value)
            {
                FormeBaseData autorite = model.GetMatiereFormeAutoriteData();
                // Null when nothing was selected or the service call failed; nothing is added in
                // that case.
                if (autorite == null)
                {
                    return;
                }
                // The chosen authority's head becomes a subdivision itself, using its category and
                // LibelleTete. Its own subdivisions follow in order.
                SubdivisionData subdivision = new SubdivisionData();
                subdivision.IdCategorie = autorite.IdCategorie;
                subdivision.Libelle = autorite.LibelleTete;
                SubdivisionViewModel viewModel = new SubdivisionViewModel(subdivision, this);
                // m_Model and List are appended together so that their indexes stay matched.
                m_Model.Add(subdivision);
                List.Add(viewModel);

                foreach (SubdivisionData sSubdivision in autorite.Subdivisions)
                {
                    viewModel = new SubdivisionViewModel(sSubdivision, this);
                    // These are the fetched instances themselves, not copies.
                    m_Model.Add(sSubdivision);
                    List.Add(viewModel);
                }
            }
        }

        protected override void ModelAdd(SubdivisionViewModel item)
        {
            // Adds the row's model to the caller's list so it matches the added row.
            m_Model.Add(item.Model);
        }

        protected override void ModelDelete(int index)
        {
            // Removes by index, which relies on m_Model and List having the same order.
            m_Model.RemoveAt(index);
        }

        protected override bool CanEdit(SubdivisionViewModel item)
        {
            return true;
        }

        protected override void Edit(SubdivisionViewModel item)
        {
            item.ExecuteDialog("MatiereSubdivision", "DialogWindow", "Edition d'une subdivision");
        }

        protected override bool CanDelete(SubdivisionViewModel item)
        {
            return true;
        }

        /// <summary>
        /// The list itself reports no errors; validation happens in each row.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }

        public partial class SubdivisionViewModel : RankedListItemViewModel<SubdivisionsListViewModel>, IEditableObject, IDataErrorInfo
        {
            private SubdivisionData m_Model;
            public SubdivisionData Model
            {
                get { return m_Model; }
            }

            /// <summary>
            /// Allocated once per row and overwritten on every BeginEdit.
            /// </summary>
            private SubdivisionData m_ModelBackup;

            #region Commandes
            /// <summary>
            /// Commande de fermeture de la fenêtre de formulaire
            /// </summary>
            public ICommand CloseDialogCommand { get; private set; }
            #endregion

            public SubdivisionViewModel(SubdivisionData model, SubdivisionsListViewModel parentViewModel)
                : base(parentViewModel)
            {
                m_Model = model;
                m_ModelBackup = new SubdivisionData();
                // The dialog can only close with true while IsValid holds.
                CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), IsValid);
            }

            #region Properties
            /// <summary>
            /// Libellé
            /// </summary>
            public string Libelle
            {
                get { return m_Model.Libelle; }
                set
                {
                    if (value != m_Model.Libelle)
                    {
                        m_Model.Libelle = value;
                        OnPropertyChanged("Libelle");
                    }
                }
            }

            /// <summary>
            /// Identifiant de la catégorie
            /// </summary>
            public byte IdCategorie
            {
                get { return m_Model.IdCategorie; }
                set
                {
                    if (value != m_Model.IdCategorie)
                    {
                        m_Model.IdCategorie = value;
                        OnPropertyChanged("IdCategorie");
                        // Categorie is derived from IdCategorie, so it is raised as well.
                        OnPropertyChanged("Categorie");
                    }
                }
            }

            /// <summary>
            /// Libellé de la catégorie
            /// </summary>
            public string Categorie
            {
                // Label looked up in the Matiere table data for the current id.
                get { return InstanceData.Instance.Matiere.GetCategorie(IdCategorie); }
            }

            /// <summary>
            /// Liste des catégories
            /// </summary>
            public IList<IdLibelle<byte>> CategoriesList
            {
                // The category table unfiltered, whereas the search panel drops id 0.
                get { return InstanceData.Instance.Matiere.CategorieList; }
            }
            #endregion

            public void BeginEdit()
            {
                // The snapshot goes through CopyTo so that CancelEdit restores the fields in
                // place. The object shared with m_Model is kept, not replaced.
                m_Model.CopyTo(m_ModelBackup);
            }

            public void CancelEdit()
            {
                m_ModelBackup.CopyTo(m_Model);
            }

            public void EndEdit()
            {
            }

            public string Error
            {
                // Combines the messages of both validated columns; an empty result means the row
                // is valid.
                get { return this.ConcatenatedColumnErrors(new string[] { "Libelle", "IdCategorie" }); }
            }

            public string this[string columnName]
            {
                get
                {
                    if (columnName == "Libelle")
                    {
                        // A label must contain some text other than whitespace.
                        if (!m_Model.Libelle.IsNonWhiteSpace())
                        {
                            return "Le libellé est obligatoire";
                        }
                    }
                    else if (columnName == "IdCategorie")
                    {
                        // Id 0 counts as no category chosen.
                        if (IdCategorie == 0)
                        {
                            return "Catégorie obligatoire";
                        }
                    }
                    return string.Empty;
                }
            }

            private bool IsValid()
            {
                return string.IsNullOrEmpty(Error);
            }
        }
    }
}
