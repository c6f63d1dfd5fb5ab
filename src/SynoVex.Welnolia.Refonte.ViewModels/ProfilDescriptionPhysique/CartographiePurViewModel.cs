/*
 * Wraps a PDD_CartographiePur model for editing, exposing its open and closed dimensions, fold
 * count and scale as bindable properties that read and write the model directly. Each setter
 * writes only on a real change and then calls SignalChanged with the property's name. BeginEdit
 * copies the four values into backup fields and CancelEdit writes them back through the same
 * setters, so BeginEdit must come first; EndEdit keeps the edits as they are. No validation error
 * is ever reported.
 */
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    #region CartographiePurViewModel

    public class CartographiePurViewModel : ProfilDescriptionPhysiqueViewModel<PDD_CartographiePur>, IDataErrorInfo, IEditableObject
    {
        #region Backup variables
        /// <summary>
        /// Filled by BeginEdit; until then these hold null and 0, which CancelEdit would write into
        /// the model.
        /// </summary>
        private string m_BackupDimensionOuverte;
        private string m_BackupDimensionFermee;
        private int m_BackupNbPlis;
        private string m_BackupEchelle;
        #endregion

        public CartographiePurViewModel(PDD_CartographiePur model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        {
        }

        #region Properties
        public override string DescriptionSommaire
        {
            // With open 60x90, closed 15x22, 6 folds and scale 1:50000 this reads "Dimensions:
            // 60x90 (ouvert), 15x22 (fermé), 6 plis, échelle 1:50000"; a null string shows as
            // empty.
            get { return string.Format("Dimensions: {0} (ouvert), {1} (fermé), {2} plis, échelle {3}", DimensionOuverte, DimensionFermee, NbPlis, Echelle); }
        }
        public string DimensionOuverte
        {
            get
            {
                return Model.DimensionOuverte;
            }

            set
            {
                // Strings compare by value here, so assigning equal text raises no notification.
                if (value != Model.DimensionOuverte)
                {
                    Model.DimensionOuverte = value;
                    SignalChanged("DimensionOuverte");
                }
            }
        }

        public string DimensionFermee
        {
            get
            {
                return Model.DimensionFermee;
            }

            set
            {
                if (value != Model.DimensionFermee)
                {
                    Model.DimensionFermee = value;
                    SignalChanged("DimensionFermee");
                }
            }
        }

        public int NbPlis
        {
            get
            {
                return Model.NbPlis;
            }

            set
            {
                if (value != Model.NbPlis)
                {
                    Model.NbPlis = value;
                    SignalChanged("NbPlis");
                }
            }
        }

        public string Echelle
        {
            get
            {
                return Model.Echelle;
            }

            set
            {
                if (value != Model.Echelle)
                {
                    Model.Echelle = value;
                    SignalChanged("Echelle");
                }
            }
        }

        public override string ProfileTitle
        {
            get { return "Profil Document cartographique"; }
        }
        #endregion

        #region IDataErrorInfo members
        public string Error
        {
            // Null here and from the indexer means every column is always treated as valid.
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
            m_BackupDimensionOuverte = DimensionOuverte;
            m_BackupDimensionFermee = DimensionFermee;
            m_BackupNbPlis = NbPlis;
            m_BackupEchelle = Echelle;
        }

        public override void EndEdit()
        {
        }

        public override void CancelEdit()
        {
            DimensionOuverte = m_BackupDimensionOuverte;
            DimensionFermee = m_BackupDimensionFermee;
            NbPlis = m_BackupNbPlis;
            Echelle = m_BackupEchelle;
            // Cleared only after the restores, since each restore goes through a setter that may
            // call SignalChanged.
            IsChanged = false;
        }
        #endregion
    }
    #endregion
}
