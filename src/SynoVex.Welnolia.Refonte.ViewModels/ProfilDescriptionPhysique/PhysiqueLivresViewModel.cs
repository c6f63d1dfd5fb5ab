/*
 * Exposes a book's physical description for data binding. Each property reads and writes the
 * wrapped PDD_PhysiqueLivres model, ignores unchanged values, and raises notifications for itself
 * and for the labels and enabled flags derived from it. The constructor builds three title view
 * models and a packaging view model from parts of the model and forwards their change events as
 * changes of the matching property. The pagination flags and the illustration type keep
 * cross-field rules in their setters, clearing or defaulting the fields that depend on them. Edits
 * follow IEditableObject: BeginEdit snapshots the fields, CancelEdit restores them through the
 * setters, and EndEdit writes the child models back and validates the cover fields against shared
 * lookup tables.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using SynoVex.Welnolia.Refonte.ClientLayer;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    /// <summary>
    /// Besides IDataErrorInfo validation, the class overrides the base BeginEdit, EndEdit and
    /// CancelEdit so that a snapshot taken here can be rolled back field by field.
    /// </summary>
    public class PhysiqueLivresViewModel : ProfilDescriptionPhysiqueViewModel<PDD_PhysiqueLivres>, IDataErrorInfo, IEditableObject
    {
        #region Private Members

        /// <summary>
        /// Child view models wrap sub-objects of Model. They are created once in the constructor,
        /// and EndEdit assigns their models back to Model.
        /// </summary>
        private readonly PackagingViewModel m_Packaging;
        private readonly TitresViewModelBase m_TitreCouverture;
        private readonly TitresViewModelBase m_TitreJaquette;
        private readonly TitresViewModelBase m_TitreDos;

        /// <summary>
        /// Snapshot filled by BeginEdit and replayed by CancelEdit. Each field mirrors one public
        /// property, so a property added to the class needs a backup field and a line in both
        /// methods.
        /// </summary>
        private int m_BackupHauteurMm;
        private int m_BackupLargeurMm;
        private int m_BackupEpaisseurMm;
        private int m_BackupPoids;
        private byte m_BackupIdFormatCommercial;
        private bool m_BackupNonPagine;
        private bool m_BackupPaginationEnContinu;
        private bool m_BackupPaginationMultiple;
        private string m_BackupPaginationSegmentee;
        private string m_BackupNbPages;
        private byte m_BackupIdIllustrations;

        /// <summary>
        /// The counts are nullable because null and 0 mean different things: GetNbLibelle shows
        /// null as an empty label and 0 as "Indeterminé".
        /// </summary>
        private int? m_BackupNbCartes;
        private int? m_BackupNbDessins;
        private int? m_BackupNbPhotographies;
        private int? m_BackupNbGraphiques;
        private int? m_BackupNbIllustrations;
        private int? m_BackupNbPlanches;
        private int? m_BackupNbDepliants;
        private bool m_BackupCahierPhoto;
        private string m_BackupDescriptif;
        private byte m_BackupIdPapierBlocIntérieur;
        private bool m_BackupSensDeLectureJaponais;
        private bool m_BackupGrandsCaracteres;
        private bool m_BackupCaractèresBraille;
        private bool m_BackupAdaptéDyslexiques;
        private byte m_BackupIdTypeCouverture;
        private byte m_BackupIdMateriel;
        private byte m_BackupIdAssemblage;
        private byte m_BackupIdReliure;
        private byte m_BackupIdPelliculage;
        private bool m_BackupIllustré;
        private bool m_BackupCodeBarre;
        private string m_BackupCouleurDeCouverture;
        private bool m_BackupFALC;
        private bool m_BackupLivreTactile;
        private bool m_BackupPictogramme;

        #endregion

        /// <summary>
        /// idCategorie and forModel are passed on to the base. Later code reads forModel back as
        /// m_ForModel, and when it is true the validation members report no errors.
        /// </summary>
        public PhysiqueLivresViewModel(PDD_PhysiqueLivres model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        {
            // When no model is passed, the Model exposed by the base gets category defaults first,
            // because the child view models below are built from its TitreCouverture, TitreDos,
            // TitreJaquette and Packaging parts.
            if (null == model)
            {
                Model.InitializeDefaults(idCategorie);
            }

            // Each child's PropertyChanged is subscribed right after creation, so every edit
            // inside a title or the packaging surfaces as a change of this view model.
            m_TitreCouverture = new TitresViewModelBase(Model.TitreCouverture, "Titre couverture");
            m_TitreCouverture.PropertyChanged += TitreCouverture_PropertyChanged;

            m_TitreDos = new TitresViewModelBase(Model.TitreDos, "Titre dos");
            m_TitreDos.PropertyChanged += TitreDos_PropertyChanged;

            m_TitreJaquette = new TitresViewModelBase(Model.TitreJaquette, "Titre jaquette");
            m_TitreJaquette.PropertyChanged += TitreJaquette_PropertyChanged;

            m_Packaging = new PackagingViewModel(Model.Packaging);
            m_Packaging.PropertyChanged += Packaging_PropertyChanged;
        }

        #region SubViewModel Property Changed

        /// <summary>
        /// Any property change inside the packaging, whatever its name, is reported as a single
        /// change of the Packaging property, so bindings and the "Packaging" validation column read
        /// it again.
        /// </summary>
        private void Packaging_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SignalChanged("Packaging");
        }

        /// <summary>
        /// Forwards any change in the cover title as a change of TitreCouverture, in the same way
        /// as the packaging handler.
        /// </summary>
        private void TitreCouverture_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SignalChanged("TitreCouverture");
        }

        private void TitreJaquette_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SignalChanged("TitreJaquette");
        }

        private void TitreDos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SignalChanged("TitreDos");
        }

        #endregion


        /// <summary>
        /// Builds a one-line summary by joining the filled parts with bare commas. Dimensions come
        /// first, then the weight if not zero, then the page count if NbPages is not blank, and the
        /// illustration label always comes last. Example: 240, 160 and 20 mm, 450 g and NbPages
        /// "320" give "240 x 160 x 20,450 gr,320 pages," followed by the illustration label.
        /// </summary>
        public override string DescriptionSommaire
        {
            get
            {
                var sb = new StringBuilder();
                sb.Append(DimensionsMm);
                if (0 != Poids)
                {
                    // The length check keeps a comma from leading the text when an earlier part
                    // was empty. With no dimensions and a weight of 300, the text starts with "300
                    // gr".
                    if (sb.Length > 0)
                    {
                        sb.Append(',');
                    }
                    sb.AppendFormat("{0} gr", Poids);
                }
                if (!StringUtils.IsNullOrWhiteSpace(NbPages))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(',');
                    }
                    sb.AppendFormat("{0} pages", NbPages);
                }
                // The illustration label is always appended, so a comma is placed before it
                // whenever any earlier part was written.
                if (sb.Length > 0)
                {
                    sb.Append(',');
                }
                sb.Append(IllustrationsLibelle);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Lookup lists come straight from the shared InstanceData.Instance tables. They supply the
        /// choices for the Id properties, and the same tables resolve labels and validate ids
        /// further down.
        /// </summary>
        public IList<IdLibelle<byte>> FormatCommercialList
        {
            get { return InstanceData.Instance.DescriptionPhysique.FormatCommercial.List; }
        }

        public IList<IdLibelle<byte>> PapierBlocInterieurList
        {
            get { return InstanceData.Instance.DescriptionPhysique.PapierBlocInterieur.List; }
        }

        public IList<IdCodeLibelle<byte>> IllustrationList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Illustration.List; }
        }

        /// <summary>
        /// The three dimension setters also notify DimensionsMm, because that text is derived from
        /// all three values.
        /// </summary>
        public int HauteurMm
        {
            get { return Model.HauteurMm; }
            set
            {
                if (Model.HauteurMm == value) return;
                Model.HauteurMm = value;
                SignalChanged("HauteurMm");
                OnPropertyChanged("DimensionsMm");
            }
        }

        public int LargeurMm
        {
            get { return Model.LargeurMm; }
            set
            {
                if (Model.LargeurMm == value) return;
                Model.LargeurMm = value;
                SignalChanged("LargeurMm");
                OnPropertyChanged("DimensionsMm");
            }
        }

        public int EpaisseurMm
        {
            get { return Model.EpaisseurMm; }
            set
            {
                if (Model.EpaisseurMm == value) return;
                Model.EpaisseurMm = value;
                SignalChanged("EpaisseurMm");
                OnPropertyChanged("DimensionsMm");
            }
        }

        public int Poids
        {
            get { return Model.Poids; }
            set
            {
                if (Model.Poids == value) return;
                Model.Poids = value;
                SignalChanged("Poids");
            }
        }

        /// <summary>
        /// Notifies FormatCommercialLibelle as well, since that label is looked up from this id.
        /// </summary>
        public byte IdFormatCommercial
        {
            get { return Model.IdFormatCommercial; }
            set
            {
                if (Model.IdFormatCommercial == value) return;
                Model.IdFormatCommercial = value;
                SignalChanged("IdFormatCommercial");
                OnPropertyChanged("FormatCommercialLibelle");
            }
        }

        /// <summary>
        /// The three Enabled flags derive from the pagination flags and are notified together by
        /// OnPropertyPaginationChanged. The page-count field is enabled only in continuous mode.
        /// The segmented field is enabled only when none of the three flags is set.
        /// </summary>
        public bool PaginationEnContinuEnabled
        {
            get { return !NonPagine; }
        }

        public bool NbPagesEnabled
        {
            get { return !NonPagine && PaginationEnContinu && !PaginationMultiple; }
        }

        public bool PaginationSegmenteEnabled
        {
            get { return !NonPagine && !PaginationEnContinu && !PaginationMultiple; }
        }

        /// <summary>
        /// NonPagine, PaginationEnContinu and PaginationMultiple form one pagination mode. Their
        /// setters write the other flags straight to Model rather than through their setters, so
        /// the rules do not run again and notifications are raised once by
        /// OnPropertyPaginationChanged.
        /// </summary>
        public bool NonPagine
        {
            get { return Model.NonPagine; }
            set
            {
                if (Model.NonPagine == value) return;
                // Marking the book unpaginated turns off both pagination flags and empties both
                // page texts. The texts go through their setters so each one signals its own
                // change. Example: from continuous with NbPages "320", afterwards every Enabled
                // flag is false and NbPages is empty.
                if (value)
                {
                    Model.PaginationMultiple = false;
                    Model.PaginationEnContinu = false;
                    NbPages = string.Empty;
                    PaginationSegmentee = string.Empty;

                }
                else
                {
                    // Leaving the unpaginated mode defaults to continuous pagination, so the
                    // page-count field becomes enabled at once.
                    Model.PaginationEnContinu = true;
                }
                Model.NonPagine = value;
                OnPropertyPaginationChanged();
            }
        }

        public bool PaginationEnContinu
        {
            get { return Model.PaginationEnContinu; }
            set
            {
                if (Model.PaginationEnContinu == value) return;
                // Switching continuous on drops the multiple mode and its segmented text.
                // Switching it off clears NbPages. With NonPagine and PaginationMultiple both
                // false, that leaves the segmented mode, where PaginationSegmenteEnabled is true.
                if (value)
                {
                    Model.PaginationMultiple = false;
                    PaginationSegmentee = string.Empty;
                }
                else
                {
                    NbPages = string.Empty;
                }
                Model.PaginationEnContinu = value;
                OnPropertyPaginationChanged();
            }
        }

        public bool PaginationMultiple
        {
            get { return Model.PaginationMultiple; }
            set
            {
                if (Model.PaginationMultiple == value) return;
                // Multiple pagination excludes both other flags and uses neither page text, so
                // both texts are emptied.
                if (value)
                {
                    Model.NonPagine = false;
                    Model.PaginationEnContinu = false;
                    PaginationSegmentee = string.Empty;
                    NbPages = string.Empty;
                }
                else
                {
                    // Turning multiple off falls back to continuous pagination rather than to
                    // segmented pagination.
                    Model.PaginationEnContinu = true;
                }
                Model.PaginationMultiple = value;
                OnPropertyPaginationChanged();
            }
        }

        /// <summary>
        /// Called after any pagination flag changes. It raises every flag and derived property
        /// together, because one setter may have changed several of them through Model. IsChanged
        /// is set here because the direct Model writes bypass SignalChanged.
        /// </summary>
        private void OnPropertyPaginationChanged()
        {
            OnPropertyChanged("NonPagine");
            OnPropertyChanged("PaginationEnContinu");
            OnPropertyChanged("PaginationMultiple");
            OnPropertyChanged("NbPagesEnabled");
            OnPropertyChanged("PaginationEnContinuEnabled");
            OnPropertyChanged("PaginationSegmenteEnabled");
            OnPropertyChanged("DescriptionSommaire");
            IsChanged = true;
        }

        public string PaginationSegmentee
        {
            get { return Model.PaginationSegmentee; }
            set
            {
                if (Model.PaginationSegmentee == value) return;
                Model.PaginationSegmentee = value;
                SignalChanged("PaginationSegmentee");
            }
        }

        public string NbPages
        {
            get { return Model.NbPages; }
            set
            {
                if (Model.NbPages == value) return;
                Model.NbPages = value;
                SignalChanged("NbPages");
            }
        }

        /// <summary>
        /// The illustration counts can be entered only once an illustration type other than 0 is
        /// chosen.
        /// </summary>
        public bool CanSpecifyNbIllustrations
        {
            get { return IdIllustrations != 0; }
        }

        public byte IdIllustrations
        {
            get { return Model.IdIllustrations; }
            // The count is adjusted after the type changes. Moving from type 0 to any type sets
            // NbIllustrations to 0, shown as "Indeterminé". Moving from a type back to 0 sets it
            // to null, and a change between two non-zero types keeps the entered count. The test
            // on the old value must be taken before Model is overwritten.
            set
            {
                if (value == Model.IdIllustrations) return;

                bool initial = Model.IdIllustrations == 0;

                Model.IdIllustrations = value;
                SignalChanged("IdIllustrations");
                OnPropertyChanged("CanSpecifyNbIllustrations");
                OnPropertyChanged("IllustrationsLibelle");

                if (initial)
                {
                    NbIllustrations = 0;
                }
                else if (0 == value)
                {
                    NbIllustrations = null;
                }
            }
        }

        /// <summary>
        /// Every count setter signals both the count and its label, since the label is computed
        /// from the count on each read.
        /// </summary>
        public int? NbIllustrations
        {
            get { return Model.NbIllustrations; }
            set
            {
                var current = Model.NbIllustrations;
                if (current == value) return;

                Model.NbIllustrations = value;
                SignalChanged("NbIllustrations");
                SignalChanged("NbIllustrationsLibelle");
            }
        }

        /// <summary>
        /// Maps a count to display text. null gives an empty string, 0 gives "Indeterminé", and any
        /// other value gives its digits, so 12 gives "12".
        /// </summary>
        private static string GetNbLibelle(int? value)
        {
            if (null == value)
            {
                return string.Empty;
            }
            return 0 == value ? "Indeterminé" : value.ToString();
        }

        public string NbIllustrationsLibelle
        {
            get { return GetNbLibelle(NbIllustrations); }
        }

        /// <summary>
        /// Same pattern as NbIllustrations: compare the nullable value with the stored one, store
        /// it, then signal the value and its label.
        /// </summary>
        public int? NbCartes
        {
            get { return Model.NbCartes; }
            set
            {
                int? current = Model.NbCartes;
                if (current == value) return;

                Model.NbCartes = value;
                SignalChanged("NbCartes");
                SignalChanged("NbCartesLibelle");
            }
        }

        public string NbCartesLibelle
        {
            get { return GetNbLibelle(NbCartes); }
        }

        public int? NbDessins
        {
            get { return Model.NbDessins; }
            set
            {
                int? current = Model.NbDessins;
                if (current == value) return;

                Model.NbDessins = value;
                SignalChanged("NbDessins");
                SignalChanged("NbDessinsLibelle");
            }
        }

        public string NbDessinsLibelle
        {
            get { return GetNbLibelle(NbDessins); }
        }

        public int? NbPhotographies
        {
            get { return Model.NbPhotographies; }
            set
            {
                int? current = Model.NbPhotographies;
                if (current == value) return;

                Model.NbPhotographies = value;
                SignalChanged("NbPhotographies");
                SignalChanged("NbPhotographiesLibelle");
            }
        }

        public string NbPhotographiesLibelle
        {
            get { return GetNbLibelle(NbPhotographies); }
        }

        public int? NbGraphiques
        {
            get { return Model.NbGraphiques; }
            set
            {
                int? current = Model.NbGraphiques;
                if (current == value) return;

                Model.NbGraphiques = value;
                SignalChanged("NbGraphiques");
                SignalChanged("NbGraphiquesLibelle");
            }
        }

        public string NbGraphiquesLibelle
        {
            get { return GetNbLibelle(NbGraphiques); }
        }

        public int? NbPlanches
        {
            get { return Model.NbPlanches; }
            set
            {
                int? current = Model.NbPlanches;
                if (current == value) return;

                Model.NbPlanches = value;
                SignalChanged("NbPlanches");
                SignalChanged("NbPlanchesLibelle");
            }
        }

        public string NbPlanchesLibelle
        {
            get { return GetNbLibelle(NbPlanches); }
        }

        public int? NbDepliants
        {
            get { return Model.NbDepliants; }
            set
            {
                int? current = Model.NbDepliants;
                if (current == value) return;

                Model.NbDepliants = value;
                SignalChanged("NbDepliants");
                SignalChanged("NbDepliantsLibelle");
            }
        }

        public string NbDepliantsLibelle
        {
            get { return GetNbLibelle(NbDepliants); }
        }

        public bool CahierPhoto
        {
            get { return Model.CahierPhoto; }
            set
            {
                if (Model.CahierPhoto == value) return;
                Model.CahierPhoto = value;
                SignalChanged("CahierPhoto");
            }
        }

        public string Descriptif
        {
            get { return Model.Descriptif; }
            set
            {
                if (Model.Descriptif == value) return;
                Model.Descriptif = value;
                SignalChanged("Descriptif");
            }
        }

        /// <summary>
        /// Notifies PapierBlocInterieurLibelle too, since that label is looked up from this id.
        /// </summary>
        public byte IdPapierBlocIntérieur
        {
            get { return Model.IdPapierBlocIntérieur; }
            set
            {
                if (Model.IdPapierBlocIntérieur == value) return;
                Model.IdPapierBlocIntérieur = value;
                SignalChanged("IdPapierBlocIntérieur");
                OnPropertyChanged("PapierBlocInterieurLibelle");
            }
        }

        public bool SensDeLectureJaponais
        {
            get { return Model.SensDeLectureJaponais; }
            set
            {
                if (Model.SensDeLectureJaponais == value) return;
                Model.SensDeLectureJaponais = value;
                SignalChanged("SensDeLectureJaponais");
            }
        }

        public bool GrandsCaracteres
        {
            get { return Model.GrandsCaracteres; }
            set
            {
                if (Model.GrandsCaracteres == value) return;
                Model.GrandsCaracteres = value;
                SignalChanged("GrandsCaracteres");
            }
        }

        public bool CaractèresBraille
        {
            get { return Model.CaractèresBraille; }
            set
            {
                if (Model.CaractèresBraille == value) return;
                Model.CaractèresBraille = value;
                SignalChanged("CaractèresBraille");
            }
        }

        public bool AdaptéDyslexiques
        {
            get { return Model.AdaptéDyslexiques; }
            set
            {
                if (Model.AdaptéDyslexiques == value) return;
                Model.AdaptéDyslexiques = value;
                SignalChanged("AdaptéDyslexiques");
            }
        }

        public bool FALC
        {
            get { return Model.FALC; }
            set
            {
                if (Model.FALC == value) return;
                Model.FALC = value;
                SignalChanged("FALC");
            }
        }

        public bool LivreTactile
        {
            get { return Model.LivreTactile; }
            set
            {
                if (Model.LivreTactile == value) return;
                Model.LivreTactile = value;
                SignalChanged("LivreTactile");
            }
        }

        public bool Pictogramme
        {
            get { return Model.Pictogramme; }
            set
            {
                if (Model.Pictogramme == value) return;
                Model.Pictogramme = value;
                SignalChanged("Pictogramme");
            }
        }

        /// <summary>
        /// The children are fixed instances, so these getters have no setters and no notifications.
        /// Changes inside the children arrive through the forwarding handlers.
        /// </summary>
        public TitresViewModelBase TitreCouverture
        {
            get { return m_TitreCouverture; }
        }

        public TitresViewModelBase TitreDos
        {
            get { return m_TitreDos; }
        }

        public TitresViewModelBase TitreJaquette
        {
            get { return m_TitreJaquette; }
        }

        public PackagingViewModel Packaging
        {
            get { return m_Packaging; }
        }

        /// <summary>
        /// A cover type of 0 means no cover. This flag gates the cover labels and the validation of
        /// material, assembly and binding.
        /// </summary>
        public bool HasCouverture
        {
            get { return IdTypeCouverture != 0; }
        }

        public byte IdTypeCouverture
        {
            get { return Model.IdTypeCouverture; }
            // Besides the type's own labels, the four dependent ids are notified so bindings read
            // them again, and with them the validation messages that depend on HasCouverture.
            set
            {
                if (value == Model.IdTypeCouverture) return;
                Model.IdTypeCouverture = value;
                SignalChanged("IdTypeCouverture");
                OnPropertyChanged("HasCouverture");
                OnPropertyChanged("LibelleCouverture");
                OnPropertyChanged("IdMateriel");
                OnPropertyChanged("IdAssemblage");
                OnPropertyChanged("IdReliure");
                OnPropertyChanged("IdPelliculage");
            }
        }
        /// <summary>
        /// Material, assembly and binding all feed LibelleFaconnage, so each of their setters
        /// notifies it.
        /// </summary>
        public byte IdMateriel
        {
            get { return Model.IdMateriel; }
            set
            {
                if (value == Model.IdMateriel) return;
                Model.IdMateriel = value;
                SignalChanged("IdMateriel");
                OnPropertyChanged("LibelleFaconnage");
            }
        }

        public byte IdAssemblage
        {
            get { return Model.IdAssemblage; }
            set
            {
                if (value == Model.IdAssemblage) return;
                Model.IdAssemblage = value;
                SignalChanged("IdAssemblage");
                OnPropertyChanged("LibelleFaconnage");
            }
        }

        public byte IdReliure
        {
            get { return Model.IdReliure; }
            set
            {
                if (value == Model.IdReliure) return;
                Model.IdReliure = value;
                SignalChanged("IdReliure");
                OnPropertyChanged("LibelleFaconnage");
            }
        }

        public byte IdPelliculage
        {
            get { return Model.IdPelliculage; }
            set
            {
                if (value == Model.IdPelliculage) return;
                Model.IdPelliculage = value;
                SignalChanged("IdPelliculage");
                OnPropertyChanged("PelliculagesLibelle");
            }
        }

        /// <summary>
        /// Illustration, barcode and cover colour each notify LibelleCouverture when they change.
        /// </summary>
        public bool Illustré
        {
            get { return Model.Illustré; }
            set
            {
                if (value == Model.Illustré) return;
                Model.Illustré = value;
                SignalChanged("Illustré");
                OnPropertyChanged("LibelleCouverture");
            }
        }

        public bool CodeBarre
        {
            get { return Model.CodeBarre; }
            set
            {
                if (value == Model.CodeBarre) return;
                Model.CodeBarre = value;
                SignalChanged("CodeBarre");
                OnPropertyChanged("LibelleCouverture");
            }
        }

        public string CouleurDeCouverture
        {
            get { return Model.CouleurDeCouverture; }
            set
            {
                if (value == Model.CouleurDeCouverture) return;
                Model.CouleurDeCouverture = value;
                SignalChanged("CouleurDeCouverture");
                OnPropertyChanged("LibelleCouverture");
            }
        }


        public IList<IdLibelle<byte>> TypeCouvertureList
        {
            get { return InstanceData.Instance.DescriptionPhysique.TypeCouverture.List; }
        }

        public IList<IdLibelle<byte>> TypeMaterielCouvertureList
        {
            get { return InstanceData.Instance.DescriptionPhysique.TypeMaterielCouverture.List; }
        }

        public IList<IdLibelle<byte>> AssemblageList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Assemblage.List; }
        }

        public IList<IdCodeLibelle<byte>> ReliureList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Reliure.List; }
        }

        public IList<IdLibelle<byte>> PelliculageList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Pelliculage.List; }
        }

        /// <summary>
        /// Returns null rather than an empty string when there is no cover. Otherwise it returns
        /// the cover type's label from the shared table.
        /// </summary>
        public string LibelleCouverture
        {
            get { return HasCouverture ? InstanceData.Instance.DescriptionPhysique.TypeCouverture.GetLibelle(IdTypeCouverture) : null; }
        }


        /// <summary>
        /// Without a cover this returns null. With one it starts with the binding label, then adds
        /// "; " and the assembly label and "; " and the material label, each only when its id is
        /// not 0. Example: a binding labelled R and assembly 3 labelled A, with material 0, give
        /// "R; A".
        /// </summary>
        public string LibelleFaconnage
        {
            get
            {
                if (!HasCouverture)
                {
                    return null;
                }
                var sb = new StringBuilder();
                sb.Append(InstanceData.Instance.DescriptionPhysique.Reliure.GetLibelle(IdReliure));
                if (IdAssemblage != 0)
                {
                    sb.AppendFormat("; {0}", InstanceData.Instance.DescriptionPhysique.Assemblage.GetLibelle(IdAssemblage));
                }
                if (IdMateriel != 0)
                {
                    sb.AppendFormat("; {0}", InstanceData.Instance.DescriptionPhysique.TypeMaterielCouverture.GetLibelle(IdMateriel));
                }
                return sb.ToString();
            }
        }
        public override string ProfileTitle
        {
            get { return "Profil Physique Livres"; }
        }

        /// <summary>
        /// Returns an empty string only when all three dimensions are 0. If any is set, all three
        /// are printed, so 240, 160 and 0 give "240 x 160 x 0".
        /// </summary>
        public string DimensionsMm
        {
            get
            {
                if (HauteurMm == 0 && LargeurMm == 0 && EpaisseurMm == 0)
                {
                    return string.Empty;
                }
                return string.Format("{0} x {1} x {2}", HauteurMm, LargeurMm, EpaisseurMm);
            }
        }

        public string IllustrationsLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.Illustration.GetLibelle(IdIllustrations); }
        }
        public string PelliculagesLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.Pelliculage.GetLibelle(IdPelliculage); }
        }

        public string FormatCommercialLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.FormatCommercial.GetLibelle(IdFormatCommercial); }
        }

        public string PapierBlocInterieurLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.PapierBlocInterieur.GetLibelle(IdPapierBlocIntérieur); }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// An instance used for a model never reports errors. Otherwise the five column names are
        /// passed to ConcatenatedColumnErrors to build the object-level message.
        /// </summary>
        public string Error
        {
            get
            {
                return m_ForModel ? null : this.ConcatenatedColumnErrors(
                    "Packaging",
                    "IdTypeCouverture",
                    "IdMateriel",
                    "IdAssemblage",
                    "IdReliure");
            }
        }

        /// <summary>
        /// Returns null in model mode. It returns a message only for the checked columns and an
        /// empty string for every other column or for a valid value.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (m_ForModel)
                {
                    return null;
                }
                if (columnName == "Packaging")
                {
                    // The packaging column takes its message from the packaging view model's own
                    // Error.
                    return Packaging.Error;
                }
                if (columnName == "IdTypeCouverture")
                {
                    // The cover type is always checked: its id must be one the shared
                    // TypeCouverture table contains.
                    if (!InstanceData.Instance.DescriptionPhysique.TypeCouverture.ContainsId(IdTypeCouverture))
                    {
                        return "Le type de couverture doit être renseigné";
                    }
                }
                else if (columnName == "IdMateriel")
                {
                    // Material, assembly and binding are required only when there is a cover, and
                    // each id must exist in its own lookup table.
                    if (HasCouverture && !InstanceData.Instance.DescriptionPhysique.TypeMaterielCouverture.ContainsId(IdMateriel))
                    {
                        return "Le type de matériel doit être renseigné";
                    }
                }
                else if (columnName == "IdAssemblage")
                {
                    if (HasCouverture && !InstanceData.Instance.DescriptionPhysique.Assemblage.ContainsId(IdAssemblage))
                    {
                        return "Le type d'assemblage doit être renseigné";
                    }
                }
                else if (columnName == "IdReliure")
                {
                    if (HasCouverture && !InstanceData.Instance.DescriptionPhysique.Reliure.ContainsId(IdReliure))
                    {
                        return "Le type de reliure doit être renseigné";
                    }
                }
                return string.Empty;
            }
        }
        #endregion

        #region IEditableObject Methods
        /// <summary>
        /// Takes the snapshot through the public getters, then starts editing on the packaging and
        /// the three titles so each child can roll back on its own.
        /// </summary>
        public override void BeginEdit()
        {
            m_BackupHauteurMm = HauteurMm;
            m_BackupLargeurMm = LargeurMm;
            m_BackupEpaisseurMm = EpaisseurMm;
            m_BackupPoids = Poids;
            m_BackupIdFormatCommercial = IdFormatCommercial;
            m_BackupNonPagine = NonPagine;
            m_BackupPaginationEnContinu = PaginationEnContinu;
            m_BackupPaginationMultiple = PaginationMultiple;
            m_BackupPaginationSegmentee = PaginationSegmentee;
            m_BackupNbPages = NbPages;
            m_BackupIdIllustrations = IdIllustrations;
            m_BackupNbIllustrations = NbIllustrations;
            m_BackupNbCartes = NbCartes;
            m_BackupNbDessins = NbDessins;
            m_BackupNbPhotographies = NbPhotographies;
            m_BackupNbGraphiques = NbGraphiques;
            m_BackupNbPlanches = NbPlanches;
            m_BackupNbDepliants = NbDepliants;
            m_BackupCahierPhoto = CahierPhoto;
            m_BackupDescriptif = Descriptif;
            m_BackupIdPapierBlocIntérieur = IdPapierBlocIntérieur;
            m_BackupSensDeLectureJaponais = SensDeLectureJaponais;
            m_BackupGrandsCaracteres = GrandsCaracteres;
            m_BackupCaractèresBraille = CaractèresBraille;
            m_BackupAdaptéDyslexiques = AdaptéDyslexiques;
            m_BackupIdTypeCouverture = IdTypeCouverture;
            m_BackupIdMateriel = IdMateriel;
            m_BackupIdAssemblage = IdAssemblage;
            m_BackupIdReliure = IdReliure;
            m_BackupIdPelliculage = IdPelliculage;
            m_BackupIllustré = Illustré;
            m_BackupCodeBarre = CodeBarre;
            m_BackupCouleurDeCouverture = CouleurDeCouverture;
            m_BackupFALC = FALC;
            m_BackupLivreTactile = LivreTactile;
            m_BackupPictogramme = Pictogramme;
            Packaging.BeginEdit();
            TitreCouverture.BeginEdit();
            TitreJaquette.BeginEdit();
            TitreDos.BeginEdit();
        }

        /// <summary>
        /// Commits the edit. A count is dropped when no illustration type is set, so a stale value
        /// is not kept.
        /// </summary>
        public override void EndEdit()
        {
            if (0 == IdIllustrations)
            {
                NbIllustrations = null;
            }

            // Each child finishes its edit before its model is read back into Model. The packaging
            // is stored as null when the packaging view model reports it is not defined.
            Packaging.EndEdit();
            Model.Packaging = m_Packaging.IsDefined ? m_Packaging.Model : null;
            TitreCouverture.EndEdit();
            Model.TitreCouverture = TitreCouverture.Model;
            TitreJaquette.EndEdit();
            Model.TitreJaquette = TitreJaquette.Model;
            TitreDos.EndEdit();
            Model.TitreDos = TitreDos.Model;
        }

        /// <summary>
        /// Restores the snapshot through the setters, so notifications and cross-field rules run on
        /// each restore.
        /// </summary>
        public override void CancelEdit()
        {
            HauteurMm = m_BackupHauteurMm;
            LargeurMm = m_BackupLargeurMm;
            EpaisseurMm = m_BackupEpaisseurMm;
            Poids = m_BackupPoids;
            IdFormatCommercial = m_BackupIdFormatCommercial;
            // Order matters here. The pagination flags are restored before PaginationSegmentee and
            // NbPages, because flag setters empty those texts. The same holds for IdIllustrations,
            // which is restored before NbIllustrations because its setter overwrites the count.
            // Example: back from unpaginated to continuous with "320", NonPagine false re-enables
            // continuous mode, and the later NbPages line puts "320" back.
            NonPagine = m_BackupNonPagine;
            PaginationEnContinu = m_BackupPaginationEnContinu;
            PaginationMultiple = m_BackupPaginationMultiple;
            PaginationSegmentee = m_BackupPaginationSegmentee;
            NbPages = m_BackupNbPages;
            IdIllustrations = m_BackupIdIllustrations;
            NbIllustrations = m_BackupNbIllustrations;
            NbCartes = m_BackupNbCartes;
            NbDessins = m_BackupNbDessins;
            NbPhotographies = m_BackupNbPhotographies;
            NbGraphiques = m_BackupNbGraphiques;
            NbPlanches = m_BackupNbPlanches;
            NbDepliants = m_BackupNbDepliants;
            CahierPhoto = m_BackupCahierPhoto;
            Descriptif = m_BackupDescriptif;
            IdPapierBlocIntérieur = m_BackupIdPapierBlocIntérieur;
            SensDeLectureJaponais = m_BackupSensDeLectureJaponais;
            GrandsCaracteres = m_BackupGrandsCaracteres;
            CaractèresBraille = m_BackupCaractèresBraille;
            AdaptéDyslexiques = m_BackupAdaptéDyslexiques;
            IdTypeCouverture = m_BackupIdTypeCouverture;
            IdMateriel = m_BackupIdMateriel;
            IdAssemblage = m_BackupIdAssemblage;
            IdReliure = m_BackupIdReliure;
            IdPelliculage = m_BackupIdPelliculage;
            Illustré = m_BackupIllustré;
            CodeBarre = m_BackupCodeBarre;
            CouleurDeCouverture = m_BackupCouleurDeCouverture;
            FALC = m_BackupFALC;
            LivreTactile = m_BackupLivreTactile;
            Pictogramme = m_BackupPictogramme;
            // The children roll back their own snapshots. IsChanged is reset last, after the
            // restoring setters have raised their change signals.
            Packaging.CancelEdit();
            TitreCouverture.CancelEdit();
            TitreJaquette.CancelEdit();
            TitreDos.CancelEdit();
            IsChanged = false;
        }

        #endregion

    }
}
