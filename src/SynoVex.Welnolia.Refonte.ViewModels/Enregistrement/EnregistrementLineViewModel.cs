/*
 * Wraps one row of record list data for display. Most properties read straight from Content, while
 * the looked-up labels and computed indexations are built on first read and cached in private
 * fields. The computed values chain together: IdsDeweyLH is computed from the theme, genre and
 * public ids and then feeds IdsClilCalculé, and a single LienThema result feeds both Thema and
 * Qualificatif. The constructor hands GetRowDetails to the base class as the builder for the row's
 * detail content. It also creates a file-format view model from the data's format id. No shown
 * code clears the cache fields, so each cached value reflects Content as it was on first read.
 */
using System.Collections.Generic;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Utility;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementLineViewModel : CommonLineViewModel<EnregistrementListData>
    {
        /// <summary>
        /// Each cache field uses null to mean "not computed yet". The string caches fall back to an
        /// empty string through ??, so each lookup runs only once. The list and LienThema caches
        /// have no fallback, so a null calculation result is recomputed on every read.
        /// </summary>
        string m_Genres;
        string m_Themes;
        string m_Publics;
        string m_DeweyCodes;
        List<short> m_IdsDeweyLH;
        string m_DeweyLHCodes;
        string m_RaisonInaccessibilitéAsString;
        string m_ClilFel;
        List<int> m_IdsClilCalculé;
        string m_ClilCalculé;
        Welnolia.Refonte.DataContracts.Indexation.LienThema m_LienThema;
        string m_Thema;
        string m_Qualificatif;

        FormatFichierViewModel m_FormatFichierVM;

        public EnregistrementLineViewModel(int index, ICommand openLinkCommand, EnregistrementListData data)
            : base(index, openLinkCommand, data, GetRowDetails)
        {
            m_FormatFichierVM = new FormatFichierViewModel(data.IdFormatFichier);
        }

        public string Titre
        {
            get
            {
                // A null or empty title shows the placeholder text instead of a blank cell.
                if (!string.IsNullOrEmpty(Content.Titre))
                    return Content.Titre;
                else
                    return "(sans titre)";
            }
        }

        public bool HasCouverture
        {
            get { return Content.HasCouverture; }
        }

        public bool HasCouvertureDuScannériste
        {
            // True only when at least one cover image came from the Welnolia supplier; an empty
            // image list gives false.
            get { return Content.ImageCouvertureList.Any(t => t.Fournisseur == Constants.Systeme.Fournisseur.Welnolia); }
        }

        public bool HasArgumentaire
        {
            get { return Content.HasArgumentaire; }
        }

        public bool HasTableDesMatieres
        {
            get { return Content.HasTableDesMatieres; }
        }

        public bool ContenuCoffret
        {
            get { return Content.ContenuCoffret; }
        }

        public bool HasFeuilletage
        {
            get { return Content.HasFeuilletage; }
        }

        public string Auteurs
        {
            get { return Content.Auteurs; }
        }

        public string Marques
        {
            get { return Content.Marques; }
        }

        public string Series
        {
            get { return Content.Series; }
        }

        public string NumerosPartie
        {
            get { return Content.NumerosPartie; }
        }

        public string EANs
        {
            get { return Content.EANs; }
        }

        public string ISBNs
        {
            get { return Content.ISBNs; }
        }

        public string ISBN13s
        {
            get { return Content.ISBN13s; }
        }

        public string DatesParution
        {
            get { return Content.DatesParution; }
        }

        public string Disponibilites
        {
            get { return Content.Disponibilites; }
        }

        public string Distributeurs
        {
            get { return Content.Distributeurs; }
        }

        public bool isSourceFluxAuto
        {
            // The row counts as an automatic-feed record only when its source id equals the id
            // that GlobalExtensions.GetId resolves for the FluxAuto source constant.
            get { return Content.IdSource == GlobalExtensions.GetId(Constants.Global.Source.FluxAuto); }
        }
        
        public string CodesDistributeur
        {
            get { return Content.CodesDistributeur; }
        }

        public string IdUtilisateurSuiviPar
        {
            get { return Content.IdUtilisateurSuiviPar; }
        }

        public string Prix
        {
            get { return Content.Prix; }
        }

        public string NoCalipse
        {
            get { return Content.NoCalipse; }
        }

        public string Etat
        {
            get { return InstanceData.Instance.Global.GetEtat(Content.IdEtat, true); }
        }

        public string Genres
        {
            get
            {
                if (m_Genres == null)
                {
                    // The ?? guarantees a non-null cached string even when IdsToString returns
                    // null. Without it, the genre lookup would run again on every read.
                    m_Genres = Content.IdGenre.IdsToString(id => InstanceData.Instance.Indexation.GetGenre(id, true), 2, ", ...") ?? string.Empty;
                }
                return m_Genres;
            }
        }

        public string Themes
        {
            get
            {
                if (m_Themes == null)
                {
                    m_Themes = Content.IdTheme.IdsToString(id => InstanceData.Instance.Indexation.GetThemeLibelle(id, true), 2, ", ...") ?? string.Empty;
                }
                return m_Themes;
            }
        }

        public string Publics
        {
            get
            {
                if (m_Publics == null)
                {
                    m_Publics = Content.IdPublic.IdsToString(id => InstanceData.Instance.Indexation.GetPublic(id, true), 2, ", ...") ?? "";
                }
                return m_Publics;
            }
        }

        public string DeweyCodes
        {
            get
            {
                if (m_DeweyCodes == null)
                {
                    // Unlike the other label lists, this passes the Dewey lookup as a method group
                    // with no limit or suffix arguments to IdsToString.
                    m_DeweyCodes = Content.Dewey.IdsToString(InstanceData.Instance.Indexation.GetDeweyPaysIndiceNgOcCode) ?? "";
                }
                return m_DeweyCodes;
            }
        }

        public List<short> IdsDeweyLH
        {
            get
            {
                if (m_IdsDeweyLH == null)
                {
                    // The result is computed from the same three id lists used for the Genres,
                    // Themes and Publics labels. Both DeweyLHCodes and IdsClilCalculé read it
                    // through this property, so the calculation runs once per row.
                    m_IdsDeweyLH = InstanceData.Instance.Indexation.CalculateDeweyLH(Content.IdTheme, Content.IdGenre, Content.IdPublic);
                }
                return m_IdsDeweyLH;
            }
        }

        public string DeweyLHCodes
        {
            get
            {
                if (m_DeweyLHCodes == null)
                {
                    m_DeweyLHCodes = IdsDeweyLH.IdsToString(id => InstanceData.Instance.Indexation.GetDeweyLHCode(id), 2, ", ...") ?? "";
                }
                return m_DeweyLHCodes;
            }
        }

        public string RaisonInaccessibilitéAsString
        {
            get
            {
                if (m_RaisonInaccessibilitéAsString == null)
                {
                    m_RaisonInaccessibilitéAsString = CreateRaisonInaccesibilitéAsString(Content.RaisonInaccessibilité);
                }
                return m_RaisonInaccessibilitéAsString;
            }
        }

        public bool InLotArticle
        {
            get { return Content.InLotArticle; }
        }

        public bool InPanierOuvert
        {
            get { return Content.InPanierOuvert; }
        }

        public bool LivreEnMain
        {
            get { return Content.LivreEnMain; }
        }

        public string PNB
        {
            get
            {
                if (!Content.PNB)
                    return "Non";
                else
                    return "Oui";
            }
        }

        public string ClilFel
        {
            get
            {
                if (m_ClilFel == null)
                {
                    m_ClilFel = InstanceData.Instance.Indexation.GetCLILCodeLibelle(Content.IdClilFel) ?? "";
                }
                return m_ClilFel;
            }
        }

        public List<int> IdsClilCalculé
        {
            get
            {
                if (m_IdsClilCalculé == null)
                {
                    // IdsDeweyLH is read through its property, so the first read of the CLIL
                    // result also triggers and caches the Dewey LH calculation before CLIL uses
                    // it.
                    m_IdsClilCalculé = InstanceData.Instance.Indexation.CalculateCLIL(Content.IdTheme, Content.IdGenre, IdsDeweyLH, Content.Dewey, Content.IdPublic);
                }
                return m_IdsClilCalculé;
            }
        }

        public string ClilCalculé
        {
            get
            {
                if (m_ClilCalculé == null)
                {
                    m_ClilCalculé = IdsClilCalculé.IdsToString(id => InstanceData.Instance.Indexation.GetCLILCodeLibelle(id), 2, ", ...") ?? "";
                }
                return m_ClilCalculé;
            }
        }

        public Welnolia.Refonte.DataContracts.Indexation.LienThema LienThema
        {
            get
            {
                // One Thema calculation serves both Thema and Qualificatif, which read IdsThema
                // and IdsQualificatif from the same cached result.
                if (m_LienThema == null)
                    m_LienThema = InstanceData.Instance.Indexation.CalculateThema(Content.IdTheme, Content.IdGenre, Content.Dewey, Content.IdPublic);

                return m_LienThema;
            }
        }

        public string Thema
        {
            get
            {
                if (m_Thema == null)
                {
                    m_Thema = LienThema.IdsThema.IdsToString(id => InstanceData.Instance.Indexation.GetThemaCodeLibelle(id), 2, ", ...") ?? "";
                }
                return m_Thema;
            }
        }

        public string Qualificatif
        {
            get
            {
                if (m_Qualificatif == null)
                {
                    m_Qualificatif = LienThema.IdsQualificatif.IdsToString(id => InstanceData.Instance.Indexation.GetQualificatifCodeLibelle(id), 2, ", ...") ?? "";
                }
                return m_Qualificatif;
            }
        }

        public string QuandCreation
        {
            get { return Welnolia.Refonte.Shared.DateUtils.ToDisplayDateList(Content.QuandCreation); }
        }

        public string QuandMiseAJour
        {
            get
            {
                // A record with no update date shows an empty string rather than a formatted
                // default date.
                if (Content.QuandMiseAJour.HasValue)
                    return Welnolia.Refonte.Shared.DateUtils.ToDisplayDateList(Content.QuandMiseAJour.Value);
                else
                    return "";
            }
        }

        public string NiveauCompletude
        {
            get { return InstanceData.Instance.Enregistrement.NiveauCompletudeData.GetLibelle(Content.IdNiveauCompletude); }
        }

        public string DateVisuel
        {
            get
            {
                // The date comes from the first image in list order. It is not necessarily the
                // most recent upload.
                if (Content.ImageCouvertureList.Count > 0)
                    return Welnolia.Refonte.Shared.DateUtils.ToDisplayDateList(Content.ImageCouvertureList.First().QuandEnvoi);
                else
                    return string.Empty;
            }
        }

        public string DateVisuelDétaché
        {
            get
            {
                if (Content.ImageCouvertureDetaché != null)
                    return Welnolia.Refonte.Shared.DateUtils.ToDisplayDateList(Content.ImageCouvertureDetaché.QuandEnvoi);
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds a short space-separated code string from a flags value. The flags are checked in
        /// the order given by RaisonInaccessibilitéComparer.Ordered, so the output order is fixed
        /// whatever order the bits were set in. A flag matches only when all its bits are present
        /// in the input. For example, a value of NonValidé alone appends "NV " and returns "NV".
        /// </summary>
        internal static string CreateRaisonInaccesibilitéAsString(RaisonInaccessibilité raisonInaccessibilité)
        {
            // A value with no reason set short-circuits to its own code before any flag scanning.
            if (raisonInaccessibilité == RaisonInaccessibilité.None)
                return "ACC";

            var strBuilder = new StringBuilder(32);

            foreach (var raisonInacce in RaisonInaccessibilitéComparer.Ordered)
            {
                if ((raisonInaccessibilité & raisonInacce) == raisonInacce)
                {
                    switch (raisonInacce)
                    {
                        case RaisonInaccessibilité.NonValidé:
                            strBuilder.Append("NV ");
                            break;
                        case RaisonInaccessibilité.ParutionAnnulée:
                            strBuilder.Append("PAN ");
                            break;
                        case RaisonInaccessibilité.Empêchée:
                            strBuilder.Append("NAC ");
                            break;
                        case RaisonInaccessibilité.EditeurHorsPérimètre:
                            strBuilder.Append("HP ");
                            break;
                        case RaisonInaccessibilité.DateEmbargoEnVigueur:
                            strBuilder.Append("EMB ");
                            break;
                        case RaisonInaccessibilité.ContenuCoffret:
                            strBuilder.Append("CC ");
                            break;
                        default:
                            // A flag with no short code falls through to the enum's own name,
                            // appended without a trailing space.
                            strBuilder.Append(raisonInacce);
                            break;
                    }
                }
            }

            // The result is empty when no flag in the ordered list matched the input. Otherwise
            // the final character is dropped to strip the separator left by the last appended
            // code.
            if (strBuilder.Length == 0)
                return "";
            else
                return strBuilder.ToString(0, strBuilder.Length - 1); // Remove trailing space
        }

        public FormatFichierViewModel FormatFichierVM
        {
            get { return m_FormatFichierVM; }
        }

        /// <summary>
        /// Static so it can be passed to the base constructor call, where instance members are not
        /// yet reachable. It builds the detail view model from the entity reference id only.
        /// </summary>
        static object GetRowDetails(EnregistrementListData data)
        {
            return new EnregistrementSummaryViewModel(data.EntiteReference.Id);
        }

        /// <summary>
        /// Has the same signature as the constructor, so it can be passed wherever a row factory
        /// delegate is expected.
        /// </summary>
        public static EnregistrementLineViewModel Create(int index, ICommand openLinkCommand, EnregistrementListData data)
        {
            return new EnregistrementLineViewModel(index, openLinkCommand, data);
        }
    }
}
