/*
 * Edits a PDD_FichierNumerique: a file URL, a file format id chosen from a shared lookup table,
 * and a size in megabytes. The URL is kept as raw text beside the model's Uri, so unparsable input
 * can stay on screen and be reported as an error while the model keeps a Uri value. Validation
 * depends on m_ForModel: when it is set, only a non-empty malformed URL is an error; otherwise the
 * URL must parse, the format id must exist in the table and the size must be non-zero. BeginEdit
 * saves the three values, and CancelEdit restores them through the setters and clears IsChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
    #region FichierNumeriqueViewModel

    public class FichierNumeriqueViewModel : ProfilDescriptionPhysiqueViewModel<PDD_FichierNumerique>, IDataErrorInfo, IEditableObject
    {
        #region Backup variables
        /// <summary>
        /// Text bound to the view; it can differ from Model.AdresseUrl when the last input did not
        /// parse.
        /// </summary>
        private string m_AdresseUrl;
        private string m_BackupAdresseUrl;
        private short m_BackupIdFormatFichier;
        private decimal m_BackupPoidsMo;
        #endregion

        public FichierNumeriqueViewModel(PDD_FichierNumerique model, short idCategorie, bool forModel)
            : base(model, idCategorie, forModel)
        {
            Uri uri = Model.AdresseUrl;
            // A null model Uri starts as empty text rather than null.
            m_AdresseUrl = (uri == null) ? string.Empty : uri.ToString();
        }

        #region Private methods
        private bool TryParseAdresseUrl(out Uri uri)
        {
            // Only absolute URIs pass: a relative path such as docs/plan.pdf fails, and the
            // indexer turns that into the format error message.
            return Uri.TryCreate(m_AdresseUrl, UriKind.Absolute, out uri);
        }
        #endregion

        #region Properties
        public override string DescriptionSommaire
        {
            // Shows the format label, the size and the raw URL text, not the model's Uri.
            get { return string.Format("{0} ({1} Mo): {2}", FormatFichierLibelle, PoidsMo, AdresseUrl); }
        }

        /// <summary>
        /// Returns the shared table's list, which serves as the choices for IdFormatFichier.
        /// </summary>
        public IList<IdLibelle<short>> FormatFichierList
        {
            get { return InstanceData.Instance.DescriptionPhysique.FormatFichier.List; }
        }

        public string AdresseUrl
        {
            get
            {
                return m_AdresseUrl;
            }

            set
            {
                if (value != m_AdresseUrl)
                {
                    m_AdresseUrl = value;
                    Uri uri;
                    // An unparsable value changes only the text; Model keeps its last valid Uri,
                    // except that clearing the field in m_ForModel mode clears Model.AdresseUrl.
                    if (TryParseAdresseUrl(out uri))
                        Model.AdresseUrl = uri;
                    else if (m_ForModel && string.IsNullOrWhiteSpace(value))
                        Model.AdresseUrl = null;
                    SignalChanged("AdresseUrl");
                }
            }
        }

        public short IdFormatFichier
        {
            get
            {
                return Model.IdFormatFichier;
            }

            set
            {
                if (value != Model.IdFormatFichier)
                {
                    Model.IdFormatFichier = value;
                    SignalChanged("IdFormatFichier");
                    // The label is derived from IdFormatFichier, so it is announced whenever the
                    // id changes.
                    OnPropertyChanged("FormatFichierLibelle");
                }
            }
        }

        public decimal PoidsMo
        {
            get
            {
                return Model.PoidsMoDecimal;
            }

            set
            {
                if (value != Model.PoidsMoDecimal)
                {
                    Model.PoidsMoDecimal = value;
                    // The notification also uses the name "PoidsMoString"; bindings may depend on
                    // this exact name.
                    SignalChanged("PoidsMoString");
                    OnPropertyChanged("PoidsMo");
                }
            }
        }

        public override string ProfileTitle
        {
            get { return "Profil Fichier numérique"; }
        }

        public string FormatFichierLibelle
        {
            // Read from the shared table on every get and never stored.
            get { return InstanceData.Instance.DescriptionPhysique.FormatFichier.GetLibelle(IdFormatFichier); }
        }
        #endregion

        #region IDataErrorInfo members
        public string Error
        {
            get 
            {
                // Lors de l'édition d'une ESD, on veut seulement saisir une valeur pour AdresseUrl. Les autres propriétés n'entrent pas en ligne de compte
                if (m_ForModel) return this.ConcatenatedColumnErrors("AdresseUrl"); 
                
                return this.ConcatenatedColumnErrors("AdresseUrl",
                                                     "IdFormatFichier",
                                                     "PoidsMo");
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Lors de l'édition d'une ESD, on veut seulement saisir une valeur pour AdresseUrl
                if (m_ForModel)
                {
                    if (columnName == "AdresseUrl")
                    {
                        Uri uri;
                        // Blank text is accepted here, so in this mode the URL is optional: "abc"
                        // gives the message, while "" gives null.
                        return (!string.IsNullOrWhiteSpace(AdresseUrl) && !TryParseAdresseUrl(out uri)) ? "L'URL de l'adresse n'a pas le format correct" : null;
                    }

                    // Les autres propriétés n'entrent pas en ligne de compte 
                    return null;
                }
                // Mode normal
                switch (columnName)
                {
                    case "AdresseUrl":
                        Uri uri;
                        // Unlike the m_ForModel branch, an empty URL fails TryCreate and is
                        // reported; a valid one yields string.Empty rather than null.
                        return (TryParseAdresseUrl(out uri)) ? string.Empty : "L'URL de l'adresse n'a pas le format correct";

                    case "IdFormatFichier":
                        // An id absent from the format table is reported as a missing format.
                        return InstanceData.Instance.DescriptionPhysique.FormatFichier.ContainsId(IdFormatFichier) ? string.Empty : "Le format du fichier est obligatoire";

                    case "PoidsMo":
                        // Zero counts as no size entered.
                        return (PoidsMo == 0) ? "Le poids du fichier est obligatoire" : string.Empty;

                    default:
                        return string.Empty;
                }
            }
        }
        #endregion

        #region IEditableObject members
        public override void BeginEdit()
        {
            // The URL text is backed up rather than the model's Uri, so CancelEdit re-parses it
            // through the AdresseUrl setter.
            m_BackupAdresseUrl = AdresseUrl;
            m_BackupIdFormatFichier = IdFormatFichier;
            m_BackupPoidsMo = PoidsMo;
        }

        public override void EndEdit()
        {
        }

        public override void CancelEdit()
        {
            AdresseUrl = m_BackupAdresseUrl;
            IdFormatFichier = m_BackupIdFormatFichier;
            PoidsMo = m_BackupPoidsMo;
            // Cleared last, after the three setters have run.
            IsChanged = false;
        }
        #endregion
    }
    #endregion
}
