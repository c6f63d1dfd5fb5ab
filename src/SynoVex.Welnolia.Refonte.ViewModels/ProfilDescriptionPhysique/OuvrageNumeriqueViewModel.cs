/*
 * Edits the digital-file profile of a physical description through pass-through properties on the
 * wrapped model; each setter signals its change and, where a label exists, refreshes the label
 * too. The URL and the access mode are linked: when both would be empty, the access mode falls
 * back to a World Wide Web default, and entering a URL drops that default. IDataErrorInfo checks
 * the URL list, the format, the characteristic and the URL-or-mode rule, and checks only the URL
 * when m_ForModel is set. IEditableObject keeps a clone at BeginEdit, and CancelEdit writes it
 * back through the setters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    public class OuvrageNumeriqueViewModel : ProfilDescriptionPhysiqueViewModel<PDD_OuvrageNumerique>, IDataErrorInfo, IEditableObject
    {
        private PDD_OuvrageNumerique m_BackupModel;
        /// <summary>
        /// Default access mode. It is compared by exact value, so entering a URL clears only this
        /// untouched default.
        /// </summary>
        private const string m_www = "World Wide Web";
        ConditionRequiseViewModel m_ConditionRequiseVM;
        public ConditionRequiseViewModel ConditionRequiseVM
        {
            get { return m_ConditionRequiseVM; }
        }

        public OuvrageNumeriqueViewModel(PDD_OuvrageNumerique model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        {
            if (string.IsNullOrWhiteSpace(AdresseUrl) && string.IsNullOrWhiteSpace(ModeAcces))
                ModeAcces = m_www;// proprose valeur par défaut si'il n'y a pas de valeur pour adresse URL et pour Acces

            // Built after the default is applied, from the model's current conditions; CancelEdit
            // reloads it when the conditions are restored.
            m_ConditionRequiseVM = new ConditionRequiseViewModel(Model.ConditionsRequises);
        }

        public override string DescriptionSommaire
        {
            get
            {
                // Example: a format label X, a PoidsMo of 12 and one URL give "X (12 Mo): "
                // followed by the URL.
                return string.Format("{0} ({1} Mo): {2}", FormatFichierLibelle, PoidsMo, AdresseUrl);
            }
        }

        public IList<IdLibelle<short>> FormatFichierList
        {
            get { return InstanceData.Instance.DescriptionPhysique.FormatFichier.List; }    
        }

        public IList<IdLibelle<byte>> CaracteristiqueList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Caracteristique.List; }
        }

        public IList<IdLibelle<short>> LiseuseList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Liseuse.List; }
        }

        public  IList<IdLibelle<byte>> ProtectionList
        {
            get { return InstanceData.Instance.DescriptionPhysique.Protection.List; }
        }

        public string AdresseUrl
        {
            get { return Model.AdresseUrl; }
            set
            {
                if (value != Model.AdresseUrl)
                {
                    // The model is written first, so the AdresseUrl read below sees the new value.
                    Model.AdresseUrl = value;
                    if (!string.IsNullOrEmpty(AdresseUrl))
                    {
                        // A non-empty URL removes the default access mode but keeps any other mode
                        // the user typed.
                        if (ModeAcces == m_www)
                        {
                            ModeAcces = "";
                        }
                    }
                    else
                    {
                        // When the URL is cleared and no mode is set, the default comes back, so
                        // the URL-or-mode rule stays met.
                        if (string.IsNullOrEmpty(ModeAcces))
                        {
                            ModeAcces = m_www;
                        }
                    }
                    SignalChanged("AdresseUrl");
                }
            }
        }

        public short IdFormatFichier
        {
            get { return Model.IdFormatFichier; }
            set
            {
                if (value != Model.IdFormatFichier)
                {
                    Model.IdFormatFichier = value;
                    SignalChanged("IdFormatFichier");
                    // The label is derived from the id, so its binding is refreshed as well.
                    OnPropertyChanged("FormatFichierLibelle");
                }
            }
        }

        public short IdLiseuse
        {
            get { return Model.IdLiseuse; }
            set
            {
                if (value != Model.IdLiseuse)
                {
                    Model.IdLiseuse = value;
                    SignalChanged("IdLiseuse");
                    OnPropertyChanged("LiseuseLibelle");
                }
            }
        }

        public byte? IdProtection
        {
            get { return Model.IdProtection; }
            set
            {
                if (value != Model.IdProtection)
                {
                    Model.IdProtection = value;
                    SignalChanged("IdProtection");
                    OnPropertyChanged("ProtectionLibelle");
                }

            }
        }

        public decimal PoidsMo
        {
            get { return Model.PoidsMoDecimal; }
            set
            {
                if (value != Model.PoidsMoDecimal)
                {
                    Model.PoidsMoDecimal = value;
                    SignalChanged("PoidsMo");
                    SignalChanged("PoidsMoString");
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

        public byte IdCaracteristique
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

        public string Duree
        {
            get { return Model.Duree; }
            set
            {
                if (value != Model.Duree)
                {
                    Model.Duree = value;
                    SignalChanged("Duree");
                }
            }
        }

        public override string ProfileTitle
        {
            get { return "Profil Fichier numérique"; }
        }

        public bool IsAccessible
        {
            get { return Model.IsAccessible; }
        }

        public bool IsNotAccessible
        {
            get { return !Model.IsAccessible; }
        }

        /// <summary>
        /// Rebuilt on each read. Group labels are ordered by RangGroupe, and each maps to its
        /// entries ordered by RangLibelle. An entry with a complement reads "Libelle -
        /// ComplementLibelle". Distinct keeps each group once, so Add never meets a duplicate key.
        /// A null or empty list gives an empty dictionary.
        /// </summary>
        public Dictionary<string, List<string>> AccessibiliteList
        {
            get
            {
                var list = new Dictionary<string, List<string>>();

                if (Model.Accessibilites != null && Model.Accessibilites.Count > 0)
                {
                    foreach(var grp in Model.Accessibilites.OrderBy(x=>x.RangGroupe).Select(x=>x.LibelleGroupe).Distinct())

                    { 
                       var sublist = Model.Accessibilites.Where(x => x.LibelleGroupe == grp).OrderBy(x => x.RangLibelle).Select(x => string.IsNullOrEmpty(x.ComplementLibelle) ? x.Libelle : string.Format("{0} - {1}", x.Libelle, x.ComplementLibelle)).ToList();
                       list.Add(grp, sublist);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// An empty value is valid. Otherwise the text is split on ';' and every part must parse as
        /// an absolute URI. Example: two absolute URIs joined by ';' pass, while a part with no
        /// scheme, or the empty part left by a trailing ';', fails.
        /// </summary>
        private bool IsValidUrl()
        {
            Uri uri;
            if (string.IsNullOrEmpty(AdresseUrl)) return true; // empty is valid
            var urls = AdresseUrl.Split(new char[] {';'});

            return urls.All(u=>Uri.TryCreate(u, UriKind.Absolute, out uri)); // Test if all URI are valid
        }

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
            // A missing protection gives an empty label instead of a lookup.
            get { return (IdProtection == null) ? "" : InstanceData.Instance.DescriptionPhysique.Protection.GetLibelle(IdProtection.Value); }
        }

        #region IDataErrorInfo

        /// <summary>
        /// Model editing checks only the URL column. A full record also requires format and
        /// characteristic. The URL-or-mode rule is reached through the AdresseUrl column, so it
        /// counts here too.
        /// </summary>
        public string Error
        {
            get
            {
                if (m_ForModel) return this.ConcatenatedColumnErrors("AdresseUrl");
                return this.ConcatenatedColumnErrors("AdresseUrl", "IdFormatFichier", "IdCaracteristique");
            }
        }

        public string this[string columnName]
        {
            get
            {
                // For a model only the URL format is checked; a missing format, characteristic or
                // address is allowed.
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

                // An invalid URL list returns at once; a valid one falls through to the
                // URL-or-mode check below.
                if (columnName == "AdresseUrl")
                {
                    if (!IsValidUrl())
                    {
                        return "L'URL de l'adresse n'a pas le format correct";
                    }
                }
                else if (columnName == "IdFormatFichier")
                {
                    // A format id counts only if it is in the known format list, so 0 or an
                    // unknown id is rejected.
                    if (!InstanceData.Instance.DescriptionPhysique.FormatFichier.ContainsId(IdFormatFichier))
                    {
                        return "Le format du fichier est obligatoire";
                    }
                }
                else if (columnName == "IdCaracteristique")
                {
                    // 0 is treated as the unset value.
                    if (IdCaracteristique == 0)
                    {
                        return "La caratéristique est obligatoire";
                    }
                }

                // Checked for both columns so the message shows on either field; whitespace-only
                // values count as empty.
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
        
        /// <summary>
        /// Snapshot for CancelEdit. CancelEdit needs this to have run first, because m_BackupModel
        /// is only set here.
        /// </summary>
        public override void BeginEdit()
        {
            m_BackupModel = (PDD_OuvrageNumerique)Model.Clone();
        }

        /// <summary>
        /// Edits are already written into Model, so nothing more is done and the backup is left as
        /// it is.
        /// </summary>
        public override void EndEdit()
        {
        }

        /// <summary>
        /// Restores through the setters so bindings and label properties are notified. AdresseUrl
        /// is restored before ModeAcces because its setter may change the access mode; the later
        /// ModeAcces line then puts back the saved value. IsChanged is reset last, after every
        /// setter has run.
        /// </summary>
        public override void CancelEdit()
        {
            AdresseUrl = m_BackupModel.AdresseUrl;
            IdFormatFichier = m_BackupModel.IdFormatFichier;
            PoidsMo = m_BackupModel.PoidsMoDecimal;
            Plateforme = m_BackupModel.Plateforme;
            ModeAcces = m_BackupModel.ModeAcces;
            IdCaracteristique = m_BackupModel.IdCaracteristique;
            Pagination = m_BackupModel.Pagination;
            Duree = m_BackupModel.Duree;
            IdLiseuse = m_BackupModel.IdLiseuse;
            IdProtection = m_BackupModel.IdProtection;
            Model.ConditionsRequises = m_BackupModel.ConditionsRequises;
            ConditionRequiseVM.Reload(Model.ConditionsRequises);
            IsChanged = false;
        }

        #endregion
    }
}
