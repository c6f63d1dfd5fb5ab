/*
 * Edits one author link of a series in a dialog with two tabs. One tab picks an existing author
 * from a search list; the other proposes a new author through a nested new-author view model. The
 * selected tab tag decides which validation message Error reports and how EndEdit rebuilds Model.
 * BeginEdit snapshots Model so CancelEdit can restore it, and each of the three edit calls is also
 * forwarded to the new-author view model. EndEdit replaces Model rather than changing it, so
 * callers should read Model after committing.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    /// <summary>
    ///     Fenêtre d'édition d'un auteur Série
    /// </summary> 
    public class SerieAuteurEditDialogViewModel : ViewModelBase, IEditableObject, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Copy of Model taken by BeginEdit. CancelEdit copies it back, so BeginEdit has to run
        /// first.
        /// </summary>
        private SerieAuteurData m_BackupModel;
        /// <summary>
        /// Tag values compared against SelectedTabTag. Any other tag matches neither branch in
        /// EndEdit or Error.
        /// </summary>
        private const string SearchTabTag = "Search";
        private const string PropositionTabTag = "Proposition";



        #region Properties

        public SerieAuteurData Model { get; private set; }

        public AuteurPickerViewModel AuteurPickerVM { get; private set; }
        public NewAuteurViewModel NewAuteurVM { get; private set; }

        /// <summary>
        /// Liste (complète) des rôles des auteurs pour Série
        /// </summary>
        public IList<IdCodeLibelleAbbrev<short>> ContributionList { get; private set; }

        public SerieAuteurEditDialogViewModel(SerieAuteurData model)
        {

            short[] contrib = new short[] { 0, 30, 55, 56 };
            // Puts the roles with ids 0, 30, 55 and 56 first, in their order in the source list,
            // then every other role. Union also drops duplicate entries.
            ContributionList = InstanceData.Instance.Auteur.CodeContribution.List.Where(c => contrib.Contains(c.Id)).Union(
                InstanceData.Instance.Auteur.CodeContribution.List.Where(c => !contrib.Contains(c.Id))).ToList();

            // With a null model, a blank data object is edited and the picker search is left
            // empty.
            Model = model ?? new SerieAuteurData();

            var categoriePerso = new RapideAvecCategorieQueryViewModel();
            AuteurPickerVM = new AuteurPickerViewModel(null, categoriePerso, true);
            AuteurPickerVM.List.OpenLink += OpenLinkCommand.PopupSynthese;
            if (model != null)
            {
                // Prefills the picker search with the current author's label so that author can be
                // found again.
                AuteurPickerVM.Query.Model.ElementForme = Model.AuteurERL.Libelle;
            }
            NewAuteurVM = new NewAuteurViewModel();
            // Category id 0 is left out of the choices offered for a new author.
            NewAuteurVM.CategorieList = InstanceData.Instance.Auteur.CategorieList.Where(idLibelle => idLibelle.Id != 0).ToList();

            // The search tab is the default.
            SelectedTabTag = SearchTabTag;
        }

        private string m_SelectedTabTag;

        public string SelectedTabTag
        {
            get { return m_SelectedTabTag; }
            set
            {
                if (value != m_SelectedTabTag)
                {
                    m_SelectedTabTag = value;
                    OnPropertyChanged("SelectedTabTag");
                }
            }
        }

        private bool IsSearchTabValide()
        {
            // The search tab counts as valid once at least one author in the list is checked.
            return AuteurPickerVM.List.EnumerateChecked().Count() > 0;
        }

        private bool IsPropositionTabValide()
        {
            // Valid when the new-author view model reports a null or empty error.
            return String.IsNullOrEmpty(NewAuteurVM.Error);
        }

        /// <summary>
        /// Stored directly on Model, with change notification raised only when the value differs.
        /// </summary>
        public short IdContribution
        {
            get { return Model.IdContribution; }
            set
            {
                if (value != Model.IdContribution)
                {
                    Model.IdContribution = value;
                    OnPropertyChanged("IdContribution");
                }
            }
        }

        #endregion

        #region Methods
        public EntiteReference CreateNow()
        {
            return NewAuteurVM.CreateNow();
        }

        public void BeginEdit()
        {
            m_BackupModel = new SerieAuteurData();
            Model.CopyTo(m_BackupModel);
            NewAuteurVM.BeginEdit();
        }

        public void CancelEdit()
        {
            m_BackupModel.CopyTo(Model);
            NewAuteurVM.CancelEdit();
        }

        public void EndEdit()
        {
            NewAuteurVM.EndEdit();
            // NewAuteurVM.EndEdit above runs whichever tab is selected.
            if (SelectedTabTag == SearchTabTag)
            {
                foreach (AuteurListData auteurData in AuteurPickerVM.List.EnumerateChecked())
                {
                    // Each qualifying checked author replaces Model, so the last checked author
                    // with at least one authority form wins. If none qualifies, Model is left as
                    // it was.
                    if (auteurData.FormeAutorite.Count == 0)
                        continue;
                    // IdContribution is read from the old Model before the assignment, so the
                    // chosen role carries over to the new object.
                    Model = new SerieAuteurData()
                    {
                        IdContribution = IdContribution,
                        AuteurERL = auteurData
                    };
                }
            }
            else if (SelectedTabTag == PropositionTabTag)
            {
                // A proposed author has no reference yet, so only its normalized form is kept, as
                // the label.
                Model = new SerieAuteurData()
                {
                    IdContribution = IdContribution,
                    AuteurERL = new EntiteReferenceLibelle(null, NewAuteurVM.FormeViewModel.FormeNormee)
                };
            }
        }


        #endregion
        #region IDataErrorInfo
        public string Error
        {
            get
            {
                var sb = new StringBuilder();
                // Combines the contribution message with the tab check. An empty string, not null,
                // means there is no error.
                sb.AppendLineIf(this["IdContribution"]);
                if (SelectedTabTag == SearchTabTag && !IsSearchTabValide())
                    sb.AppendLine("Sélectionnez un auteur");
                else if (SelectedTabTag == PropositionTabTag && !IsPropositionTabValide())
                    sb.AppendLine("Complétez les données de l'auteur");
                return sb.ToString();
            }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "IdContribution")
                {
                    // Any id of 0 or less is reported as missing, including 0 even though it is
                    // listed first in ContributionList.
                    if (IdContribution <= 0)
                        return "Contribution obligatoire";
                }
                return null;
            }
        }
        #endregion
    }
}
