/*
 * Edits a series-name form with a required title and an optional qualifier, both written straight
 * into the MatiereFormeSerieData model. Setters notify FormeNormee, which builds "Title
 * (Qualifier)" and falls back to FormeAuLong when the title is empty. Validation needs only a
 * non-blank title. BeginEdit and CancelEdit save and restore the two fields.
 */
#region Using Directives

using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System.ComponentModel;
using System.Text;

#endregion Using Directives

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
    public class FormeSerieViewModel : FormesListViewModel.FormeViewModel, IDataErrorInfo, IEditableObject
    {
        #region Backup Edit -------------------------------------------------------------

        private string m_BackupTitre;
        private string m_BackupQualificatif;

        #endregion Backup Edit ----------------------------------------------------------

        #region Constructeur ------------------------------------------------------------

        public FormeSerieViewModel(FormeBaseData model, FormesListViewModel parentViewModel = null)
            : base(model, parentViewModel)
        {
            // Focus is requested as soon as the view model is built.
            FocusMainField();
        }

        #endregion Constructeur ---------------------------------------------------------

        #region Modèle de données -------------------------------------------------------

        public MatiereFormeSerieData ExtModel
        {
            get
            {
                return (MatiereFormeSerieData)Model;
            }
        }

        #endregion Modèle de données

        #region Modèle de vue -----------------------------------------------------------

        public string Titre
        {
            get
            {
                return ExtModel.Titre;
            }
            set
            {
                if (ExtModel.Titre != value)
                {
                    ExtModel.Titre = value;
                    OnPropertyChanged("Titre");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        private bool m_IsTitreFocused;

        public bool IsTitreFocused
        {
            get { return m_IsTitreFocused; }
            set
            {
                if (value != m_IsTitreFocused)
                {
                    m_IsTitreFocused = value;
                    OnPropertyChanged("IsTitreFocused");
                }
            }
        }

        public override void FocusMainField()
        {
            IsTitreFocused = true;
        }

        #region Qualificatif

        public string Qualificatif
        {
            get
            {
                return ExtModel.Qualificatif;
            }
            set
            {
                if (ExtModel.Qualificatif != value)
                {
                    ExtModel.Qualificatif = value;
                    OnPropertyChanged("Qualificatif");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        #endregion Qualificatif

        #region FormeNormée

        /// <summary>
        /// Example: Titre "Annales", Qualificatif "Paris" gives "Annales (Paris)". Qualificatif is
        /// expected non-null because its Length is read directly.
        /// </summary>
        public override string FormeNormee
        {
            get
            {
                StringBuilder formeNormee = new StringBuilder();
                formeNormee.Append(Titre);
                if (formeNormee.Length == 0 && !string.IsNullOrEmpty(FormeAuLong))
                {
                    formeNormee.Append(FormeAuLong);
                }
                if (Qualificatif.Length > 0)
                {
                    formeNormee.Append(" (").Append(Qualificatif).Append(")");
                }
                AddSubdivision(formeNormee);
                return formeNormee.ToString();
            }
        }

        #endregion FormeNormée        

        #endregion Modèle de vue

        #region IDataErrorInfo Members

        public override bool CanClose()
        {
            return string.IsNullOrEmpty(Error);
        }

        /// <summary>
        /// Reuses the indexer's "Titre" check, so the title rule exists in one place only.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder errors = new StringBuilder();

                string errTitre = this["Titre"];
                if (!string.IsNullOrEmpty(errTitre))
                {
                    errors.AppendLine(errTitre);
                }

                return errors.ToString();
            }
        }

        /// <summary>
        /// Only "Titre" is checked; every other column returns an empty string.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                StringBuilder errors = new StringBuilder();

                if (columnName == "Titre" && !Titre.IsNonWhiteSpace())
                {
                    errors.AppendLine("Le titre est un champ obligatoire");
                }

                return errors.ToString();
            }
        }

        #endregion IDataErrorInfo Members

        #region IEditableObject Members

        /// <summary>
        /// Only Titre and Qualificatif are saved; FormeAuLong is not part of the snapshot.
        /// </summary>
        public void BeginEdit()
        {
            m_BackupTitre = ExtModel.Titre;
            m_BackupQualificatif = ExtModel.Qualificatif;
        }

        /// <summary>
        /// Setters already wrote the values, so committing only clears FormeAuLong.
        /// </summary>
        public void EndEdit()
        {
            Model.FormeAuLong = null;
        }

        /// <summary>
        /// Writes the model fields directly, so no change notifications are raised from here.
        /// </summary>
        public void CancelEdit()
        {
            ExtModel.Titre = m_BackupTitre;
            ExtModel.Qualificatif = m_BackupQualificatif;
        }

        #endregion
    }
}
