/*
 * Provides an editable view model over a PDD_OuvrageNumeriqueEnLigne model, which describes an
 * online digital file. Each setter writes straight into Model and then raises a change
 * notification. Setters that change an id also announce the label derived from that id. The
 * AdresseUrl setter adds or clears a default access mode. Validation through IDataErrorInfo
 * depends on m_ForModel: in model mode only the URL is checked, otherwise the required fields are
 * checked too. Pick lists and labels come from the shared InstanceData.Instance reference data.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    public class OuvrageNumeriqueEnLigneViewModel : ProfilDescriptionPhysiqueViewModel<PDD_OuvrageNumeriqueEnLigne>, IDataErrorInfo, IEditableObject
    {
        #region ConditionRequiseVM
        /// <summary>
        /// Snapshot taken by BeginEdit. CancelEdit reads it, so BeginEdit must run before
        /// CancelEdit.
        /// </summary>
        PDD_OuvrageNumeriqueEnLigne m_BackupModel;
        /// <summary>
        /// Default access mode for when there is neither a URL nor a mode. The URL setter clears it
        /// only while the mode still equals this exact text, so a mode the user typed is kept.
        /// </summary>
        private const string m_www = "World Wide Web";
        ConditionRequiseViewModel m_ConditionRequiseVM;
        public ConditionRequiseViewModel ConditionRequiseVM
        {
            get { return m_ConditionRequiseVM; }
        }
        public OuvrageNumeriqueEnLigneViewModel(PDD_OuvrageNumeriqueEnLigne model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        {
            // Both values blank means the model has no way to reach the file, so the default mode
            // is applied. The assignment goes through the property, so it also raises a
            // notification.
            if (string.IsNullOrWhiteSpace(AdresseUrl) && string.IsNullOrWhiteSpace(ModeAcces))
            {
                ModeAcces = m_www;
            }
            // Built after the base constructor has set Model, and shares the model's
            // ConditionsRequises collection.
            m_ConditionRequiseVM = new ConditionRequiseViewModel(Model.ConditionsRequises);
        }
        #endregion
        #region Libellé du profil
        /// <summary>
        /// Version de texte court pour le Resume
        /// </summary>
        public override string DescriptionSommaire
        {
            get { return string.Format("{0} ({1} Mo): {2}", FormatFichierLibelle, PoidsMo, AdresseUrl); }
        }
        #endregion
        #region Liste
        public IList<IdLibelle<short>> FormatFichierList
        {
            // These lists are shared reference data, the same for every instance.
            get { return InstanceData.Instance.DescriptionPhysique.FormatFichier.List; }
        }
        public IList<IdLibelle<short>> LiseuseList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Liseuse.List; }
        }
        public IList<IdLibelle<Byte>> ProtectionList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Protection.List; }
        }
        public IList<IdLibelle<Byte>> UtilisationList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Utilisation.List; }
        }
        public IList<IdLibelle<Byte>> LimitationList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Limitation.List; }
        }
        public IList<IdCodeLibelleSingulierPluriel<Byte>> UnitéLimitationList
        {
            get { return InstanceData.Instance.DescriptionPhysique.UnitéLimitation.List; }
        }
        public IList<IdLibelle<Byte>> CaracteristiqueList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Caracteristique.List; }
        }
        #endregion
        #region WrappedSubProp
        public string AdresseUrl
        {
            get { return Model.AdresseUrl; }
            set
            {
                if (value != Model.AdresseUrl)
                {
                    Model.AdresseUrl = value;
                    // This reads the property after the assignment, so it sees the new value.
                    if (!string.IsNullOrEmpty(AdresseUrl))
                    {
                        if (ModeAcces == m_www)
                        {
                            ModeAcces = "";
                        }
                    }
                    else if (string.IsNullOrEmpty(ModeAcces))
                    {
                        ModeAcces = m_www;
                    }

                    // Any ModeAcces change above is announced before the URL change itself.
                    SignalChanged("AdresseUrl");
                }
            }
        }
        public Int16 IdFormatFichier
        {
            get { return Model.IdFormatFichier; }
            set
            {
                if (value != Model.IdFormatFichier)
                {
                    Model.IdFormatFichier = value;
                    SignalChanged("IdFormatFichier");
                    // The label is computed from the id, so bindings on it are refreshed here as
                    // well.
                    base.OnPropertyChanged("FormatFichierLibelle");
                }
            }
        }
        public Int16 IdLiseuse
        {
            get { return Model.IdLiseuse; }
            set
            {
                if (value != Model.IdLiseuse)
                {
                    Model.IdLiseuse = value;
                    SignalChanged("IdLiseuse");
                    base.OnPropertyChanged("LiseuseLibelle");
                }
            }
        }
        public Byte? IdProtection
        {
            get { return Model.IdProtection; }
            set
            {
                if (value != Model.IdProtection)
                {
                    Model.IdProtection = value;
                    SignalChanged("IdProtection");
                    base.OnPropertyChanged("ProtectionLibelle");
                }
            }
        }
        public decimal PoidsMo
        {
            // The view exposes the model's decimal size field.
            get { return Model.PoidsMoDecimal; }
            set
            {
                if (value != Model.PoidsMoDecimal)
                {
                    Model.PoidsMoDecimal = value;
                    SignalChanged("PoidsMo");
                }
            }
        }
        public string Plateforme
        {
            get { return Model.Plateforme; }
            set
            {
                if (value != Model.Plateforme)
                {
                    Model.Plateforme = value;
                    SignalChanged("Plateforme");
                }
            }
        }
        public string ModeAcces
        {
            get { return Model.ModeAcces; }
            set
            {
                if (value != Model.ModeAcces)
                {
                    Model.ModeAcces = value;
                    SignalChanged("ModeAcces");
                }
            }
        }
        public Byte IdCaracteristique
        {
            get { return Model.IdCaracteristique; }
            set
            {
                if (value != Model.IdCaracteristique)
                {
                    Model.IdCaracteristique = value;
                    SignalChanged("IdCaracteristique");
                }
            }
        }
        public string Pagination
        {
            get { return Model.Pagination; }
            set
            {
                if (value != Model.Pagination)
                {
                    Model.Pagination = value;
                    SignalChanged("Pagination");
                }
            }
        }
        #endregion

        #region Titre du profil
        public override string ProfileTitle
        {
            get { return "Profil Fichier numérique en ligne"; }
        }
        #endregion

        #region IsValidUrl
        /// <summary>
        /// A blank URL passes this check because the check that a URL or a mode is present is done
        /// separately in the indexer.
        /// </summary>
        private bool IsValidUrl()
        {
            Uri uriResult;
            if (string.IsNullOrEmpty(AdresseUrl))
            {
                return true;
            }
            return AdresseUrl.Split(';').All(u => Uri.TryCreate(u, UriKind.Absolute, out uriResult));

        }
        #endregion

        #region Libellé
        public string FormatFichierLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(IdFormatFichier); }
        }
        public string CaracteristiqueLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.Caracteristique.GetLibelle(IdCaracteristique); }
        }
        public string LiseuseLibelle
        {
            get { return InstanceData.Instance.DescriptionPhysique.Liseuse.GetLibelle(IdLiseuse); }
        }
        public string ProtectionLibelle
        {
            // The protection is optional, so a null id gives fixed text instead of a lookup.
            get { return IdProtection.HasValue ? InstanceData.Instance.DescriptionPhysique.Protection.GetLibelle(IdProtection.Value) : "protection non renseignée"; }
        }
        #endregion
        #region IDataErrorInfo Members
        public string Error
        {
            get
            {
                if (m_ForModel)
                {
                    // ModeAcces is not listed, but the rule requiring a URL or a mode is also
                    // reported under AdresseUrl, so it still appears here.
                    return this.ConcatenatedColumnErrors("AdresseUrl");
                }
                return this.ConcatenatedColumnErrors("AdresseUrl", "IdFormatFichier", "IdCaracteristique");
            }
        }

        public string this[string columnName]
        {
            get
            {               //Case Modèle : Validation sur l'URL uniquement
                // A model only needs a well-formed URL. Required fields are enforced only outside
                // model mode.
                if (m_ForModel)
                {
                    if (columnName == "AdresseUrl")
                    {
                        if (!IsValidUrl())
                        {
                            return "L'URL de l'adresse n'a pas le format correct";
                        }
                    }
                    return null;
                }
                //Case Création : Tous les contrôles sur la création
                if (columnName == "AdresseUrl")
                {
                    if (!IsValidUrl())
                    {
                        return "L'URL de l'adresse n'a pas le format correct";
                    }
                }
                else if (columnName == "IdFormatFichier")
                {
                    // The format must be an id that exists in the reference list, not just any
                    // non-zero value.
                    if (!(InstanceData.Instance.DescriptionPhysique.FormatFichier.ContainsId(IdFormatFichier)))
                    {
                        return "Le format du fichier est obligatoire";
                    }
                }
                else if (columnName == "IdCaracteristique")
                {
                    // Zero stands for no selection.
                    if (this.IdCaracteristique == 0)
                    {
                        return "La caratéristique est obligatoire";
                    }
                }

                // This is reached for AdresseUrl only when the URL is blank or well formed.
                // Example: a blank URL and a blank mode pass IsValidUrl and are then rejected
                // here.
                if (columnName == "AdresseUrl" || columnName == "ModeAcces")
                {
                    if (string.IsNullOrWhiteSpace(AdresseUrl) && string.IsNullOrWhiteSpace(ModeAcces))
                    {
                        return "Adresse Url ou mode d'accès obligatoire";
                    }
                }
                return null;

            }
        }
        #endregion
        #region IEditableObject
        public override void BeginEdit()
        {
            // A clone, so later edits through the setters do not alter the snapshot.
            m_BackupModel = (PDD_OuvrageNumeriqueEnLigne)Model.Clone();
        }

        /// <summary>
        /// The setters have already written every change into Model, so accepting an edit needs no
        /// further step.
        /// </summary>
        public override void EndEdit()
        {
        }

        public override void CancelEdit()
        {
            // Values are restored through the setters so that each one raises its notification.
            this.AdresseUrl = m_BackupModel.AdresseUrl;
            this.IdFormatFichier = m_BackupModel.IdFormatFichier;
            this.PoidsMo = m_BackupModel.PoidsMoDecimal;
            this.Plateforme = m_BackupModel.Plateforme;
            // ModeAcces is restored after AdresseUrl, so the saved mode replaces any default that
            // the URL setter may have just applied.
            this.ModeAcces = m_BackupModel.ModeAcces;
            this.IdCaracteristique = m_BackupModel.IdCaracteristique;
            this.Pagination = m_BackupModel.Pagination;
            this.IdLiseuse = m_BackupModel.IdLiseuse;
            this.IdProtection = m_BackupModel.IdProtection;
            // No property wraps this collection, so it is swapped directly and the child view
            // model is reloaded to match it.
            Model.ConditionsRequises = m_BackupModel.ConditionsRequises;
            m_ConditionRequiseVM.Reload(Model.ConditionsRequises);
        }

        #endregion

    }
}
