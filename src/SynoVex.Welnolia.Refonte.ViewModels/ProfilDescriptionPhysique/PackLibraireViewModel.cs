/*
 * Edits the physical-description profile of a bookseller pack: a total copy count, a promotion
 * duration, an ordered list of lots and a nested packaging editor, all backed by a
 * PDD_PackLibraire model. Lots are wrapped in LotViewModel items held in an observable collection.
 * Adding, editing, deleting and reordering go through commands that each lot also exposes for its
 * list row. Any change to the collection recomputes the total copy count from the lots. Scalar
 * properties write straight into the model, while lot values and lot order reach the model only in
 * EndEdit, after a BeginEdit snapshot that CancelEdit restores.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
	{
	public class PackLibraireViewModel
			: ProfilDescriptionPhysiqueViewModel<PDD_PackLibraire>
			, IDataErrorInfo, IEditableObject
		{
		private readonly PackagingViewModel m_Packaging;
		private int m_BackupNbExemplaires;
		private string m_BackupDureePromotion;
		/// <summary>
		/// Shallow copy of the lot list taken by BeginEdit; it keeps the same LotViewModel
		/// references, so CancelEdit restores membership and order but not each lot's own values.
		/// </summary>
		private IList<LotViewModel> m_BackupLots;
		private ICommand m_EditLotCommand;
		private ICommand m_DeleteLotCommand;
		private ICommand m_AddLotCommand;
		private readonly ObservableCollection<LotViewModel> m_Lots;
		private ICommand m_MoveUpLotCommand;
		private ICommand m_MoveDownLotCommand;

		/// <summary>
		/// Runs on every add, remove, swap or clear of m_Lots, so the total equals the sum of the
		/// lots at the last collection change; e.g. lots of 3 and 4 give NbExemplaires 7. Changing
		/// a lot's own count does not by itself raise this event.
		/// </summary>
		private void Lots_CollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
			{
			SignalChanged( "Lots" );

			// Recopier le total des exemplaires

			int nb = 0;

			foreach( LotViewModel lotVM in m_Lots )
				{
				nb += lotVM.NbExemplaires;
				}

			NbExemplaires = nb;
			}

		private void AddLot()
			{
			// A null model makes LotViewModel create a fresh PDD_PackLibraire.Lot; the item joins
			// the list only if the dialog returns true, so a cancelled dialog leaves the list
			// untouched.
			LotViewModel item = new LotViewModel( this, null );

			if( item.ExecuteDialog( "LotTitreCouverture", "DialogWindow", "Nouveau titre de couverture" ) == true )
				{
				// NB:	Prendre l'index 'nouveau maximum' de la liste pour la mise à jour de la
				//		moveability de chacun des items, vu qu'on ne peut plus utiliser Count - 1
				int iNewMaxIndex = m_Lots.Count;

				// Finalement ajouter réellement à la liste
				m_Lots.Add( item );

				// Update moveability
				if( iNewMaxIndex > 0 )
					{
					// The former last item can now move down, so its CanMoveDown must refresh;
					// e.g. with 2 lots iNewMaxIndex is 2 and the item at index 1 is notified.
					m_Lots[ iNewMaxIndex - 1 ].OnMoveabilityChanged();
					}
				}
			}

		private void EditLot( LotViewModel item )
			{
			// IsChanged is set only on a confirmed dialog; the edited values stay in the
			// LotViewModel until EndEdit commits them to its model.
			if( item.ExecuteDialog( "LotTitreCouverture", "DialogWindow", "Edition du titre de couverture" ) == true )
				{
				IsChanged = true;
				}
			}

		private void DeleteLot( LotViewModel item )
			{
			// The index is captured before removal so the neighbours whose moveability changes can
			// still be located.
			int iIndex = m_Lots.IndexOf( item );
			m_Lots.Remove( item );

			// Update moveability

			if( m_Lots.Count > 0 )
				{
				// Removing the first item leaves a new first one that can no longer move up;
				// removing the last (iIndex then equals the new Count) leaves a new last one that
				// can no longer move down. Removing from the middle leaves both neighbours' move
				// rights unchanged.
				if( iIndex == 0 )
					{
					m_Lots[ iIndex ].OnMoveabilityChanged();
					}

				if( iIndex == m_Lots.Count )
					{
					m_Lots[ iIndex - 1 ].OnMoveabilityChanged();
					}
				}
			}

		/// <summary>
		/// Commands are created lazily and cached, so every LotViewModel hands its list row the
		/// same instance through EditCommand, DeleteCommand, MoveUpCommand and MoveDownCommand.
		/// </summary>
		public ICommand EditLotCommand
			{
			get
				{
				if( m_EditLotCommand == null )
					{
					m_EditLotCommand = new DelegateCommand<LotViewModel>( EditLot );
					}

				return m_EditLotCommand;
				}
			}

		public ICommand DeleteLotCommand
			{
			get
				{
				if( m_DeleteLotCommand == null )
					{
					m_DeleteLotCommand = new DelegateCommand<LotViewModel>( DeleteLot );
					}

				return m_DeleteLotCommand;
				}
			}

		public ICommand AddLotCommand
			{
			get
				{
				if( m_AddLotCommand == null )
					{
					m_AddLotCommand = new DelegateCommand( AddLot );
					}

				return m_AddLotCommand;
				}
			}

		#region Moveup/Movedown

		/// <summary>
		/// The null check covers a command parameter that is not bound yet; an item absent from the
		/// list gives index -1 and so also false.
		/// </summary>
		private bool CanMoveUp( LotViewModel item )
			{
			if( item == null )
				return false;

			return m_Lots.IndexOf( item ) > 0;
			}

		/// <summary>
		/// Both swapped positions get new neighbours, so both items refresh CanMoveUp and
		/// CanMoveDown; e.g. swapping the first two of three lots moves the old first item off the
		/// top.
		/// </summary>
		private void SwapLots( int index1, int index2 )
			{
			m_Lots.Swap( index1, index2 );

			// Alert impact on movability
			m_Lots[ index1 ].OnMoveabilityChanged();
			m_Lots[ index2 ].OnMoveabilityChanged();
			}

		/// <summary>
		/// Expects an item above index 0, as CanMoveUp guarantees when the command checks it before
		/// executing.
		/// </summary>
		private void MoveUp( LotViewModel item )
			{
			int position1 = m_Lots.IndexOf( item );
			int position2 = position1 - 1;
			SwapLots( position1, position2 );
			}

		/// <summary>
		/// True for indexes 0 to Count - 2; e.g. with 3 lots, indexes 0 and 1 can move down and
		/// index 2 cannot.
		/// </summary>
		private bool CanMoveDown( LotViewModel item )
			{
			if( item == null )
				return false;

			int index = m_Lots.IndexOf( item );
			return index >= 0 && index < m_Lots.Count - 1;
			}

		private void MoveDown( LotViewModel item )
			{
			int position1 = m_Lots.IndexOf( item );
			int position2 = position1 + 1;
			SwapLots( position1, position2 );
			}

		public ICommand MoveUpLotCommand
			{
			get
				{
				if( m_MoveUpLotCommand == null )
					{
					m_MoveUpLotCommand = new DelegateCommand<LotViewModel>( MoveUp, CanMoveUp );
					}

				return m_MoveUpLotCommand;
				}
			}

		/// <summary>
		/// Private, yet reachable from the nested LotViewModel through its MoveDownCommand.
		/// </summary>
		private ICommand MoveDownLotCommand
			{
			get
				{
				if( m_MoveDownLotCommand == null )
					{
					m_MoveDownLotCommand = new DelegateCommand<LotViewModel>( MoveDown, CanMoveDown );
					}

				return m_MoveDownLotCommand;
				}
			}
		#endregion

		#region Constructors

		public PackLibraireViewModel( PDD_PackLibraire model, short idCategorie, bool forModel )
			: base( model, idCategorie, forModel )
			{
			// SousLot is made non-null here so the loop below and EndEdit can use it directly.
			if( Model.SousLot == null )
				{
				Model.SousLot = new List<PDD_PackLibraire.Lot>();
				}

			m_Lots = new ObservableCollection<LotViewModel>();

			foreach( PDD_PackLibraire.Lot lotModel in Model.SousLot )
				{
				m_Lots.Add( new LotViewModel( this, lotModel ) );
				}

			// Subscribing after the initial fill keeps the loaded lots from recomputing
			// NbExemplaires or signalling a change during construction.
			m_Lots.CollectionChanged += Lots_CollectionChanged;

			// Model.Packaging may be null; PackagingViewModel then works on a new Packaging, which
			// EndEdit writes back only if a packaging type is chosen.
			m_Packaging = new PackagingViewModel( Model.Packaging );
			m_Packaging.PropertyChanged += Packaging_PropertyChanged;
			}

		#endregion

		#region Public Properties
		/// <summary>
		/// E.g. 1 copy, 3 lots and a duration of "2 mois" give "1 exemplaire, 3 lots, durée de
		/// promotion: 2 mois"; the plural s is added for any count other than 1, including 0.
		/// </summary>
		public override String DescriptionSommaire
			{
			get
				{
				var sb = new StringBuilder();
				sb.AppendFormat( "{0} exemplaire", NbExemplaires );
				if( NbExemplaires != 1 )
					{
					sb.Append( 's' );
					}
				sb.AppendFormat( ", {0} lot", Lots.Count );
				if( Lots.Count != 1 )
					{
					sb.Append( 's' );
					}
				sb.AppendFormat( ", durée de promotion: {0}", DureePromotion );

				return sb.ToString();
				}
			}

		/// <summary>
		/// Any change inside the packaging editor surfaces as a single "Packaging" change on this
		/// view model.
		/// </summary>
		private void Packaging_PropertyChanged( object sender, PropertyChangedEventArgs e )
			{
			SignalChanged( "Packaging" );
			}

		/// <summary>
		/// Written straight into the model; the setter signals only when the value actually
		/// differs.
		/// </summary>
		public int NbExemplaires
			{
			get { return Model.NbExemplaires; }
			set
				{
				if( value != Model.NbExemplaires )
					{
					Model.NbExemplaires = value;

					SignalChanged( "NbExemplaires" );
					}
				}
			}

		public string DureePromotion
			{
			get { return Model.DureePromotion; }
			set
				{
				if( value != Model.DureePromotion )
					{
					Model.DureePromotion = value;

					SignalChanged( "DureePromotion" );
					}
				}
			}

		public IList<LotViewModel> Lots
			{
			get { return m_Lots; }
			}

		public PackagingViewModel Packaging
			{
			get { return m_Packaging; }
			}

		public override string ProfileTitle
			{
			get { return "Profil Pack libraires"; }
			}

		#endregion

		#region IDataErrorInfo Members

		/// <summary>
		/// Returns null without checking anything when m_ForModel is set; otherwise it hands
		/// ConcatenatedColumnErrors the same four column names that the indexer handles.
		/// </summary>
		public string Error
			{
			get
				{
				if( m_ForModel )
					{
					return null;
					}

				return this.ConcatenatedColumnErrors( "Packaging", "DureePromotion", "NbExemplaires", "Lots" );
				}
			}

		public string this[ string columnName ]
			{
			get
				{
				if( m_ForModel )
					{
					return null;
					}

				// Delegates to the nested editor's own Error string, which is empty when its
				// dimensions pass.
				if( columnName == "Packaging" )
					{
					return Packaging.Error;
					}
				else if( columnName == "DureePromotion" )
					{
					if( !DureePromotion.IsNonWhiteSpace() )
						{
						return "La durée de l'opération promotionnelle est obligatoire";
						}
					}
				else if( columnName == "NbExemplaires" )
					{
					// Zero is treated as missing.
					if( NbExemplaires == 0 )
						{
						return "Le nombre total d'exemplaires est obligatoire";
						}
					}
				else if( columnName == "Lots" )
					{
					// A pack needs at least two lots, so 0 or 1 lot fails.
					if( Lots.Count < 2 )
						{
						return "Il doit y avoir au moins 2 lots";
						}
					}

				// Unknown columns and passing checks both yield string.Empty, which IDataErrorInfo
				// treats as no error.
				return string.Empty;
				}
			}

		#endregion

		#region IEditableObject Members

		/// <summary>
		/// Snapshots the scalar values and the lot list order; the values inside each LotViewModel
		/// are not snapshotted here.
		/// </summary>
		public override void BeginEdit()
			{
			m_BackupNbExemplaires = NbExemplaires;
			m_BackupDureePromotion = DureePromotion;

			m_BackupLots = new List<LotViewModel>( Lots );

			Packaging.BeginEdit();
			}

		public override void CancelEdit()
			{
			NbExemplaires = m_BackupNbExemplaires;
			DureePromotion = m_BackupDureePromotion;

			// Each Clear and Add raises Lots_CollectionChanged, so NbExemplaires is finally set to
			// the sum of the restored lots, after the backup value assigned above.
			Lots.Clear();

			foreach( LotViewModel lot in m_BackupLots )
				{
				Lots.Add( lot );
				}

			Packaging.CancelEdit();

			IsChanged = false;
			}

		/// <summary>
		/// Order matters: each lot first copies its edited Libelle and NbExemplaires into its own
		/// model, then SousLot is refilled with those models in the current list order, so
		/// reordering is persisted too.
		/// </summary>
		public override void EndEdit()
			{
			// Enregistrer tous les items individuellement
			foreach( LotViewModel lot in Lots )
				{
				lot.Commit();
				}

			// Récupérer la liste ordonnée des modèles
			IList<PDD_PackLibraire.Lot> chars = Model.SousLot;

			// Remplir les modèles avec les nouvelles valeurs
			chars.Clear();

			foreach( LotViewModel lot in m_Lots )
				{
				chars.Add( lot.Model );
				}

			// Autres valeurs simples

			Packaging.EndEdit();
			// A packaging with IdTypePackaging 0 is stored as null rather than as an empty
			// Packaging.
			Model.Packaging = Packaging.IsDefined ? Packaging.Model : null;
			}

		#endregion

		#region Lot Nested Class

		/// <summary>
		/// Wraps one lot for the list and the edit dialog; it keeps working copies of Libelle and
		/// NbExemplaires that reach Model only through Commit.
		/// </summary>
		public class LotViewModel
				: ViewModelBase, IEditableObject, IDataErrorInfo
			{
			private readonly PackLibraireViewModel m_ParentViewModel;
			public readonly PDD_PackLibraire.Lot Model;
			private ICommand m_CloseDialogCommand;
			private string m_Libelle;
			private int m_NbExemplaires;

			#region Constructeurs

			public LotViewModel( PackLibraireViewModel parentViewModel, PDD_PackLibraire.Lot model )
				{
				m_ParentViewModel = parentViewModel;
				Model = model ?? new PDD_PackLibraire.Lot();

				m_Libelle = Model.Libelle;
				m_NbExemplaires = Model.NbExemplaires;
				}

			#endregion

			#region Public Properties

			public String ListLibelle
				{
				get
					{
					// E.g. Libelle "Tome 1" with 5 copies shows "Tome 1 (5)"; both setters raise
					// ListLibelle so the row text follows edits.
					return String.Format( "{0} ({1})", Libelle, NbExemplaires );
					}
				}

			public String Libelle
				{
				get { return m_Libelle; }
				set
					{
					if( value != m_Libelle )
						{
						m_Libelle = value;

						OnPropertyChanged( "Libelle" );
						OnPropertyChanged( "ListLibelle" );
						}
					}
				}

			public int NbExemplaires
				{
				get { return m_NbExemplaires; }
				set
					{
					if( value != m_NbExemplaires )
						{
						m_NbExemplaires = value;

						OnPropertyChanged( "NbExemplaires" );
						OnPropertyChanged( "ListLibelle" );
						}
					}
				}

			#endregion

			/// <summary>
			/// OK of the "LotTitreCouverture" dialog: closes it once the lot is valid.
			/// </summary>
			public ICommand CloseDialogCommand
				{
				get { return m_CloseDialogCommand ?? ( m_CloseDialogCommand = new DelegateCommand( () => this.EndDialog( true ), IsValid ) ); }
				}

			#region ListView Commands

			public ICommand EditCommand
				{
				get { return m_ParentViewModel.EditLotCommand; }
				}

			public ICommand DeleteCommand
				{
				get { return m_ParentViewModel.DeleteLotCommand; }
				}

			public ICommand MoveUpCommand
				{
				get { return m_ParentViewModel.MoveUpLotCommand; }
				}

			public ICommand MoveDownCommand
				{
				get { return m_ParentViewModel.MoveDownLotCommand; }
				}

			/// <summary>
			/// Computed on each read from the lot's current index in the parent, which is why the
			/// parent calls OnMoveabilityChanged after list changes.
			/// </summary>
			public bool CanMoveUp
				{
				get
					{
					return m_ParentViewModel.CanMoveUp( this );
					}
				}

			public bool CanMoveDown
				{
				get
					{
					return m_ParentViewModel.CanMoveDown( this );
					}
				}

			public void OnMoveabilityChanged()
				{
				OnPropertyChanged( "CanMoveUp" );
				OnPropertyChanged( "CanMoveDown" );
				}

			#endregion

			#region IEditableObject Members

			private string m_BackupLibelle;
			private int m_BackupNbExemplaires;

			public void BeginEdit()
				{
				m_BackupLibelle = Libelle;
				m_BackupNbExemplaires = NbExemplaires;
				}

			public void CancelEdit()
				{
				Libelle = m_BackupLibelle;
				NbExemplaires = m_BackupNbExemplaires;
				}

			/// <summary>
			/// Nothing is applied here; the parent's EndEdit calls Commit instead.
			/// </summary>
			public void EndEdit()
				{
				}

			public void Commit()
				{
				Model.Libelle = Libelle;
				Model.NbExemplaires = NbExemplaires;
				}

			#endregion

			#region IDataErrorInfo Members

			/// <summary>
			/// One line per failing field, Libelle before NbExemplaires; an empty result means the
			/// lot is valid, which IsValid relies on to enable CloseDialogCommand.
			/// </summary>
			public string Error
				{
				get
					{
					var sb = new StringBuilder();

					string strError = this[ "Libelle" ];

					if( !string.IsNullOrEmpty( strError ) )
						{
						sb.AppendLine( strError );
						}

					strError = this[ "NbExemplaires" ];

					if( !string.IsNullOrEmpty( strError ) )
						{
						sb.AppendLine( strError );
						}

					return sb.ToString();
					}
				}

			public string this[ string columnName ]
				{
				get
					{
					if( columnName == "Libelle" )
						{
						if( !Libelle.IsNonWhiteSpace() )
							{
							return "Le libellé du lot est obligatoire";
							}
						}
					else if( columnName == "NbExemplaires" )
						{
						// Zero is treated as missing.
						if( NbExemplaires == 0 )
							{
							return "Le nombre d'exemplaires est obligatoire";
							}
						}

					return string.Empty;
					}
				}

			#endregion

			private bool IsValid()
				{
				return string.IsNullOrEmpty( Error );
				}
			}

		#endregion
		}
	}
