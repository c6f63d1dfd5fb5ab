/*
 * Edits the free-text description of a PDD_JeuxNonElectroniques, which also serves as its summary.
 * BeginEdit saves the text, CancelEdit writes it back through the setter and clears IsChanged, and
 * EndEdit keeps the edit. No validation error is ever reported.
 */
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    #region JeuxNonElectroniquesViewModel

    public class JeuxNonElectroniquesViewModel : ProfilDescriptionPhysiqueViewModel<PDD_JeuxNonElectroniques>, IDataErrorInfo, IEditableObject
    {
        #region Backup variables
        private string m_BackupDescription;
        #endregion

        public JeuxNonElectroniquesViewModel(PDD_JeuxNonElectroniques model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        {
        }

        #region Properties
        public string Description
        {
            get
            {
                return Model.Description;
            }

            set
            {
                // Strings compare by value, so assigning equal text raises no notification.
                if (value != Model.Description)
                {
                    Model.Description = value;
                    SignalChanged("Description");
                }
            }
        }

        public override string DescriptionSommaire
        {
            // The summary is the description itself, so it is null whenever the description is.
            get { return Description; }
        }

        public override string ProfileTitle
        {
            get { return "Profil Jeux non électroniques"; }
        }
        #endregion

        #region IDataErrorInfo members
		public string Error
		{
			// Returning null here and from the indexer leaves the description optional.
			get { return null; }
		}

		public string this[string columnName]
		{
			get { return null; }
		}
		#endregion

        #region IEditableObject methods
        public override void BeginEdit()
        {
            // BeginEdit must run before CancelEdit; otherwise the backup is null and CancelEdit
            // writes null into the description.
            m_BackupDescription = Description;
        }

        public override void EndEdit()
        {
        }

        public override void CancelEdit()
        {
            Description = m_BackupDescription;
            IsChanged = false;
        }
        #endregion
    }
    #endregion
}
