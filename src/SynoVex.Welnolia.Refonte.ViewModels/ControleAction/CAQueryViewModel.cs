/*
 * Builds the search criteria screen for control actions. Filter properties are bound directly onto
 * the query object passed in, and the search summary text is rebuilt from them. Priority, type and
 * pole filters are checked-id lists over fixed reference data. The sender and responsible user
 * lists come from a service call and are merged with ids already selected in the model. The
 * constructor loads those users synchronously, while both reset paths null the two user selections
 * and reload them through the background process, which must be idle when a reset starts; until
 * the reload finishes the criteria report no value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.ControleAction;
using SynoVex.Welnolia.Refonte.ViewModels.Systeme;

namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction
{
	public class CAQueryViewModel : CommonQueryViewModel<ControleActionQuery>
	{
		#region Constructeur

		public CAQueryViewModel( ControleActionQuery query ) :
			base( query, false )
		{
			// These three lists are built here so they are never null. The synchronous refresh
			// below builds them again from the model's collections when the user call succeeds.
			this.m_Priorite = new CheckedIdCollectionViewModelByte( this.m_Query.Priorite, m_Priorites, false );
			// Type choices are offered sorted by their label.
			this.m_IdType = new CheckedIdCollectionViewModelShort( this.m_Query.IdType, InstanceData.Instance.ControleAction.TypeControleAction.List.ToList().OrderBy( idCodeLibelle => idCodeLibelle.Libelle ).ToList(), false );
            this.m_IdPoleSaisie = new CheckedIdCollectionViewModelShort(this.m_Query.IdPoleSaisie, InstanceData.Instance.Lot.PoleSaisieList, false);

            this.m_BackgroundProcess = new BackgroundProcessViewModel();

            this.RefreshUserListsSync();

		}

        #endregion

        #region Methods

        /// <summary>
        /// Starts a reload only when the background process is idle; a call made while a reload is
        /// running does nothing. GetUtilisateurs supplies the user ids and SetCheckedIdCollection
        /// receives them.
        /// </summary>
        public void RefreshUserListsAsync()
        {
            if (m_BackgroundProcess.IsIdle)
            {
                m_BackgroundProcess.Run<Tuple<ICollection<int>, ICollection<int>>>(GetUtilisateurs, SetCheckedIdCollection);
            }
        }

        /// <summary>
        /// Nulls both user selections first. If the service call or the rebuild throws, the
        /// exception is swallowed and both selections stay null, which makes HasValueInternal
        /// false.
        /// </summary>
        public void RefreshUserListsSync()
        {
            try
            {
                this.EmetteurSelectionViewModel = null;
                this.ResponsableSelectionViewModel = null;
                Tuple<ICollection<int>, ICollection<int>> t = GetUtilisateurs();
                SetCheckedIdCollection(t);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks the control action service for the ids that can appear as senders and as
        /// responsible users, returned as one pair in that order. The service is disposed when the
        /// using block ends.
        /// </summary>
        private Tuple<ICollection<int>, ICollection<int>> GetUtilisateurs()
        {
            using (var service = ServiceFactory.CreateService<IControleActionService>())
            {
                ICollection<int> emetteurs;
                ICollection<int> responsables;
                service.Proxy.GetUtilisateurs(out emetteurs, out responsables);
                return Tuple.Create(emetteurs, responsables);
            }
        }

        /// <summary>
        /// Unions the ids from the service with those already selected in the model, so a selected
        /// user missing from the service result still appears in the list. For example, service
        /// senders {3, 5} and selected senders {7} give the choices {3, 5, 7}. All five filter view
        /// models are rebuilt, and each new instance raises its change notification. Only the
        /// responsible list gets the "Sans affectation" label; the sender list passes null.
        /// </summary>
        private void SetCheckedIdCollection(Tuple<ICollection<int>, ICollection<int>> t)
        {
            var emetteurs = new HashSet<int>(t.Item1);
            var responsables = new HashSet<int>(t.Item2);
            emetteurs.UnionWith(Model.IdEmetteur);
            responsables.UnionWith(Model.IdUtilisateurResponsable);

            this.EmetteurSelectionViewModel = new UtilisateurSelectionViewModel(Model.IdEmetteur, emetteurs, null);
            this.IdType = new CheckedIdCollectionViewModelShort(Model.IdType, InstanceData.Instance.ControleAction.TypeControleAction.List.ToList().OrderBy(idCodeLibelle => idCodeLibelle.Libelle).ToList(), false);
            this.Priorite = new CheckedIdCollectionViewModelByte(Model.Priorite, m_Priorites, false);
            this.IdPoleSaisie = new CheckedIdCollectionViewModelShort(Model.IdPoleSaisie, InstanceData.Instance.Lot.PoleSaisieList, false);
            this.ResponsableSelectionViewModel = new UtilisateurSelectionViewModel(Model.IdUtilisateurResponsable, responsables, "Sans affectation");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null assignments are ignored, so the resets empty this filter with Clear rather than
        /// replacing it.
        /// </summary>
        public CheckedIdCollectionViewModelByte Priorite
        {
            get { return this.m_Priorite; }
            set
            {
                if( value != null && value != this.m_Priorite )
                {
                    this.m_Priorite = value;
                    OnPropertyChanged( "Priorite" );
                }
            }
        }

        public CheckedIdCollectionViewModelShort IdType
        {
            get { return this.m_IdType; }
            set
            {
                if( value != null && value != this.m_IdType )
                {
                    this.m_IdType = value;
                    OnPropertyChanged( "IdType" );
                }
            }
        }

        public CheckedIdCollectionViewModelShort IdPoleSaisie
        {
            get { return this.m_IdPoleSaisie; }
            set
            {
                if (value != null && value != this.m_IdPoleSaisie)
                {
                    this.m_IdPoleSaisie = value;
                    OnPropertyChanged("IdPoleSaisie");
                }
            }
        }

        /// <summary>
        /// Unlike the checked-id filters, this setter accepts null. The reset paths and the refresh
        /// use null to mark the user list as not loaded yet.
        /// </summary>
        public UtilisateurSelectionViewModel EmetteurSelectionViewModel
        {
            get { return this.m_EmetteurSelectionViewModel; }
            set
            {
                if( value != this.m_EmetteurSelectionViewModel )
                {
                    this.m_EmetteurSelectionViewModel = value;
                    OnPropertyChanged( "EmetteurSelectionViewModel" );
                }
            }
        }

        public UtilisateurSelectionViewModel ResponsableSelectionViewModel
        {
            get { return this.m_ResponsableSelectionViewModel; }
            set
            {
                if( value != this.m_ResponsableSelectionViewModel )
                {
                    this.m_ResponsableSelectionViewModel = value;
                    OnPropertyChanged( "ResponsableSelectionViewModel" );
                }
            }
        }

        /// <summary>
        /// Null leaves the blocking criterion out of the summary; true and false add "Bloquant" or
        /// "Non bloquant".
        /// </summary>
        public Boolean? Bloquant
        {
            get { return this.m_Query.Bloquant; }
            set
            {
                if( value != this.m_Query.Bloquant )
                {
                    this.m_Query.Bloquant = value;
                    OnPropertyChanged( "Bloquant" );
                }
            }
        }

        /// <summary>
        /// Reads and writes the query's creation date range directly, so the query changes as soon
        /// as the value is set.
        /// </summary>
        public DateTime? MinDateCreation
        {
            get { return this.m_Query.DateCreation.Min; }
            set
            {
                if( value != this.m_Query.DateCreation.Min )
                {
                    this.m_Query.DateCreation.Min = value;
                    OnPropertyChanged( "MinDateCreation" );
                }
            }
        }

        public DateTime? MaxDateCreation
        {
            get { return this.m_Query.DateCreation.Max; }
            set
            {
                if( value != this.m_Query.DateCreation.Max )
                {
                    this.m_Query.DateCreation.Max = value;
                    OnPropertyChanged( "MaxDateCreation" );
                }
            }
        }
        #endregion

        #region CommonQueryViewModelBase methods

        /// <summary>
        /// Remembers the builder length before appending, so the fallback text is added only when
        /// no criterion wrote anything. With Bloquant false and nothing else set, the text gains
        /// "Non bloquant" and the fallback is skipped. The user criteria are skipped while their
        /// view models are null, as during a reload.
        /// </summary>
        protected override void GetSearchExpressionText( StringBuilder sb )
        {
            int length = sb.Length;

            if( this.Bloquant.HasValue ) { SearchExpressionUtils.AddValue( sb, this.Bloquant.Value ? "Bloquant" : "Non bloquant" ); }

            SearchExpressionUtils.AddNameQuotedValueIf<byte>( sb, "Priorité", this.Priorite );
            SearchExpressionUtils.AddNameQuotedValueIf<short>( sb, "Type", this.IdType );
            SearchExpressionUtils.AddNameQuotedValueIf<short>(sb, "IdPoleSaisie", this.IdPoleSaisie);
            if( this.EmetteurSelectionViewModel != null && this.EmetteurSelectionViewModel.AreAnyChecked ) { SearchExpressionUtils.AddNameValueIf( sb, "Emetteur: ", this.EmetteurSelectionViewModel.Content ); }
            if( this.ResponsableSelectionViewModel != null && this.ResponsableSelectionViewModel.AreAnyChecked ) { SearchExpressionUtils.AddNameValueIf( sb, "Responsable: ", this.ResponsableSelectionViewModel.Content ); }

            SearchExpressionUtils.AddNameDateRangeIf( sb, "Date création", this.MinDateCreation, this.MaxDateCreation );

            if(length == sb.Length)
            {
                sb.Append( "Toutes les C/A" );
            }
        }

        /// <summary>
        /// True only once both user selections have been loaded. It is false during a background
        /// reload or after a failed synchronous refresh.
        /// </summary>
        protected override bool HasValueInternal
        {
            get { return this.EmetteurSelectionViewModel != null && this.ResponsableSelectionViewModel != null; }
        }

        /// <summary>
        /// Throws if a reload is still running; otherwise the refresh started below would do
        /// nothing and the nulled user selections would stay null. The selected user ids are
        /// cleared on the model before the reload, so the union in SetCheckedIdCollection brings
        /// back no old choices.
        /// </summary>
        protected override void ReinitInternal()
        {
            if (!m_BackgroundProcess.IsIdle)
            {
                throw new InvalidOperationException("Background thread is not idle during ReinitInternal()");
            }

            this.Bloquant = null;
            this.Priorite.Clear();
            this.IdType.Clear();
            Model.IdEmetteur.Clear();
            Model.IdUtilisateurResponsable.Clear();
            this.EmetteurSelectionViewModel = null;
            this.ResponsableSelectionViewModel = null;

            this.RefreshUserListsAsync();

            this.MinDateCreation = null;
            this.MaxDateCreation = null;

            // The setter ignores null, so the pole filter is emptied with Clear.
            this.IdPoleSaisie.Clear();
        }

        /// <summary>
        /// Copies each criterion from the given query into this one. Id sets are copied through
        /// AssignTo into the existing collections. The user ids are copied into the model before
        /// the reload, so the union in SetCheckedIdCollection includes them. The same idle
        /// requirement applies as in the other reset.
        /// </summary>
        protected override void ReinitInternal( ControleActionQuery query )
        {
            if (!m_BackgroundProcess.IsIdle)
            {
                throw new InvalidOperationException("Background thread is not idle during ReinitInternal(ControleActionQuery)");
            }

            this.Bloquant = query.Bloquant;
            query.Priorite.AssignTo( this.Priorite.IdCollection );
            query.IdType.AssignTo( this.IdType.IdCollection );
            query.IdPoleSaisie.AssignTo(this.IdPoleSaisie.IdCollection);
            query.IdEmetteur.AssignTo(Model.IdEmetteur);
            query.IdUtilisateurResponsable.AssignTo(Model.IdUtilisateurResponsable);
            this.EmetteurSelectionViewModel = null;
            this.ResponsableSelectionViewModel = null;
            this.RefreshUserListsAsync();

            this.MinDateCreation = query.DateCreation.Min;
            this.MaxDateCreation = query.DateCreation.Max;
        }

        #endregion

        #region Variables

        /// <summary>
        /// Shared priority choices, built once by the static constructor.
        /// </summary>
        static private readonly IList<IdLibelle<byte>> m_Priorites;
        private const byte c_MinPriority = 0, c_MaxPriority = 4;
		private readonly BackgroundProcessViewModel m_BackgroundProcess;
		private CheckedIdCollectionViewModelByte m_Priorite;
		private CheckedIdCollectionViewModelShort m_IdType;
        private CheckedIdCollectionViewModelShort m_IdPoleSaisie;
		private UtilisateurSelectionViewModel m_EmetteurSelectionViewModel;
		private UtilisateurSelectionViewModel m_ResponsableSelectionViewModel;

        #endregion

        #region Constructeurs
        /// <summary>
        /// Fills the shared priority list with one entry per value from c_MinPriority to
        /// c_MaxPriority, each labelled with its own number, giving five entries "0" to "4".
        /// </summary>
        static CAQueryViewModel()
		{
			m_Priorites = new List<IdLibelle<byte>>();
			for( byte i = c_MinPriority; i <= c_MaxPriority; ++i )
			{
				m_Priorites.Add( new IdLibelle<byte>( i, i.ToString() ) );
			}
		}
        #endregion
    }
}
