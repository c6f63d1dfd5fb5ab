/*
 * Edits a PDD_Logiciel made of five ids, each chosen from a shared lookup table (support,
 * platform, system, sound/colour and characteristic), plus a nested packaging view model. Each id
 * setter writes the model on change, calls SignalChanged and then announces the matching label
 * property, which is looked up in the table on every read. Packaging changes are forwarded as a
 * change of "Packaging". The edit cycle spans both levels: BeginEdit and CancelEdit save and
 * restore the ids and delegate to the packaging, while EndEdit commits the packaging and stores it
 * in the model only when it is defined. No validation error is reported when m_ForModel is set.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.Extensions;
using System.Collections.Generic;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    #region LogicielViewModel

    public class LogicielViewModel : ProfilDescriptionPhysiqueViewModel<PDD_Logiciel>, IDataErrorInfo, IEditableObject
    {
        #region Backup variables
        /// <summary>
        /// Created once in the constructor around Model.Packaging and never replaced.
        /// </summary>
        private readonly PackagingViewModel m_Packaging;
        private byte m_BackupIdSupportPhysique;
        private short m_BackupIdPlateformeInformatique;
        private short m_BackupIdSystemeExploitation;
        private byte m_BackupIdSonCouleur;
        private byte m_BackupIdCaracteristique;
        #endregion

        public LogicielViewModel(PDD_Logiciel model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        {
            m_Packaging = new PackagingViewModel(Model.Packaging);
            // Routes every packaging property change to Packaging_PropertyChanged for the whole
            // life of this object.
            m_Packaging.PropertyChanged += Packaging_PropertyChanged;
        }

        #region Private methods
        private void Packaging_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The inner property name is ignored; any change is reported as one change of
            // "Packaging".
            SignalChanged("Packaging");
        }
        #endregion

        #region Properties
        public override string DescriptionSommaire
        {
            // Uses only three of the five labels: support, platform and system.
            get { return string.Format("{0} {1} {2}", SupportPhysiqueLibelle, PlateformeInformatiqueLibelle, SystemeExploitationLibelle); }
        }
        public IList<IdLibelle<byte>> SupportPhysiqueList
        {
            // Each list property returns a shared table's list, which serves as the choices for
            // the matching id.
            get { return InstanceData.Instance.DescriptionPhysique.SupportPhysique.List; }
        }
        public IList<IdLibelle<short>> PlateformeInformatiqueList
        {
            get { return InstanceData.Instance.DescriptionPhysique.PlateformeMaterielle.List; }
        }
        public IList<IdLibelle<short>> SystemeExploitationList
        {
            get { return InstanceData.Instance.DescriptionPhysique.SystemeExploitation.List; }
        }
        public IList<IdLibelle<byte>> SonCouleurList
        {
            get { return InstanceData.Instance.DescriptionPhysique.SonCouleur.List; }
        }
        public IList<IdLibelle<byte>> CaracteristiqueList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Caracteristique.List; }
        }

        public byte IdSupportPhysique
        {
            get
            {
                return Model.IdSupportPhysique;
            }

            set
            {
                if (value != Model.IdSupportPhysique)
                {
                    Model.IdSupportPhysique = value;
                    SignalChanged("IdSupportPhysique");
                    // The label depends only on the id, so it is announced right after the id; the
                    // four setters below follow the same pattern.
                    OnPropertyChanged("SupportPhysiqueLibelle");
                }
            }
        }

        public short IdPlateformeInformatique
        {
            get
            {
                return Model.IdPlateformeInformatique;
            }

            set
            {
                if (value != Model.IdPlateformeInformatique)
                {
                    Model.IdPlateformeInformatique = value;
                    SignalChanged("IdPlateformeInformatique");
                    OnPropertyChanged("PlateformeInformatiqueLibelle");
                }
            }
        }

        public short IdSystemeExploitation
        {
            get
            {
                return Model.IdSystemeExploitation;
            }

            set
            {
                if (value != Model.IdSystemeExploitation)
                {
                    Model.IdSystemeExploitation = value;
                    SignalChanged("IdSystemeExploitation");
                    OnPropertyChanged("SystemeExploitationLibelle");
                }
            }
        }

        public byte IdSonCouleur
        {
            get
            {
                return Model.IdSonCouleur;
            }

            set
            {
                if (value != Model.IdSonCouleur)
                {
                    Model.IdSonCouleur = value;
                    SignalChanged("IdSonCouleur");
                    OnPropertyChanged("SonCouleurLibelle");
                }
            }
        }

        public byte IdCaracteristique
        {
            get
            {
                return Model.IdCaracteristique;
            }

            set
            {
                if (value != Model.IdCaracteristique)
                {
                    Model.IdCaracteristique = value;
                    SignalChanged("IdCaracteristique");
                    OnPropertyChanged("CaracteristiqueLibelle");
                }
            }
        }

        public PackagingViewModel Packaging
        {
            get { return m_Packaging; }
        }
        public override string ProfileTitle
        {
            get { return "Profil Logiciel"; }
        }

        public string SupportPhysiqueLibelle
        {
            // Looked up on every read and never cached, so it always follows the current id.
            get { return InstanceData.Instance.DescriptionPhysique.SupportPhysique.GetLibelle(IdSupportPhysique); }
        }

        public string PlateformeInformatiqueLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.PlateformeMaterielle.GetLibelle(IdPlateformeInformatique); }
        }

        public string SystemeExploitationLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.SystemeExploitation.GetLibelle(IdSystemeExploitation); }
        }

        public string SonCouleurLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.SonCouleur.GetLibelle(IdSonCouleur); }
        }
        public string CaracteristiqueLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.Caracteristique.GetLibelle(IdCaracteristique); }
        }
        #endregion

        #region IDataErrorInfo members
        public string Error
        {
            get
            {
                if (m_ForModel) return null;   // quand on n'a besoin, en mode EditionSpontanéeProfilMétier, que du packaging, on ne s'en préoccupe pas

                // Every listed column is passed to ConcatenatedColumnErrors, but the indexer
                // checks only Packaging, IdSonCouleur and IdCaracteristique; the other columns
                // reach the default branch and yield string.Empty.
                return this.ConcatenatedColumnErrors("Packaging",
                                                     "IdSupportPhysique",
                                                     "IdPlateformeInformatique",
                                                     "IdSystemeExploitation",
                                                     "IdSonCouleur",
                                                     "IdCaracteristique");
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Lors de l'édition d'une ESD, on veut seulement saisir les données du packaging. Les autres propriétés n'entrent pas en ligne de compte
                if (m_ForModel) return null;  

                switch (columnName)
                {
                    case "Packaging":
                        // The packaging's whole error text becomes this column's error, so its
                        // messages appear at this level.
                        return Packaging.Error;

                    case "IdSonCouleur":
                        // An id absent from the sound/colour table is treated as not chosen and
                        // reported as required.
                        return InstanceData.Instance.DescriptionPhysique.SonCouleur.ContainsId(IdSonCouleur) ? string.Empty : "Le champ sons et couleurs est obligatoire";

                    case "IdCaracteristique":
                        // The characteristic table follows the same rule.
                        return InstanceData.Instance.DescriptionPhysique.Caracteristique.ContainsId(IdCaracteristique) ? string.Empty : "Le champ caractéristique est obligatoire";

                    default:
                        return string.Empty;
                }
            }
        }
        #endregion

        #region IEditableObject methods
        /// <summary>
        /// Backs up support, platform, system, sound/colour and characteristic, which are
        /// restored on cancel.
        /// </summary>
        public override void BeginEdit()
        {
            m_BackupIdSupportPhysique = IdSupportPhysique;
            m_BackupIdPlateformeInformatique = IdPlateformeInformatique;
            m_BackupIdSystemeExploitation = IdSystemeExploitation;
            m_BackupIdSonCouleur = IdSonCouleur;
            m_BackupIdCaracteristique = IdCaracteristique;
            // The packaging's state is not copied here; its own BeginEdit pairs with the
            // Packaging.EndEdit and Packaging.CancelEdit calls below.
            Packaging.BeginEdit();
        }

        public override void EndEdit()
        {
            // The packaging is committed first, so IsDefined is read on its final state.
            Packaging.EndEdit();
            // An undefined packaging is stored in the model as null; a defined one is stored as
            // the packaging view model's Model.
            Model.Packaging = Packaging.IsDefined ? Packaging.Model : null;
        }

        public override void CancelEdit()
        {
            // Restoring through the setters announces each id and its label again, so bound views
            // show the old values.
            IdSupportPhysique = m_BackupIdSupportPhysique;
            IdPlateformeInformatique = m_BackupIdPlateformeInformatique;
            IdSystemeExploitation = m_BackupIdSystemeExploitation;
            IdSonCouleur = m_BackupIdSonCouleur;
            IdCaracteristique = m_BackupIdCaracteristique;
            // Runs before IsChanged is cleared, so any change the packaging signals while it
            // restores is followed by the reset.
            Packaging.CancelEdit();
            IsChanged = false;      // nouvel état de l'objet après le IEditableObject
        }
        #endregion
    }
    #endregion
}
