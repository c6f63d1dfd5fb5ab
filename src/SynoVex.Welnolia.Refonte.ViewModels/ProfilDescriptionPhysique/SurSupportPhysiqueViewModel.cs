/*
 * Wraps a PDD_SurSupportPhysique model to edit a physical support id, a duration text and a nested
 * packaging view model. Setters write into the model and call SignalChanged, which marks the
 * profile changed and refreshes the summary built from the support label and the duration. The
 * support list and labels come from the shared InstanceData description tables. Only the support
 * id and the packaging are validated, and only outside model mode. BeginEdit, CancelEdit and
 * EndEdit snapshot, restore and commit the values in the same order as the other profiles.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using JetBrains.Annotations;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    /// <summary>
    /// ViewModel de l'élément domaine PDD_SurSupportPhysique
    /// </summary>
    public class SurSupportPhysiqueViewModel : ProfilDescriptionPhysiqueViewModel<PDD_SurSupportPhysique>, IDataErrorInfo
    {
        #region - Fields -

        /// <summary>
        /// Created once from the model's packaging; its change events are forwarded so packaging
        /// edits count as profile edits.
        /// </summary>
        private readonly PackagingViewModel m_Packaging;

        #endregion

        #region - Constructors -

        public SurSupportPhysiqueViewModel(PDD_SurSupportPhysique model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        {
            // Model is non-null here, because the generic base swaps a null model for a new
            // instance.
            m_Packaging = new PackagingViewModel(Model.Packaging);
            m_Packaging.PropertyChanged += Packaging_PropertyChanged;
        }        

        #endregion

        #region - Propriétés liées au modèle -

        public override string DescriptionSommaire
        {
            // Joins the support label and the duration text with one space, so an empty duration
            // leaves a trailing space after the label.
            get { return string.Format("{0} {1}", SupportPhysiqueLibelle, Duree); }
        }

        void Packaging_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SignalChanged("Packaging");
        }

        public IList<IdLibelle<byte>> SupportPhysiqueList
        {
            // Source of the support choices; the id picked from it is what the indexer checks with
            // ContainsId.
            get { return InstanceData.Instance.DescriptionPhysique.SupportPhysique.List; }
        }

        public byte IdSupportPhysique
        {
            get { return Model.IdSupportPhysique; }
            set
            {
                if (value != Model.IdSupportPhysique)
                {
                    Model.IdSupportPhysique = value;
                    SignalChanged("IdSupportPhysique");
                    // SupportPhysiqueLibelle is derived from the id, so it is raised as well, in
                    // addition to the notifications from SignalChanged.
                    OnPropertyChanged("SupportPhysiqueLibelle");
                }
            }
        }

        public string Duree
        {
            // Shown as Duree but stored in the model's DureeTexte field; it is not validated.
            get { return Model.DureeTexte; }
            set
            {
                if (value != Model.DureeTexte)
                {
                    Model.DureeTexte = value;
                    SignalChanged("Duree");
                }
            }
        }

        public PackagingViewModel Packaging
        {
            get { return m_Packaging; }
        }

        #endregion
        
        #region - Propriétés de définition de l'IHM -

        public override string ProfileTitle
        {
            get { return "Profil Enregistrement sur support physique"; }
        }

        [UsedImplicitly]
        public string SupportPhysiqueLibelle
        {
            // Looked up from the shared support table on every read, using the current id.
            get { return InstanceData.Instance.DescriptionPhysique.SupportPhysique.GetLibelle(IdSupportPhysique); }
        }

        #endregion

        #region - Validation des propriétés -

        public string Error
        {
            get
            {
                // Null in model mode; otherwise only the Packaging and IdSupportPhysique columns
                // are passed on, and Duree is left out.
                return
                    m_ForModel
                        ? null
                        : this.ConcatenatedColumnErrors("Packaging", "IdSupportPhysique");
            }
        }

        public string this[string columnName]
        {
            get
            {
                if (m_ForModel)
                    return null;
                // Packaging errors come from the nested view model unchanged.
                if (columnName == "Packaging")
                    return Packaging.Error;
                // The id must exist in the shared support table; an id missing from that table
                // yields the required-field message.
                if (columnName == "IdSupportPhysique")
                    if (!InstanceData.Instance.DescriptionPhysique.SupportPhysique.ContainsId(IdSupportPhysique))
                        return "Le support physique est obligatoire";
                // An empty string means no error, whether the column passed or is not checked.
                return string.Empty;
            }
        }
        #endregion

        #region - Support de IEditableObject -

        /// <summary>
        /// Filled by BeginEdit and read by CancelEdit; these fields are only meaningful after a
        /// BeginEdit.
        /// </summary>
        private byte m_BackupIdSupportPhysique;
        private string m_BackupDuree;

        public override void BeginEdit()
        {
            m_BackupIdSupportPhysique = IdSupportPhysique;
            m_BackupDuree = Duree;
            Packaging.BeginEdit();
        }

        public override void EndEdit()
        {
            Packaging.EndEdit();
            // After ending the packaging edit, the model keeps the packaging's model only when
            // IsDefined is true, and null otherwise.
            Model.Packaging = Packaging.IsDefined ? Packaging.Model : null;
        }

        public override void CancelEdit()
        {
            IdSupportPhysique = m_BackupIdSupportPhysique;
            Duree = m_BackupDuree;
            Packaging.CancelEdit();
            // Cleared last, since the restoring setters call SignalChanged and set IsChanged back
            // to true whenever a value actually changes.
            IsChanged = false;
        }
        #endregion
    }
}
