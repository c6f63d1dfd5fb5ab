/*
 * Loads the identity record of an organisation author through ICollectiviteDomainService and
 * exposes its Welnolia values as editable properties that write straight into that model, next to
 * read-only ObvoLio values. Display properties merge the two sides: some join both texts, and the
 * language lists fall back to ObvoLio only when the Welnolia list is null. Start and end dates and
 * nationalities are handled by child view models that are rebuilt on each reload; their
 * notifications are relayed, and date changes are copied back into the model. The planned notice
 * id is kept twice, as typed for display and normalised in the model, and validation checks the
 * normalised form. Saving sends the whole model back and reports a Signaletique change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    /// <summary>
    /// Edits the identity details of an organisation author; each editable value has a Welnolia
    /// field beside a read-only ObvoLio counterpart.
    /// </summary>
    public class AuteurSignaletiqueCollectiviteViewModel : FichePartEditViewModelBase
    {
        /// <summary>
        /// Key of the record; set once in the constructor and used by every reload.
        /// </summary>
        private int m_IdCollectivite;
        private CollectiviteSignaletique m_Model;
        private NationalitesEditViewModel m_NationalitesEditVM;
        private ObvoLioDateViewModel m_DateDebutVM;
        private ObvoLioDateViewModel m_DateFinVM;

        /// <summary>
        /// Text as the user typed it; m_Model.IdNoticeObvoLioPrevu holds the normalised version.
        /// </summary>
        private string m_IdNoticeObvoLioPrevu;

        public IList<IdLibelle<byte>> GenreCollectiviteList { get; private set; }

        public AuteurSignaletiqueCollectiviteViewModel(int idCollectivite)
        {
            // The genre choices come from InstanceData.Instance.Collectivite.GenreList and are set
            // before Reload.
            GenreCollectiviteList = InstanceData.Instance.Collectivite.GenreList;
            m_IdCollectivite = idCollectivite;
            Reload();
        }

        #region Reload, Save and Clear

        protected override bool ReloadImplementation()
        {
            using (ServiceHolder<ICollectiviteDomainService> collectiviteService = ServiceFactory.CreateService<ICollectiviteDomainService>())
            {
                m_Model = collectiviteService.Proxy.GetCollectiviteSignaletique(m_IdCollectivite);
            }

            // Handlers on the previous child view models are detached before they are replaced, so
            // they stop writing into the newly loaded model.
            if (DateDebutVM != null)
                DateDebutVM.PropertyChanged -= DateDebut_PropertyChanged;
            if (DateFinVM != null)
                DateFinVM.PropertyChanged -= DateFin_PropertyChanged;
            // Each date view model starts from the Welnolia value and the ObvoLio value of the new
            // model.
            DateDebutVM = new ObvoLioDateViewModel(m_Model.DateDebutWelnolia, m_Model.DateDebutObvoLio);
            DateFinVM = new ObvoLioDateViewModel(m_Model.DateFinWelnolia, m_Model.DateFinObvoLio);
            DateDebutVM.PropertyChanged += DateDebut_PropertyChanged;
            DateFinVM.PropertyChanged += DateFin_PropertyChanged;

            if (NationalitesEditVM != null)
                NationalitesEditVM.PropertyChanged -= NationalitesEdit_PropertyChanged;
            // The nationality editor starts from both nationality id sets; its changes are only
            // re-announced here, not copied into the model by this class.
            NationalitesEditVM = new NationalitesEditViewModel(m_Model.IdNationaliteWelnolia, m_Model.IdNationaliteObvoLio);
            NationalitesEditVM.PropertyChanged += NationalitesEdit_PropertyChanged;

            // Model-backed properties are re-announced because their getters read the newly loaded
            // model.
            OnPropertyChanged("NoteNationaliteWelnolia");
            OnPropertyChanged("IdGenreCollectiviteWelnolia");
            OnPropertyChanged("IsNationaliteVisible");
            OnPropertyChanged("CommentaireWelnolia");
            OnPropertyChanged("SourceWelnolia");
            OnPropertyChanged("AdresseWelnolia");
            OnPropertyChanged("IdLangueEcritureWelnolia");
            OnPropertyChanged("IdLangueTraductionWelnolia");

            // A null id is shown as an empty string; the model value itself is left as loaded.
            m_IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu ?? string.Empty;
            OnPropertyChanged("IdNoticeObvoLioPrevu");

            return true;
        }

        private void DateDebut_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change of the start-date editor copies its Date into DateDebutWelnolia,
            // so the model is current at save time.
            m_Model.DateDebutWelnolia = DateDebutVM.Date;
            OnPropertyChanged("DateDebutVM");
        }

        private void DateFin_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same copy-back rule for the end date.
            m_Model.DateFinWelnolia = DateFinVM.Date;
            OnPropertyChanged("DateFinVM");
        }

        private void NationalitesEdit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raising lets bindings on NationalitesEditVM refresh when the editor's contents
            // change.
            OnPropertyChanged("NationalitesEditVM");
        }

        protected override EventArgs SaveImplementation()
        {
            using (ServiceHolder<ICollectiviteDomainService> collectiviteService = ServiceFactory.CreateService<ICollectiviteDomainService>())
            {
                // The whole record is sent, including the date values copied back by the handlers.
                collectiviteService.Proxy.UpdateCollectiviteSignaletique(m_Model);
            }

            return new AuteurChangedExtraInfo { Change = AuteurChangedExtraInfo.ChangeType.Signaletique };
        }

        protected override void ClearImplementation()
        {
        }

        #endregion

        #region Signalétique

        #region NationalitesEditVM

        public NationalitesEditViewModel NationalitesEditVM
        {
            get { return m_NationalitesEditVM; }
            set
            {
                if (value != m_NationalitesEditVM)
                {
                    m_NationalitesEditVM = value;
                    OnPropertyChanged("NationalitesEditVM");
                }
            }
        }

        #endregion

        #region NoteNationaliteWelnolia

        public bool IsNationaliteVisible
        {
            // Example: Welnolia genre null with an ObvoLio genre other than IdInternationale gives
            // true; a Welnolia genre equal to IdInternationale gives false whatever ObvoLio holds.
            get
            {
                // Nationality is shown when the effective genre is not 3: the Welnolia genre wins
                // when set, otherwise the ObvoLio genre applies, and it is hidden when neither is set.
                return IdGenreCollectiviteWelnolia == null && IdGenreCollectiviteObvoLio != null && IdGenreCollectiviteObvoLio != Constants.Collectivite.Genre.IdInternationale || (IdGenreCollectiviteWelnolia != null && IdGenreCollectiviteWelnolia != Constants.Collectivite.Genre.IdInternationale);
            }
        }

        public string NoteNationaliteWelnolia
        {
            get
            {
                return m_Model.NoteNationaliteWelnolia;
            }
            set
            {
                if (value != m_Model.NoteNationaliteWelnolia)
                {
                    m_Model.NoteNationaliteWelnolia = value;
                    OnPropertyChanged("NoteNationaliteWelnolia");
                }
            }
        }

        public string NoteNationalite
        {
            // A read-only alias of the Welnolia note; no ObvoLio value is involved.
            get
            {
                return m_Model.NoteNationaliteWelnolia;
            }
        }

        #endregion


        #region GenreCollectivite

        public byte? IdGenreCollectiviteWelnolia
        {
            get
            {
                return m_Model.IdGenreCollectiviteWelnolia;
            }
            set
            {
                if (value != m_Model.IdGenreCollectiviteWelnolia)
                {
                    m_Model.IdGenreCollectiviteWelnolia = value;
                    OnPropertyChanged("IdGenreCollectiviteWelnolia");
                    // Visibility depends on this genre, so it and the nationality editor are
                    // re-announced.
                    OnPropertyChanged("IsNationaliteVisible");
                    OnPropertyChanged("NationalitesEditVM");
                }
            }
        }

        public byte? IdGenreCollectiviteObvoLio
        {
            get
            {
                return m_Model.IdGenreCollectiviteObvoLio;
            }
        }

        #endregion

        #region DateDebut

        public ObvoLioDateViewModel DateDebutVM
        {
            get
            {
                return m_DateDebutVM;
            }
            set
            {
                if (value != m_DateDebutVM)
                {
                    m_DateDebutVM = value;
                    OnPropertyChanged("DateDebutVM");
                }
            }
        }

        public ObvoLioDateViewModel DateFinVM
        {
            get
            {
                return m_DateFinVM;
            }
            set
            {
                if (value != m_DateFinVM)
                {
                    m_DateFinVM = value;
                    OnPropertyChanged("DateFinVM");
                }
            }
        }

        public string DateDebut
        {
            get
            {
                // Read from the child view model, which the constructor's Reload always creates.
                return DateDebutVM.Text;
            }
        }

        public string DateFin
        {
            get
            {
                return DateFinVM.Text;
            }
        }

        #endregion

        #region CommentaireWelnolia

        public string CommentaireWelnolia
        {
            get
            {
                return m_Model.CommentaireWelnolia;
            }
            set
            {
                if (value != m_Model.CommentaireWelnolia)
                {
                    m_Model.CommentaireWelnolia = value;
                    OnPropertyChanged("CommentaireWelnolia");
                }
            }
        }

		#endregion

        #region SourceWelnolia

		public string SourceWelnolia
		{
			get
			{
				return m_Model.SourceWelnolia;
			}
			set
			{
				if (value != m_Model.SourceWelnolia)
				{
					m_Model.SourceWelnolia = value;
					OnPropertyChanged("SourceWelnolia");
				}
			}
		}

		public string SourceObvoLio
		{
			get
			{
				return m_Model.SourceObvoLio;
			}
		}

		/// <summary>
		/// Joins the ObvoLio text and then the Welnolia text, each on its own line through
		/// AppendLineIf.
		/// </summary>
		public string SourceNote
		{
			get
			{
				var sb = new StringBuilder();
				sb.AppendLineIf(SourceObvoLio);
				sb.AppendLineIf(SourceWelnolia);
				return sb.ToString();
			}
		}

		#endregion

        #region AdresseWelnolia

        public string AdresseWelnolia
		{
			get
			{
				return m_Model.AdresseWelnolia;
			}
			set
			{
				if (value != m_Model.AdresseWelnolia)
				{
					m_Model.AdresseWelnolia = value;
					OnPropertyChanged("AdresseWelnolia");
				}
			}
		}

		public string AdresseObvoLio
		{
			get
			{
				return m_Model.AdresseObvoLio;
			}
		}

		/// <summary>
		/// Built like SourceNote: the ObvoLio address first, then the Welnolia one.
		/// </summary>
		public string Adresse
		{
			get
			{
				var sb = new StringBuilder();
				sb.AppendLineIf(AdresseObvoLio);
				sb.AppendLineIf(AdresseWelnolia);
				return sb.ToString();
			}
		}

		#endregion

		#region IdLangueEcritureWelnolia

		public List<short> IdLangueEcritureWelnolia
		{
			get
			{
                return m_Model.IdLangueEcritureWelnolia;
			}
			set
			{
                // The comparison is by reference, so changing the items of the current list does
                // not raise a notification.
                if (value != m_Model.IdLangueEcritureWelnolia)
				{
					m_Model.IdLangueEcritureWelnolia = value;
					OnPropertyChanged("IdLangueEcritureWelnolia");
				}
			}
		}

		public List<short> IdLangueEcritureObvoLio
		{
			get
			{
				return m_Model.IdLangueEcritureObvoLio;
			}
		}

		public string LanguesEcriture
		{
			get
			{
				// A Welnolia list, even an empty one, overrides the ObvoLio list; only a null Welnolia
				// list falls back to ObvoLio.
				var idLanguesEcriture = IdLangueEcritureWelnolia ?? IdLangueEcritureObvoLio;
				return idLanguesEcriture == null
					? string.Empty
					: InstanceData.Instance.Global.IdLanguesToString(idLanguesEcriture);
			}
		}

		#endregion

		#region IdLangueTraductionWelnolia

		public List<short> IdLangueTraductionWelnolia
		{
			get
			{
				return m_Model.IdLangueTraductionWelnolia;
			}
			set
			{
				if (value != m_Model.IdLangueTraductionWelnolia)
				{
					m_Model.IdLangueTraductionWelnolia = value;
					OnPropertyChanged("IdLangueTraductionWelnolia");
				}
			}
		}

		public List<short> IdLangueTraductionObvoLio
		{
			get
			{
				return m_Model.IdLangueTraductionObvoLio;
			}
		}

		public string LanguesTraduction
		{
			get
			{
				// Same rule as LanguesEcriture: only a null Welnolia list falls back to the
				// ObvoLio list.
				var idLanguesTraduction = IdLangueTraductionWelnolia ?? IdLangueTraductionObvoLio;
				return idLanguesTraduction == null
					? string.Empty
					: InstanceData.Instance.Global.IdLanguesToString(idLanguesTraduction);
			}
		}

		#endregion

		#region IdNoticeObvoLioPrevu

		public string IdNoticeObvoLioPrevu
		{
			get
			{
				return m_IdNoticeObvoLioPrevu;
			}
			set
			{
				if (value != m_IdNoticeObvoLioPrevu)
				{
					m_IdNoticeObvoLioPrevu = value;
					// The model gets a normalised copy while the field keeps the typed text, so
					// the box shows what was entered.
					m_Model.IdNoticeObvoLioPrevu = m_IdNoticeObvoLioPrevu;
					// Remove the prefix FRBNF and the control key at the end of the string, if found
					if (m_Model.IdNoticeObvoLioPrevu.StartsWith("FRBNF"))
						m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(5);
					// Example: the prefix followed by nine characters loses the prefix and then
					// its last character, leaving eight, which passes the indexer check; an
					// unprefixed ten-character string stays ten and fails.
					if (m_Model.IdNoticeObvoLioPrevu.Length == 9)
						m_Model.IdNoticeObvoLioPrevu = m_Model.IdNoticeObvoLioPrevu.Substring(0, 8);
					// Input that ends up empty or blank is stored as null; for example, the bare
					// prefix becomes an empty string and then null, which validation accepts.
					if (string.IsNullOrWhiteSpace(m_Model.IdNoticeObvoLioPrevu))
						m_Model.IdNoticeObvoLioPrevu = null;

					OnPropertyChanged("IdNoticeObvoLioPrevu");
				}
			}
		}

		#endregion

		#region ARK

		public string ARK
		{
			get
			{
				return m_Model.ARK;
			}
		}

		#endregion

		#region ISNI

		public string ISNI
		{
			get
			{
				return m_Model.ISNI;
			}
		}

		#endregion

		#region Validation

		public override string Error
		{
			// Only the IdNoticeObvoLioPrevu column is passed, so it is the only source of an
			// object-level error.
			get { return this.ConcatenatedColumnErrors("IdNoticeObvoLioPrevu"); }
		}

		public override string this[string columnName]
		{
			get
			{
				// Null or empty is accepted, and any other length than eight after normalisation
				// is rejected; every other column always validates.
				if (columnName == "IdNoticeObvoLioPrevu" && !String.IsNullOrEmpty(m_Model.IdNoticeObvoLioPrevu) && m_Model.IdNoticeObvoLioPrevu.Length != 8)
					return "Id Notice ObvoLio non correct";

				return null;
			}
		}

		#endregion

		#endregion
    }
}
