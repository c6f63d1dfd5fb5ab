using SynoVex.Welnolia.Refonte.Constants.TitreForme;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ViewModels.TitreForme;
using SynoVex.Utility.ViewModels;
using System;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// vue model permettant de gérer la boîte de site d'affichage LiaisonTitreForme
    /// </summary>
    [Obsolete]
    public class LiaisonTitreFormeEditDialogViewModel: ViewModelBase, IEditableObject
    {
        /// <summary>
        /// Filled by BeginEdit and read by CancelEdit, so CancelEdit assumes BeginEdit ran first.
        /// </summary>
        object m_PartialBackup;
        ///<summary>
        /// définit si la catégorie est égale à exposition
        /// </summary>
        public bool IsExposition
        {
            // Read from the current category. No change notice is raised for these flags.
            get { return this.LiaisonTitreFormeModel2.Categorie == Categorie.Exposition; }
        }
        /// <summary>
        /// définit si la catégorie est égale à traité
        /// </summary>
        public bool IsTraite
        {
            get { return this.LiaisonTitreFormeModel2.Categorie == Categorie.Traite; }
        }
        /// <summary>
        /// définit si la catégorie est égale à Mélanges
        /// </summary>
        public bool IsMelanges
        {
            get { return this.LiaisonTitreFormeModel2.Categorie == Categorie.Melanges; }
        }

        /// <summary>
        /// model du vue modelLiaisonTitreFormeModel2 specifiée depuis le cote serveur
        /// </summary>
        public LiaisonTitreFormeModel2 LiaisonTitreFormeModel2 { get; private set; }
        /// <summary>
        /// expecification du vue model ObvoLioDateViewModel pour le textBOx DateDebut
        /// </summary>
        public ObvoLioDateViewModel DateDebut
        {
            get;
            private set;
        }
        /// <summary>
        /// expecification du vue model ObvoLioDateViewModel pour le textBOx DateFin
        /// </summary>
        public ObvoLioDateViewModel DateFin
        {
            get;
            private set;
        }
        /// <summary>
        /// constructeur implementé de mode a initialiser le model coté client.
        /// </summary>
        /// <param name="liaisonTitreFormeModel2">LiaisonTitreForme coté serveur</param>
        public LiaisonTitreFormeEditDialogViewModel(LiaisonTitreFormeModel2 liaisonTitreFormeModel2)
        {
            this.LiaisonTitreFormeModel2 = liaisonTitreFormeModel2;
            //on construit le viewmodels de DateDebut date de fin.
            this.DateDebut = new ObvoLioDateViewModel(this.LiaisonTitreFormeModel2.DateDebut);
            // Any property change on the date view model copies its Date back into the model. Both
            // dates are kept in step this way.
            this.DateDebut.PropertyChanged += DateDebut_PropertyChanged;
            this.DateFin = new ObvoLioDateViewModel(this.LiaisonTitreFormeModel2.DateFin);
            this.DateFin.PropertyChanged += DateFin_PropertyChanged;

        }

        private void DateDebut_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.LiaisonTitreFormeModel2.DateDebut = this.DateDebut.Date;
        }

        private void DateFin_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.LiaisonTitreFormeModel2.DateFin = this.DateFin.Date;
        }

        #region IEditableObject Members

        /// <summary>
        /// implémentation de l'méthode pour le mode édition
        /// </summary>
        public void BeginEdit()
        {
            // The model's own backup is taken before the child view models start editing.
            // CancelEdit restores it in the same order.
            m_PartialBackup = this.LiaisonTitreFormeModel2.PartialBackup();
            if (this.LiaisonTitreFormeModel2.FormeCollectiviteAccueilViewModel != null)
            {
                this.LiaisonTitreFormeModel2.FormeCollectiviteAccueilViewModel.BeginEdit();
            }
            if (this.LiaisonTitreFormeModel2.FormePersonnePhysiqueViewModel != null)
            {
                this.LiaisonTitreFormeModel2.FormePersonnePhysiqueViewModel.BeginEdit();
            }
        }

        /// <summary>
        /// implémentation du methode annulant les modifications du champs du vueModel
        /// </summary>
        public void CancelEdit()
        {
            // Restores only what PartialBackup saved. The child view models roll back their own
            // state.
            this.LiaisonTitreFormeModel2.PartialRestore(m_PartialBackup);
            if (this.LiaisonTitreFormeModel2.FormeCollectiviteAccueilViewModel != null)
            {
                this.LiaisonTitreFormeModel2.FormeCollectiviteAccueilViewModel.CancelEdit();
            }
            if (this.LiaisonTitreFormeModel2.FormePersonnePhysiqueViewModel != null)
            {
                this.LiaisonTitreFormeModel2.FormePersonnePhysiqueViewModel.CancelEdit();
            }
        }
        /// <summary>
        /// implémentation de l'interface IEditable pour les sous vue modèle relatif au collectivité d'accueil et personne physique .
        /// </summary>
        public void EndEdit()
        {
            // Commits only the child view models. The model needs no step, because the backup is
            // simply no longer used.
            if (this.LiaisonTitreFormeModel2.FormeCollectiviteAccueilViewModel != null)
            {
                this.LiaisonTitreFormeModel2.FormeCollectiviteAccueilViewModel.EndEdit();
            }
            if (this.LiaisonTitreFormeModel2.FormePersonnePhysiqueViewModel != null)
            {
                this.LiaisonTitreFormeModel2.FormePersonnePhysiqueViewModel.EndEdit();
            }
        }

        #endregion
    }
}
