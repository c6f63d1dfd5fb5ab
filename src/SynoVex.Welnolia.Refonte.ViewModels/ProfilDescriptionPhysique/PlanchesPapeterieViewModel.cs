/*
 * Wraps a PDD_PlanchesPapeterie model to edit a unit count, three sizes in millimetres and a
 * nested packaging view model. Each setter writes straight into the model and goes through
 * SignalChanged, which refreshes the summary and marks the profile changed. Packaging changes
 * reach the same path through its PropertyChanged event. Validation through IDataErrorInfo is
 * switched off when the instance was built for a model (m_ForModel). BeginEdit snapshots the
 * values and the packaging, CancelEdit writes them back, and EndEdit stores the packaging into the
 * model or clears it.
 */
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using JetBrains.Annotations;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    /// <summary>
    /// ViewModel de l'élément domaine PDD_PlanchesPapeterie
    /// </summary>
    public class PlanchesPapeterieViewModel : ProfilDescriptionPhysiqueViewModel<PDD_PlanchesPapeterie>, IDataErrorInfo
    {
        #region - Fields -

        /// <summary>
        /// Built once in the constructor from the model's packaging and never replaced, so bindings
        /// to Packaging keep the same instance.
        /// </summary>
        private readonly PackagingViewModel m_Packaging;

        #endregion

        #region - Constructors -

        public PlanchesPapeterieViewModel(PDD_PlanchesPapeterie model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        {
            // Model cannot be null here, because the generic base constructor swaps a null model
            // for a new PDD_PlanchesPapeterie.
            m_Packaging = new PackagingViewModel(Model.Packaging);
            // Any packaging property change goes through SignalChanged, so an edit inside the
            // packaging also marks this profile as changed and refreshes DescriptionSommaire.
            m_Packaging.PropertyChanged += Packaging_PropertyChanged;
        }

        private void Packaging_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SignalChanged("Packaging");
        }

        #endregion

        #region - Propriétés liées au modèle -

        public override string DescriptionSommaire
        {
            // For example, 10 units of 297, 210 and 1 mm give "10 unités, 297 x 210 x 1".
            get { return string.Format("{0} unités, {1} x {2} x {3}", NbUnites, HauteurMm, LargeurMm, EpaisseurMm); }
        }

        public int NbUnites
        {
            get { return Model.NbUnites; }
            set
            {
                if (value != Model.NbUnites)
                {
                    Model.NbUnites = value;
                    SignalChanged("NbUnites");
                }
            }
        }

        public int HauteurMm
        {
            get { return Model.HauteurMm; }
            set
            {
                if (value != Model.HauteurMm)
                {
                    Model.HauteurMm = value;
                    SignalChanged("HauteurMm");
                    // Dimensions is computed from the three sizes and has no setter, so it is
                    // raised by hand; plain OnPropertyChanged is enough here because SignalChanged
                    // has already set IsChanged.
                    OnPropertyChanged("Dimensions");
                }
            }
        }

        public int LargeurMm
        {
            get { return Model.LargeurMm; }
            set
            {
                if (value != Model.LargeurMm)
                {
                    Model.LargeurMm = value;
                    SignalChanged("LargeurMm");
                    OnPropertyChanged("Dimensions");
                }
            }
        }

        public int EpaisseurMm
        {
            get { return Model.EpaisseurMm; }
            set
            {
                if (value != Model.EpaisseurMm)
                {
                    Model.EpaisseurMm = value;
                    SignalChanged("EpaisseurMm");
                    OnPropertyChanged("Dimensions");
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
            get { return "Profil Planches sans reliure/imagerie/papeterie"; }
        }

        [UsedImplicitly]
        public string Dimensions
        {
            get { return string.Format("{0} x {1} x {2}", HauteurMm, LargeurMm, EpaisseurMm); }
        }

        #endregion

        #region - Validation des propriétés -

        /// <summary>
        /// Returns null in model mode; otherwise the five listed column names are handed to
        /// ConcatenatedColumnErrors, and that list must match the columns the indexer checks.
        /// </summary>
        public string Error
        {
            get
            {
                return
                    m_ForModel
                        ? null
                        : this.ConcatenatedColumnErrors("Packaging", "NbUnites", "HauteurMm", "LargeurMm", "EpaisseurMm");
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Model mode turns every column check off, in the same way as Error.
                if (m_ForModel)
                    return null;
                // Packaging errors are delegated whole to the nested view model.
                if (columnName == "Packaging")
                    return Packaging.Error;
                if (columnName == "NbUnites")
                {
                    // Zero is accepted; only negative values fail, so -1 gives the message below.
                    if (NbUnites < 0)
                        return "Le nombre doit être supérieur ou égal à 0";
                }
                else if (columnName == "HauteurMm")
                {
                    if (HauteurMm < 0)
                        return "L'hauteur doit être supérieur ou égal à 0";
                }
                else if (columnName == "LargeurMm")
                {
                    if (LargeurMm < 0)
                        return "La largeur doit être supérieur ou égal à 0";
                }
                else if (columnName == "EpaisseurMm")
                {
                    if (EpaisseurMm < 0)
                        return "L'épaisseur doit être supérieur ou égal à 0";
                }
                // Reached for a valid value or for any column name not handled above; an empty
                // string means no error.
                return string.Empty;
            }
        }

        #endregion

        #region - Support de IEditableObject -

        /// <summary>
        /// Snapshot taken by BeginEdit and read back by CancelEdit; these fields are only
        /// meaningful after a BeginEdit.
        /// </summary>
        private int m_BackupNbUnites;
        private int m_BackupHauteurMm;
        private int m_BackupLargeurMm;
        private int m_BackupEpaisseurMm;

        public override void BeginEdit()
        {
            m_BackupNbUnites = NbUnites;
            m_BackupHauteurMm = HauteurMm;
            m_BackupLargeurMm = LargeurMm;
            m_BackupEpaisseurMm = EpaisseurMm;
            // The packaging keeps its own snapshot, so it has to be started together with this
            // profile.
            Packaging.BeginEdit();
        }

        public override void EndEdit()
        {
            Packaging.EndEdit();
            // The packaging edit is closed first, then the model's Packaging is replaced: with the
            // packaging view model's model when IsDefined is true, otherwise with null.
            Model.Packaging = Packaging.IsDefined ? Packaging.Model : null;
        }

        public override void CancelEdit()
        {
            // Restoring through the setters raises change notifications for each value that
            // differs, so bound views update.
            NbUnites = m_BackupNbUnites;
            HauteurMm = m_BackupHauteurMm;
            LargeurMm = m_BackupLargeurMm;
            EpaisseurMm = m_BackupEpaisseurMm;
            Packaging.CancelEdit();
            // Reset last, because each restoring setter that changed a value called SignalChanged
            // and set IsChanged back to true.
            IsChanged = false;
        }

        #endregion
    }
}
