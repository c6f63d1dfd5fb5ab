/*
 * Adapts a physical-description record for data binding: family, category, profile-specific
 * details, unit lists and a few product flags. The category picks a family through a shared
 * lookup, and the family plus category pick a profile, which decides the nested profile view model
 * that is shown. That nested view model is created once per profile and kept, so switching back to
 * a profile keeps its earlier edits. The nested view model and the unit lists forward their change
 * events here, which raises IsChanged. BeginEdit, CancelEdit and EndEdit snapshot, restore or
 * write back the model, and pass the same call to every cached profile view model.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;

using SynoVex.Utility.ViewModels;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using DescriptionPhysique = SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using SynoVex.Welnolia.Refonte.ClientLayer;
using InstanceData = SynoVex.Welnolia.Refonte.ClientLayer.InstanceData;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    /// <summary>
    /// Exposes the record to the view, reports validation errors per column through IDataErrorInfo
    /// and supports begin, cancel and end of an edit through IEditableObject.
    /// </summary>
    public class DescriptionPhysiqueViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// Maps each Profil value to the name of its matching boolean property, so Profil.Logiciel
        /// maps to "HasLogiciel"; the Profil setter uses these names to notify that the old and new
        /// HasX flags have changed.
        /// </summary>
        static DescriptionPhysiqueViewModel()
        {
            foreach (var prof in Enum.GetValues(typeof(Profil)).OfType<Profil>())
            {
                m_ProfilBooleanProperties.Add(prof, "Has" + Enum.GetName(typeof(Profil), prof));
            }
        }

        /// <summary>
        /// When model is null, a new record is created with idCategorieFiche as its category; when
        /// a model is given, idCategorieFiche is not used. The steps run in order: the model is
        /// assigned first because the family lookup reads its category, and the cache exists before
        /// RecreateViewModel stores into it.
        /// </summary>
        public DescriptionPhysiqueViewModel(DescriptionPhysiqueData model, ModelesData modelesData, ElementContenuListViewModel elementContenuListVM, bool isProduit, bool isRevue, short idCategorieFiche)
        {
            this.IsProduit = isProduit;
            this.IsRevue = isRevue;
            m_ModelesData = modelesData;
            m_ElementContenuListVM = elementContenuListVM;
            m_Model = model ?? new DescriptionPhysiqueData() { IdCategorie = idCategorieFiche };

            m_ProfilViewModel = new Dictionary<Profil, ProfilDescriptionPhysiqueViewModel>();

            // The fields are set directly, not through the IdFamille and Profil setters, so
            // building the object neither marks it changed nor switches profiles.
            m_IdFamille = InstanceData.Instance.DescriptionPhysique.CategorieToFamilleDictionary[Model.IdCategorie];
            m_Profil = DescriptionPhysiqueTableData.FamilleToProfil(m_IdFamille, Model.IdCategorie);
            // Wraps the record's existing profile data in the view model that matches the computed
            // profile. m_InEditMode is still false here, so BeginEdit is not called on it.
            this.RecreateViewModel(m_Model.Profil);
            this.RefreshUnites();
        }

        /// <summary>
        /// Rebuilds both unit view models from Model.Unites. The handlers on the old instances are
        /// removed first, so changes made through a discarded list no longer set IsChanged.
        /// </summary>
        private void RefreshUnites()
        {
            if (m_UnitesPack != null)
            {
                m_UnitesPack.PropertyChanged -= this.Unites_PropertyChanged;
            }
            if (m_Unites != null)
            {
                m_Unites.PropertyChanged -= this.Unites_PropertyChanged;
            }
            // Only the multiformat digital profile loads the record's units into the pack list.
            // Every other profile loads them into the plain list, and the unused list starts
            // empty.
            if (m_Profil == Profil.OuvrageNumeriqueMultiformat)
            {
                m_Unites = new UnitesViewModel();
                m_UnitesPack = new UnitesPackViewModel(Model.Unites);
            }
            else
            {
                m_Unites = new UnitesViewModel(Model.Unites);
                m_UnitesPack = new UnitesPackViewModel();
            }
            m_UnitesPack.PropertyChanged += this.Unites_PropertyChanged;
            m_Unites.PropertyChanged += this.Unites_PropertyChanged;
            this.OnPropertyChanged("UnitesPack");
            this.OnPropertyChanged("Unites");
        }

        /// <summary>
        /// Any change in either unit list marks the record as changed and refreshes
        /// isAddButtonTextVisible, which depends on how many plain units there are.
        /// </summary>
        private void Unites_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsChanged = true;
            OnPropertyChanged("isAddButtonTextVisible");
        }

        public DescriptionPhysiqueData Model => m_Model;

        public bool IsProduit { get; protected set; }
        public bool IsRevue { get; protected set; }

        public bool PNB => Model.PNB;

        public bool POD => Model.POD;

        public bool IsIFN => IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueATelecharger;

        /// <summary>
        /// True only while the plain unit list is empty. The pack list is not counted.
        /// </summary>
        public bool isAddButtonTextVisible => m_Unites.List.Count < 1;

        public bool IsNumerique => Categorie.IsNumerique(Model.IdCategorie);

        private void UpdateReliureCalculee()
        {
            OnPropertyChanged("IdReliureCalculee");
            OnPropertyChanged("ReliureCalculeeLibelle");
        }

        /// <summary>
        /// Computed only for the PhysiqueLivres profile when its view model is a
        /// PhysiqueLivresViewModel. It combines the cover type, material, assembly, binding,
        /// packaging type and category, and returns null for any other profile.
        /// </summary>
        public byte? IdReliureCalculee
        {
            get
            {
                var phyLivre = ProfilViewModel as PhysiqueLivresViewModel;
                if (Profil == Profil.PhysiqueLivres && phyLivre != null)
                    return ReliureCalculee.GetReliureCalculee(phyLivre.IdTypeCouverture, phyLivre.IdMateriel, phyLivre.IdAssemblage, phyLivre.IdReliure, phyLivre.Packaging.IdTypePackaging, this.IdCategorie);
                else return null;
            }
        }

        public string ReliureCalculeeLibelle
        {
            // When IdReliureCalculee is null, GetValueOrDefault passes 0 to the label lookup.
            get { return InstanceData.Instance.DescriptionPhysique.ReliureCalculee.GetLibelle(IdReliureCalculee.GetValueOrDefault()); }
        }

        #region Profil ViewModels

        /// <summary>
        /// Picks the view model class for a profile and casts pdd to the data type that class
        /// expects. The multiformat, audio and plain digital-book profiles all take
        /// PDD_OuvrageNumerique. A null pdd passes through every cast.
        /// </summary>
        public static ProfilDescriptionPhysiqueViewModel CreateViewModel(Profil profil, DescriptionPhysiqueData.PDD pdd, short idCategorie)
        {
            switch (profil)
            {
                case Profil.PhysiqueLivres:
                    return new PhysiqueLivresViewModel((DescriptionPhysiqueData.PDD_PhysiqueLivres)pdd, idCategorie, false);
                case Profil.SurSupportPhysique:
                    return new SurSupportPhysiqueViewModel((DescriptionPhysiqueData.PDD_SurSupportPhysique)pdd, idCategorie, false);
                case Profil.Logiciel:
                    return new LogicielViewModel((DescriptionPhysiqueData.PDD_Logiciel)pdd, idCategorie, false);
                case Profil.FichierNumerique:
                    return new FichierNumeriqueViewModel((DescriptionPhysiqueData.PDD_FichierNumerique)pdd, idCategorie, false);
                case Profil.OuvrageNumerique:
                    return new OuvrageNumeriqueViewModel((DescriptionPhysiqueData.PDD_OuvrageNumerique)pdd, idCategorie, false);
                case Profil.OuvrageNumeriqueEnLigne:
                    return new OuvrageNumeriqueEnLigneViewModel((DescriptionPhysiqueData.PDD_OuvrageNumeriqueEnLigne)pdd, idCategorie, false);
                case Profil.OuvrageNumeriqueMultiformat:
                    return new OuvrageNumeriqueMultiformatViewModel((DescriptionPhysiqueData.PDD_OuvrageNumerique)pdd, idCategorie, false);
                case Profil.OuvrageNumeriqueAudio:
                    return new OuvrageNumeriqueAudioViewModel((DescriptionPhysiqueData.PDD_OuvrageNumerique)pdd, idCategorie, false);
                case Profil.CartographiePur:
                    return new CartographiePurViewModel((DescriptionPhysiqueData.PDD_CartographiePur)pdd, idCategorie, false);
                case Profil.PlanchesPapeterie:
                    return new PlanchesPapeterieViewModel((DescriptionPhysiqueData.PDD_PlanchesPapeterie)pdd, idCategorie, false);
                case Profil.JeuxNonElectroniques:
                    return new JeuxNonElectroniquesViewModel((DescriptionPhysiqueData.PDD_JeuxNonElectroniques)pdd, idCategorie, false);
                case Profil.PackLibraire:
                    return new PackLibraireViewModel((DescriptionPhysiqueData.PDD_PackLibraire)pdd, idCategorie, false);
                // A profile without a case here is rejected with the profile's name in the
                // message.
                default:
                    throw new Exception("Profil inconnu " + profil);
            }

        }

        /// <summary>
        /// Builds a new view model for the current m_Profil from pdd and replaces the cached one
        /// for that profile. The old instance's handler is removed, so it no longer reports changes
        /// here.
        /// </summary>
        private ProfilDescriptionPhysiqueViewModel RecreateViewModel(DescriptionPhysiqueData.PDD pdd)
        {
            ProfilDescriptionPhysiqueViewModel oldEnreg;
            var res = CreateViewModel(m_Profil, pdd, this.IdCategorie);
            if (m_ProfilViewModel.TryGetValue(m_Profil, out oldEnreg))
                oldEnreg.PropertyChanged -= this.PDD_PropertyChanged;
            res.PropertyChanged += this.PDD_PropertyChanged;

            m_ProfilViewModel[m_Profil] = res;

            // A view model created during an edit joins that edit, so a later CancelEdit or
            // EndEdit also reaches it.
            if (m_InEditMode)
                res.BeginEdit();

            return res;

        }

        /// <summary>
        /// Only a full refresh (null or empty property name) or an IsChanged notification can mark
        /// this record changed, and only when the source reports that it changed. Clearing the flag
        /// on a child never clears it here.
        /// </summary>
        private void PDD_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var source = (ProfilDescriptionPhysiqueViewModel)sender;
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IsChanged")
            {
                if (source.IsChanged)
                    IsChanged = true;
            }
            // Any change in the profile data may alter the computed binding, so both the profile
            // view model and the computed binding are re-announced.
            OnPropertyChanged("ProfilViewModel");
            UpdateReliureCalculee();
        }

        #endregion

        #region Profil

        /// <summary>
        /// Private, so the profile changes only through the IdCategorie and IdFamille setters.
        /// </summary>
        private Profil Profil
        {
            get
            {
                return m_Profil;
            }
            set
            {
                if (value != m_Profil)
                {
                    Profil old = m_Profil;
                    m_Profil = value;
                    ProfilDescriptionPhysiqueViewModel ppm;
                    // Switching to a profile with no cached view model creates one with null data.
                    // A profile visited before reuses its cached view model and keeps its values.
                    if (!m_ProfilViewModel.TryGetValue(m_Profil, out ppm))
                        ppm = RecreateViewModel(null);

                    // The record's profile data is repointed to the active view model's model, so
                    // the model always holds the data of the current profile.
                    m_Model.Profil = ppm.UntypedModel;

                    this.OnPropertyChanged("ProfilViewModel");
                    IsChanged = true;
                    this.OnPropertyChanged(m_ProfilBooleanProperties[old]);
                    this.OnPropertyChanged(m_ProfilBooleanProperties[m_Profil]);
                }
            }
        }

        #endregion

        #region IdCategorie

        /// <summary>
        /// Changing the category recomputes the family from the shared lookup, then the profile.
        /// Since that family contains the new category, the IdFamille setter does not pick another
        /// category, so the two setters do not loop.
        /// </summary>
        public short IdCategorie
        {
            get
            {
                return m_Model.IdCategorie;
            }
            set
            {
                if (value != m_Model.IdCategorie)
                {
                    m_Model.IdCategorie = value;
                    this.OnPropertyChanged("IdCategorie");
                    this.OnPropertyChanged("CategorieLibelle");
                    this.OnPropertyChanged("IsNumerique");
                    this.OnPropertyChanged("IsIFN");
                    this.UpdateReliureCalculee();

                    IsChanged = true;
                    // For example, picking a category that belongs to a different family switches
                    // IdFamille. If the family is the same, the setter does nothing, and the
                    // profile is still recomputed on the next line.
                    IdFamille = InstanceData.Instance.DescriptionPhysique.CategorieToFamilleDictionary[value];
                    Profil = DescriptionPhysiqueTableData.FamilleToProfil(IdFamille, IdCategorie);
                    this.OnPropertyChanged("CanInitializeFromModel");
                }
            }
        }

        /// <summary>
        /// Lists the categories of the current family and is re-announced whenever IdFamille
        /// changes.
        /// </summary>
        public IList<SynoVex.Welnolia.Refonte.DataContracts.DescriptionPhysique.Categorie> CategorieList
        {
            get
            {
                return InstanceData.Instance.DescriptionPhysique.FamilleToCategoriesDict[this.IdFamille].List;
            }
        }

        #endregion

        #region IdFamille

        /// <summary>
        /// When the current category is not in the new family, the first category of that family is
        /// chosen through the IdCategorie setter. This assumes each family has at least one
        /// category.
        /// </summary>
        public byte IdFamille
        {
            get
            {
                return m_IdFamille;
            }
            set
            {
                if (value != m_IdFamille)
                {
                    m_IdFamille = value;
                    this.OnPropertyChanged("IdFamille");
                    this.OnPropertyChanged("FamilleLibelle");
                    this.OnPropertyChanged("CategorieList");

                    if (!InstanceData.Instance.DescriptionPhysique.FamilleToCategoriesDict[m_IdFamille].ContainsId(m_Model.IdCategorie))
                    {
                        IdCategorie = CategorieList[0].Id;
                    }
                    // The profile is recomputed even when the category was kept, because the
                    // profile depends on both the family and the category.
                    Profil = DescriptionPhysiqueTableData.FamilleToProfil(m_IdFamille, IdCategorie);
                }
            }
        }

        public IList<IdCodeLibelle<byte>> FamilleList
        {
            get
            {
                return InstanceData.Instance.DescriptionPhysique.Famille.List;
            }
        }

        #endregion

        #region CoffretLivres

        /// <summary>
        /// The same pattern holds for each of these flag and text properties: write to the model
        /// only when the value differs, notify, then mark the record changed.
        /// </summary>
        public bool CoffretLivres
        {
            get
            {
                return m_Model.CoffretLivres;
            }
            set
            {
                if (value != m_Model.CoffretLivres)
                {
                    m_Model.CoffretLivres = value;
                    OnPropertyChanged("CoffretLivres");
                    IsChanged = true;
                }
            }
        }
        #endregion

        #region PackPromotionnel

        public bool PackPromotionnel
        {
            get
            {
                return m_Model.PackPromotionnel;
            }
            set
            {
                if (value != m_Model.PackPromotionnel)
                {
                    m_Model.PackPromotionnel = value;
                    OnPropertyChanged("PackPromotionnel");
                    IsChanged = true;
                }
            }
        }

        #endregion

        #region KitEducatif

        public bool KitEducatif
        {
            get
            {
                return m_Model.KitEducatif;
            }
            set
            {
                if (value != m_Model.KitEducatif)
                {
                    m_Model.KitEducatif = value;
                    OnPropertyChanged("KitEducatif");
                    IsChanged = true;
                }
            }
        }

        #endregion

        #region ProduitMixte

        public bool ProduitMixte
        {
            get
            {
                return m_Model.ProduitMixte;
            }
            set
            {
                if (value != m_Model.ProduitMixte)
                {
                    m_Model.ProduitMixte = value;
                    OnPropertyChanged("ProduitMixte");
                    IsChanged = true;
                }
            }
        }

        #endregion

        #region Diffuseur
        public string Diffuseur
        {
            get
            {
                return m_Model.Diffuseur;
            }
            set
            {
                if (value != m_Model.Diffuseur)
                {
                    m_Model.Diffuseur = value;
                    OnPropertyChanged("Diffuseur");
                    IsChanged = true;
                }
            }
        }
        #endregion

        #region CNUFDiffuseur
        public string CNUFDiffuseur
        {
            get { return m_Model.CNUFDiffuseur; }
            set
            {
                if (value != m_Model.CNUFDiffuseur)
                {
                    m_Model.CNUFDiffuseur = value;
                    OnPropertyChanged("CNUFDiffuseur");
                    IsChanged = true;
                }
            }
        }
        #endregion

        #region Listes
        /// <summary>
        /// Both getters return whichever instance RefreshUnites last built, so a view that binds to
        /// them is notified when they are replaced.
        /// </summary>
        public UnitesViewModel Unites
        {
            get { return m_Unites; }
        }

        public UnitesPackViewModel UnitesPack
        {
            get { return m_UnitesPack; }
        }

        #endregion

        /// <summary>
        /// Writes each unit as its count followed by its label, each followed by a space. For
        /// example, units (3, X) and (1, Y) give "3 &lt;label of X for 3&gt; 1 &lt;label of Y for
        /// 1&gt; ".
        /// </summary>
        public string LibelleISBD5
        {
            get
            {
                var sb = new StringBuilder();
                var writeDot = false;
                var writeDash = false;

                this.GenerateUnites(sb, ref writeDot, ref writeDash);
                writeDot = writeDash = true;

                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns true and sets both flags only when the model has at least one unit; otherwise it
        /// appends nothing and returns false. A non-empty alternateLibelle replaces every unit
        /// label and is appended with no trailing space.
        /// </summary>
        private bool GenerateUnites(StringBuilder sb, ref bool writeDot, ref bool writeDash, string alternateLibelle = null)
        {
            if (Model != null && Model.Unites.Count > 0)
            {
                foreach (var nombreUnite in Model.Unites)
                {
                    sb.AppendFormat("{0} ", nombreUnite.Nombre);
                    if (string.IsNullOrEmpty(alternateLibelle))
                    {
                        sb.AppendFormat("{0} ", GetLibelle(nombreUnite.Unite, nombreUnite.Nombre));
                    }
                    else
                    {
                        sb.Append(alternateLibelle);
                    }
                }
                writeDot = writeDash = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// An unknown unit id yields an empty label. Otherwise the label is looked up with a flag
        /// telling whether Nombre equals 1.
        /// </summary>
        private static string GetLibelle(byte IdUnite, int Nombre)
        {
            string libelle;
            if (!InstanceData.Instance.DescriptionPhysique.Unite.ContainsId(IdUnite))
                libelle = string.Empty;//Should not happen
            else
                libelle = InstanceData.Instance.DescriptionPhysique.Unite[IdUnite].GetLibelle(Nombre == 1);
            return libelle;
        }

        #region FamilleLibelle

        public string FamilleLibelle
        {
            get
            {
                return InstanceData.Instance.DescriptionPhysique.Famille.GetLibelle(this.IdFamille);
            }
        }

        #endregion

        #region CategorieLibelle

        public string CategorieLibelle
        {
            get
            {
                return InstanceData.Instance.DescriptionPhysique.AllCategorie.GetLibelle(this.IdCategorie);
            }
        }
        #endregion

        #region HasProfilX
        /// <summary>
        /// One flag per profile, each true only for the active profile. Their names must match the
        /// strings built in the static constructor for the Profil setter's notifications to reach
        /// them.
        /// </summary>
        public bool HasPhysiqueLivres => Profil == Profil.PhysiqueLivres;
        public bool HasSurSupportPhysique => Profil == Profil.SurSupportPhysique;
        public bool HasLogiciel => Profil == Profil.Logiciel;
        public bool HasFichierNumerique => Profil == Profil.FichierNumerique;
        public bool HasOuvrageNumerique => Profil == Profil.OuvrageNumerique;
        public bool HasOuvrageNumeriqueEnLigne => Profil == Profil.OuvrageNumeriqueEnLigne;
        public bool HasOuvrageNumeriqueMultiformat => Profil == Profil.OuvrageNumeriqueMultiformat;
        public bool HasOuvrageNumeriqueAudio => Profil == Profil.OuvrageNumeriqueAudio;
        public bool HasCartographiePur => Profil == Profil.CartographiePur;
        public bool HasPlanchesPapeterie => Profil == Profil.PlanchesPapeterie;
        public bool HasJeuxNonElectroniques => Profil == Profil.JeuxNonElectroniques;
        public bool HasPackLibraire => Profil == Profil.PackLibraire;
        #endregion

        #region IsChanged
        /// <summary>
        /// Setting the flag to false also clears it on every cached profile view model. Setting it
        /// to true does not spread to them.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                return m_IsChanged;
            }
            set
            {
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                    OnPropertyChanged("NeedsEditMode");

                    // Clearing the children keeps a stale child flag from setting this record
                    // changed again on its next IsChanged notification.
                    if (!value)
                    {
                        foreach (ProfilDescriptionPhysiqueViewModel enreg in m_ProfilViewModel.Values)
                        {
                            enreg.IsChanged = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region NeedsEditMode
        /// <summary>
        /// Mirrors IsChanged, and the IsChanged setter re-announces it.
        /// </summary>
        public bool NeedsEditMode => IsChanged;
        #endregion

        #region ProfilViewModel

        /// <summary>
        /// Reads the cache entry for the current profile. The constructor and the Profil setter
        /// make sure that entry exists.
        /// </summary>
        public ProfilDescriptionPhysiqueViewModel ProfilViewModel
        {
            get
            {
                return m_ProfilViewModel[m_Profil];
            }
        }
        #endregion

        #region Initialisation à Partir du Modèle

        /// <summary>
        /// Returns the first template whose category equals the current category, or null when
        /// there are no templates or none match.
        /// </summary>
        private ModeleBaseData GetModeleBaseData()
        {
            if (m_ModelesData != null)
            {
                foreach (ModeleBaseData modele in m_ModelesData.Modeles)
                    if (modele.IdCategorie == IdCategorie)
                        return modele;
            }
            return null;
        }
        /// <summary>
        /// Recomputed on every read. The IdCategorie setter announces it so the command's
        /// availability can be refreshed.
        /// </summary>
        public bool CanInitializeFromModel => GetModeleBaseData() != null;

        /// <summary>
        /// Does nothing when no template matches. Otherwise it replaces the profile data with the
        /// template's and marks the record changed.
        /// </summary>
        internal void InitializeFromModel()
        {
            ModeleBaseData modele = GetModeleBaseData();
            if (modele != null)
            {
                // The template's profile data is cloned so edits made through the new view model
                // do not change the shared template.
                var enreg = this.RecreateViewModel(modele.Profil.Clone());
                m_Model.Profil = enreg.UntypedModel;
                this.OnPropertyChanged("ProfilViewModel");
                // Every accompanying material listed in the templates is offered to the content
                // list through AddIf. m_ModelesData cannot be null here because a template was
                // found in it.
                if (m_ElementContenuListVM != null)
                    foreach (var materiel in m_ModelesData.MaterielsAccompagnement)
                        m_ElementContenuListVM.AddIf(TypeElement.MaterielAccompagnement, materiel.Description);
                IsChanged = true;
            }
        }

        /// <summary>
        /// Built once on first access. Its availability is read from CanInitializeFromModel each
        /// time it is checked.
        /// </summary>
        public ICommand InitializeFromModelCommand
        {
            get
            {
                if (m_InitializeFromModelCommand == null)
                {
                    m_InitializeFromModelCommand = new DelegateCommand(this.InitializeFromModel, () => this.CanInitializeFromModel);
                }
                return m_InitializeFromModelCommand;
            }
        }

        #endregion

        #region IDataErrorInfo Members

        /// <summary>
        /// Joins the messages for the profile, the category and the units into one error string.
        /// </summary>
        public string Error
        {
            get { return IDataErrorInfoExtensions.ConcatenatedColumnErrors(this, "ProfilViewModel", "IdCategorie", "Unites"); }
        }

        /// <summary>
        /// The profile column reports the active profile view model's own Error, or a fixed message
        /// when there is none.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName == "ProfilViewModel")
                {
                    var vm = ProfilViewModel;
                    if (vm == null)
                    {
                        return "Profil non spécifié";
                    }
                    return ((IDataErrorInfo)vm).Error;
                }
                else if (columnName == "IdCategorie")
                {
                    // Reports a category that does not belong to the current family.
                    if (!InstanceData.Instance.DescriptionPhysique.FamilleToCategoriesDict[IdFamille].ContainsId(IdCategorie))
                    {
                        return "La catégorie ne correspond pas à la famille";
                    }
                }
                else if (columnName == "Unites" && !IsNumerique && Unites != null)
                {
                    // Units are validated only for non-digital categories. Any other column, or a
                    // column that passes, yields an empty string.
                    return Unites.Error;
                }
                return string.Empty;
            }
        }

        #endregion

        #region IEditableObject Members

        /// <summary>
        /// A second call during an edit is ignored, so the first snapshot is kept. The snapshot
        /// covers family, category, flags, texts and units, and each cached profile view model
        /// starts its own edit.
        /// </summary>
        public void BeginEdit()
        {
            if (!m_InEditMode)
            {
                //Prendre note des valeurs à garder s'il y a annulation
                m_BackupIdFamille = this.IdFamille;
                m_BackupIdCategorie = this.IdCategorie;
                m_BackupCoffretLivres = this.CoffretLivres;
                m_BackupKitEducatif = this.KitEducatif;
                m_BackupPackPromotionnel = this.PackPromotionnel;
                m_BackupProduitMixte = this.ProduitMixte;
                m_BackupDiffuseur = this.Diffuseur;
                m_BackupCNUFDiffuseur = this.CNUFDiffuseur;
                // The unit list is copied because EndEdit clears and refills Model.Unites. Without
                // the copy, the backup would change along with it.
                m_BackupUnites = new List<DescriptionPhysiqueData.NombreUnite>(m_Model.Unites);

                foreach (ProfilDescriptionPhysiqueViewModel model in m_ProfilViewModel.Values)
                {
                    model.BeginEdit();
                }

                m_InEditMode = true;
            }
        }

        /// <summary>
        /// Leaves edit mode before restoring the values. Profile view models recreated by the
        /// restoring setters then do not begin a new edit.
        /// </summary>
        public void CancelEdit()
        {
            if (m_InEditMode)
            {
                m_InEditMode = false;

                foreach (ProfilDescriptionPhysiqueViewModel model in m_ProfilViewModel.Values)
                {
                    model.CancelEdit();
                }

                // The family is restored first because its setter may switch to that family's
                // first category. The category restored next then overrides that choice.
                this.IdFamille = m_BackupIdFamille;
                this.IdCategorie = m_BackupIdCategorie;
                this.CoffretLivres = m_BackupCoffretLivres;
                this.KitEducatif = m_BackupKitEducatif;
                this.PackPromotionnel = m_BackupPackPromotionnel;
                this.ProduitMixte = m_BackupProduitMixte;
                this.Diffuseur = m_BackupDiffuseur;
                this.CNUFDiffuseur = m_BackupCNUFDiffuseur;
                // Puts back the saved unit list and rebuilds both unit view models from it, which
                // discards any unit edits.
                this.Model.Unites = m_BackupUnites;
                this.RefreshUnites();
                
                this.OnPropertyChanged("ProfilViewModel");
                this.OnPropertyChanged("IdCategorie");
                this.OnPropertyChanged("CategorieLibelle");
                this.OnPropertyChanged("IdFamille");
                this.OnPropertyChanged("FamilleLibelle");
                this.OnPropertyChanged("CategorieList");

                // Clearing the flag also clears it on every cached profile view model.
                IsChanged = false;
            }
        }

        /// <summary>
        /// Writes the edited state back into the model and leaves IsChanged unchanged. Has no
        /// effect outside an edit.
        /// </summary>
        public void EndEdit()
        {
            if (m_InEditMode)
            {
                m_InEditMode = false;
                // Model.Unites is rebuilt from the list that matches the profile: the pack list
                // for the multiformat profile, the plain list for all others.
                m_Model.Unites.Clear();
                if (m_Profil != Profil.OuvrageNumeriqueMultiformat)
                {
                    foreach (UniteViewModel unite in this.Unites.List)
                    {
                        m_Model.Unites.Add(unite.Content);
                    }
                }
                else
                {
                    foreach (UnitePackViewModel unite in this.UnitesPack.List)
                    {
                        m_Model.Unites.Add(unite.Content);
                    }
                }

                // Every cached profile view model commits its edit, not just the active one.
                foreach (ProfilDescriptionPhysiqueViewModel model in m_ProfilViewModel.Values)
                {
                    model.EndEdit();
                }

                // Done last so the record's profile data is the active view model's model after
                // that view model has committed its edit.
                Model.Profil = ProfilViewModel.UntypedModel;
            }
        }

        #endregion

        /// <summary>
        /// Filled once by the static constructor and shared by every instance.
        /// </summary>
        private static readonly IDictionary<Profil, string> m_ProfilBooleanProperties = new Dictionary<Profil, string>();
        /// <summary>
        /// Holds one view model per profile visited since construction, each listening through
        /// PDD_PropertyChanged.
        /// </summary>
        private readonly IDictionary<Profil, ProfilDescriptionPhysiqueViewModel> m_ProfilViewModel;
        private readonly DescriptionPhysiqueData m_Model;
        private readonly ModelesData m_ModelesData;
        private readonly ElementContenuListViewModel m_ElementContenuListVM;
        private byte m_IdFamille;
        private Profil m_Profil;
        private bool m_IsChanged;
        /// <summary>
        /// True between BeginEdit and either CancelEdit or EndEdit. RecreateViewModel reads it so
        /// new profile view models join the edit.
        /// </summary>
        private bool m_InEditMode;
        private UnitesViewModel m_Unites;
        private UnitesPackViewModel m_UnitesPack;
        private ICommand m_InitializeFromModelCommand;
        /// <summary>
        /// These fields hold the snapshot taken by BeginEdit and are read back only by CancelEdit.
        /// </summary>
        private IList<DescriptionPhysiqueData.NombreUnite> m_BackupUnites;
        private byte m_BackupIdFamille;
        private short m_BackupIdCategorie;
        private bool m_BackupPackPromotionnel;
        private bool m_BackupKitEducatif;
        private bool m_BackupCoffretLivres;
        private bool m_BackupProduitMixte;
        private string m_BackupDiffuseur;
        private string m_BackupCNUFDiffuseur;
    }
}
