/*
 * Holds the movement search form, and each input writes straight into the shared MouvementQuery
 * (m_Query). Text inputs for the movement and the file are kept as typed, and their parsed values
 * go into the query's id fields. The state and entity-type checklists wrap the query's own id
 * collections. The Enter command raises the RequestSearch callback. The base class relies on the
 * overrides for a readable summary of the criteria, a check for whether any criterion is set, and
 * resetting the form to empty or to a given query.
 */
using System;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
    public class MouvementQueryViewModel : CommonQueryViewModel<MouvementQuery>
    {
        #region Public commands & properties

        public ICommand EnterCommand { get; private set; }

        /// <summary>
        /// This callback is set from outside. Enter does nothing when it is null.
        /// </summary>
        public Action RequestSearch { get; set; }

        #endregion

        #region Constructors

        public MouvementQueryViewModel(MouvementQuery query)
            : base(query, false)
        {
            EnterCommand = new DelegateCommand(Enter);
            // Each checklist pairs the query's id collection with the full label list from
            // InstanceData. MaxContentLibelles is raised to int.MaxValue so no limit applies to
            // the labels.
            EtatMouvementCollection = new CheckedIdCollectionViewModel<byte>(m_Query.EtatMouvementCollection,
                                                                       InstanceData.Instance.ObvoLio.EtatMouvementList, false)
            { MaxContentLibelles = int.MaxValue };
            TypeEntiteCollection = new CheckedIdCollectionViewModel<byte>(m_Query.TypeEntiteCollection,
                                                                    InstanceData.Instance.ObvoLio.TypeEntiteList, false)
            { MaxContentLibelles = int.MaxValue };
        }

        #endregion

        #region Input properties

        private bool m_IsFichierTextBoxFocused;

        #region IsFichierTextBoxFocused

        /// <summary>
        /// This only holds focus state for binding and has no effect on the query.
        /// </summary>
        public bool IsFichierTextBoxFocused
        {
            get
            {
                return m_IsFichierTextBoxFocused;
            }
            set
            {
                if (m_IsFichierTextBoxFocused != value)
                {
                    m_IsFichierTextBoxFocused = value;
                    OnPropertyChanged("IsFichierTextBoxFocused");
                }
            }
        }

        #endregion

        #region Mouvement

        private string m_Mouvement;

        public string Mouvement
        {
            get
            {
                return m_Mouvement;
            }
            set
            {
                // Like the other setters, this does nothing when the value is unchanged, so
                // PropertyChanged fires only on a real change.
                if (value != m_Mouvement)
                {
                    m_Mouvement = value;
                    int mouvementId;
                    // Text that does not parse as an int clears the criterion without raising an
                    // error. For example, "12a" sets IdMouvement to null but stays visible in the
                    // box.
                    if (int.TryParse(m_Mouvement, out mouvementId))
                        m_Query.IdMouvement = mouvementId;
                    else
                        m_Query.IdMouvement = null;
                    OnPropertyChanged("Mouvement");
                }
            }
        }

        #endregion

        #region Fichier

        private string m_Fichier;

        public string Fichier
        {
            get
            {
                return m_Fichier;
            }
            set
            {
                if (value != m_Fichier)
                {
                    m_Fichier = value;
                    // The typed text is kept as entered, and the parsed result becomes the
                    // IdFichier criterion.
                    m_Query.IdFichier = FichierONIX.ParseNoCalipse(m_Fichier, true);
                    OnPropertyChanged("Fichier");
                }
            }
        }

        #endregion

        #region IdNotice

        /// <summary>
        /// Has no backing field of its own: it reads and writes m_Query.IdNotice directly.
        /// </summary>
        public string IdNotice
        {
            get
            {
                return m_Query.IdNotice;
            }
            set
            {
                if (value != m_Query.IdNotice)
                {
                    m_Query.IdNotice = value;
                    OnPropertyChanged("IdNotice");
                }
            }
        }

        #endregion

        #region EtatMouvementCollection

        public CheckedIdCollectionViewModel<byte> EtatMouvementCollection { get; private set; }

        #endregion

        #region QuandSaisie

        /// <summary>
        /// The lower and upper import dates are stored separately in the query's QuandImport range,
        /// and either one may be null.
        /// </summary>
        public DateTime? MinQuandImport
        {
            get { return m_Query.QuandImport.Min; }
            set
            {
                if (value != m_Query.QuandImport.Min)
                {
                    m_Query.QuandImport.Min = value;
                    OnPropertyChanged("MinQuandImport");
                }
            }
        }

        public DateTime? MaxQuandImport
        {
            get { return m_Query.QuandImport.Max; }
            set
            {
                if (value != m_Query.QuandImport.Max)
                {
                    m_Query.QuandImport.Max = value;
                    OnPropertyChanged("MaxQuandImport");
                }
            }
        }

        #endregion

        #region 039
        /// <summary>
        /// Null means no filter, true keeps flagged movements and false keeps unflagged ones.
        /// </summary>
        public bool? N039 
        {
            get { return m_Query.N039; }
            set
            {
                if (value != m_Query.N039)
                {
                    m_Query.N039 = value;
                    OnPropertyChanged("N039");
                }
            }
        }
        #endregion

        #region Type entité

        public CheckedIdCollectionViewModel<byte> TypeEntiteCollection { get; private set; }

        #endregion

        #endregion

        #region Methods

        private void Enter()
        {
            if (RequestSearch != null)
                RequestSearch();
        }

        /// <summary>
        /// Builds the summary text from the current inputs. The movement and file appear as typed,
        /// not as parsed.
        /// </summary>
        protected override void GetSearchExpressionText(StringBuilder sb)
        {
            SearchExpressionUtils.AddNameValueIf(sb, "Mouvement ", Mouvement);
            SearchExpressionUtils.AddNameValueIf(sb, "Fichier", Fichier);
            SearchExpressionUtils.AddNameValueIf(sb, "Id Notice", IdNotice);
            SearchExpressionUtils.AddNameQuotedValueIf(sb, "Etat", EtatMouvementCollection);
            SearchExpressionUtils.AddNameQuotedValueIf(sb, "Type entité", TypeEntiteCollection);
            SearchExpressionUtils.AddNameDateRangeIf(sb, "Date entrée/saisie", MinQuandImport, MaxQuandImport);
            // The flag is written only when it is set, as "039" or "Non 039", matching the
            // ventilation labels.
            if (N039.HasValue)
                SearchExpressionUtils.AddValue(sb, N039.Value ? "039":"Non 039");
        }

        protected override bool HasValueInternal
        {
            get
            {
                // Checks the parsed ids instead of the text, so an unparsable movement number such
                // as "abc" does not count as a criterion.
                return m_Query.IdMouvement.HasValue ||
                       m_Query.IdFichier.HasValue ||
                       TypeEntiteCollection.HasValue ||
                       EtatMouvementCollection.HasValue ||
                       MinQuandImport.HasValue ||
                       MaxQuandImport.HasValue ||
                       !string.IsNullOrEmpty(IdNotice) ||
                       N039.HasValue;
            }
        }

        protected override void ReinitInternal()
        {
            // Clearing the text also clears IdMouvement, because an empty string does not parse.
            Mouvement = String.Empty;
            Fichier = String.Empty;

            TypeEntiteCollection.Clear();
            EtatMouvementCollection.Clear();

            { // hack de refresh des dates
                // The setters raise PropertyChanged only on change, so dates that are already null
                // would send no notification. Setting them to now first and then to null makes
                // sure both changes reach the bound date controls.
                MinQuandImport = DateTime.Now;
                MaxQuandImport = DateTime.Now;
            }
            MinQuandImport = null;
            MaxQuandImport = null;

            IdNotice = String.Empty;
            N039 = null;
        }

        /// <summary>
        /// Copies a query into the form through the public setters, so the same parsing and change
        /// notifications apply as when the user types.
        /// </summary>
        protected override void ReinitInternal(MouvementQuery query)
        {
            // A null IdMouvement becomes an empty box, and any other value becomes its decimal
            // text, which parses back to the same id.
            Mouvement = query.IdMouvement != null ? query.IdMouvement.ToString() : String.Empty;
            Fichier = FichierONIX.NoCalipseIf(query.IdFichier);
            // Copies the query's selected ids into the checklists' IdCollection.
            query.TypeEntiteCollection.AssignTo(TypeEntiteCollection.IdCollection);
            query.EtatMouvementCollection.AssignTo(EtatMouvementCollection.IdCollection);

            MinQuandImport = query.QuandImport.Min;
            MaxQuandImport = query.QuandImport.Max;

            IdNotice = query.IdNotice;
            N039 = query.N039;
        }

        #endregion
    }
}
