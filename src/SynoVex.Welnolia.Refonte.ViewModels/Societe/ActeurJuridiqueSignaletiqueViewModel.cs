/*
 * Presents one legal actor's descriptive record for editing and validation, and saves it. The
 * record contract is fetched in ReloadImplementation, then wrapped by child view models for the
 * shared activity fields, names, dates, product and contract-type sets, and national identifiers.
 * Most edits write straight back into that same contract instance, so SaveImplementation only has
 * to prepare it and send it to the domain service. Property-change events from the children are
 * re-raised under this view model's own property names so that bindings and validation refresh.
 * The commercial-activity flag captured at reload is compared at save time to report a toggle to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class ActeurJuridiqueSignaletiqueViewModel : FichePartEditViewModelBase
	{
		/// <summary>
		/// Edits the record's national-identifier list in rank order. Each item edits its contract
		/// object in place, and ModelAdd, ModelSwap and ModelDelete keep the backing contract list
		/// in step with the view list.
		/// </summary>
		public class IdentifiantNationalListViewModel : RankedListViewModel<IdentifiantNationalListViewModel.ItemViewModel>
		{
			public class ItemViewModel : RankedListItemViewModel<IdentifiantNationalListViewModel, DataContracts.Domain.ActeurJuridique.ActeurJuridiqueSignaletique.LocalIdentifiantNational>, IDataErrorInfo
			{
				public short IdType 
				{
					get { return Content.IdType; }
					set
					{
						// The equality check keeps the property-changed notification from firing
						// when the same type is assigned again.
						if(value != Content.IdType)
						{
							Content.IdType = value;
							OnPropertyChanged("IdType");
							if(IdType == Constants.Societe.TypeIdentifiantNational.IdCodeAPE)
							{
								var temp = Identifiant;
								Identifiant = "1234a"; // this is just to trigger the validation and update the UI
								Identifiant = temp;
							}
							// Raised for every type change, because the Identifiant validation
							// rule in the indexer depends on IdType even when the text itself is
							// unchanged.
							OnPropertyChanged("Identifiant"); // as the content has changed
						}
					}
				}
				
				public IList<IdLibelle<short>> TypeIdentifiantNationalList 
				{
					// Reads the parent's field each time it is accessed, so items built in the
					// parent constructor before that field is assigned still see the list.
					get { return ParentViewModel.m_TypeIdentifiantNationalList; }
				}
				
				public string Identifiant 
				{
					get { return Content.Identifiant; }
					set
					{
						if(value != Content.Identifiant)
						{
							Content.Identifiant = value;
							OnPropertyChanged("Identifiant");
						}
					}
				}
				
				public ItemViewModel(IdentifiantNationalListViewModel parentViewModel, DataContracts.Domain.ActeurJuridique.ActeurJuridiqueSignaletique.LocalIdentifiantNational item)
					: base(parentViewModel, item)
				{
				}
				
				/// <summary>
				/// Only the Identifiant rule can produce an error, so the item-level error is that
				/// rule's message or null.
				/// </summary>
				public string Error
				{
					get { return( this["Identifiant"] ); }
				}
				
				public string this[string columnName]
				{
					get
					{
						switch(columnName)
						{
							case "Identifiant":
							{
								// An APE code must be exactly five characters: four digits
								// followed by a letter. For example, "5811Z" passes; "581Z1" fails
								// on the last character, and "58112" fails because its fifth
								// character is not a letter.
								if(IdType == Constants.Societe.TypeIdentifiantNational.IdCodeAPE)
								{
									if(Identifiant.Length != 5 || !char.IsLetter(Identifiant[4]) || !Identifiant.Substring(0, 4).All(ch => char.IsDigit(ch)))
										return( "Code APE invalide" );
								}
								else
								{
									// Every other identifier type only needs non-blank text, so a
									// new item with an empty Identifiant reports this message.
									if(StringUtils.IsNullOrWhiteSpace(Identifiant))
										return( "L'identifiant est obligatoire" );
								}
								
								return( null );
							}
							
							case "IdType":
							{
								return( null );
							}
							
							default:
								// Any column name not listed above throws, so new validated
								// properties must be added to this switch.
								throw new NotImplementedException();
						}
					}
				}
			}
			
			/// <summary>
			/// The same list instance held by the record contract, so changes made here go into the
			/// data that is saved.
			/// </summary>
			private readonly IList<DataContracts.Domain.ActeurJuridique.ActeurJuridiqueSignaletique.LocalIdentifiantNational> m_Model;
			
			private readonly IList<IdLibelle<short>> m_TypeIdentifiantNationalList;
			
			public IdentifiantNationalListViewModel(IList<DataContracts.Domain.ActeurJuridique.ActeurJuridiqueSignaletique.LocalIdentifiantNational> model)
			{
				m_Model = model;
				// Wraps each existing contract item and subscribes to it, so that any edit to an
				// item marks the whole list as changed through SignalChanged.
				foreach(var item in m_Model)
				{
					var viewModelItem = new ItemViewModel(this, item);
					viewModelItem.PropertyChanged += ItemViewModel_PropertyChanged;
					AddToListOnly(viewModelItem);
				}

				m_TypeIdentifiantNationalList = InstanceData.Instance.Societe.TypeIdentifiantNationalList;
			}
			
			private void ItemViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
				SignalChanged();
			}
			
			public override bool CanAdd
			{
				get { return( true ); }
			}
			
			protected override void Add()
			{
				// A new row defaults to the first available identifier type with an empty value.
				// First() throws if the type list is empty. The empty value then fails validation:
				// as an APE code if that first type is APE, otherwise as a missing identifier.
				var item = new DataContracts.Domain.ActeurJuridique.ActeurJuridiqueSignaletique.LocalIdentifiantNational()
				{
					IdType = m_TypeIdentifiantNationalList.First().Id,
					Identifiant = "",
				};
				
				var viewModelItem = new ItemViewModel(this, item);
				viewModelItem.PropertyChanged += ItemViewModel_PropertyChanged;
				
				Add(viewModelItem);
			}
			
			protected override void ModelAdd(ItemViewModel item)
			{
				m_Model.Add(item.Content);
			}

			/// <summary>
			/// Exchanges the two contract entries so the model order follows the view order. For
			/// example, swapping 0 and 2 in [A, B, C] gives [C, B, A].
			/// </summary>
			protected override void ModelSwap(int index1, int index2)
			{
				var tmp = m_Model[index1];
				m_Model[index1] = m_Model[index2];
				m_Model[index2] = tmp;
			}

			protected override void ModelDelete(int index)
			{
				m_Model.RemoveAt(index);
			}
		}
		
		private ActeurJuridiqueActivitéCommonViewModel m_ActeurJuridiqueActivitéCommon;
		
		public ActeurJuridiqueActivitéCommonViewModel ActeurJuridiqueActivitéCommon
		{
			get => m_ActeurJuridiqueActivitéCommon;
			// Moves the subscription from the old child to the new one, so a replaced or cleared
			// child no longer drives this view model.
			set
			{
				if (value != m_ActeurJuridiqueActivitéCommon)
				{
					if (m_ActeurJuridiqueActivitéCommon is not null)
						m_ActeurJuridiqueActivitéCommon.PropertyChanged -= ActeurJuridiqueActivitéCommon_PropertyChanged;
					m_ActeurJuridiqueActivitéCommon = value;
					OnPropertyChanged(nameof(ActeurJuridiqueActivitéCommon));
					if (m_ActeurJuridiqueActivitéCommon is not null)
						m_ActeurJuridiqueActivitéCommon.PropertyChanged += ActeurJuridiqueActivitéCommon_PropertyChanged;
				}
			}
		}

		private void ActeurJuridiqueActivitéCommon_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Re-raises the dependent computed properties: nationality and legal form affect
			// HasNoBtlf, and the publishing activity affects
			// ShowCreateDepartementCommercialCommand.
			switch (e.PropertyName)
			{
				case nameof(ActeurJuridiqueActivitéCommonViewModel.IdLocaliteNationalite):
					OnPropertyChanged(nameof(HasNoBtlf));
					break;

				case nameof(ActeurJuridiqueActivitéCommonViewModel.IdActiviteEdition):
					OnPropertyChanged(nameof(ShowCreateDepartementCommercialCommand));
					break;

				case nameof(ActeurJuridiqueActivitéCommonViewModel.IdFormeJuridique):
					OnPropertyChanged(nameof(HasNoBtlf));
					break;
			}
			// Runs for every property change of the child, whether or not it matched a case above.
			UpdateErrorAndSaveCommandToolTip();
		}
		
		private readonly int m_IdActeurJuridique;
		
		public InstanceData m_InstanceData;
		
		private DataContracts.Domain.ActeurJuridique.ActeurJuridiqueSignaletique m_ActeurJuridiqueSignaletique;
		private AppellationListViewModel m_AppellationList;

		public AppellationListViewModel AppellationList
		{
			get => m_AppellationList;
			set
			{
				// Unlike ActeurJuridiqueActivitéCommon, this setter raises its notification even
				// when the same instance is assigned again.
				if(m_AppellationList != null) m_AppellationList.PropertyChanged -= AppellationList_PropertyChanged;
				m_AppellationList = value;
				if(m_AppellationList != null) m_AppellationList.PropertyChanged += AppellationList_PropertyChanged;
				OnPropertyChanged(nameof(AppellationList));
			}
		}

		private ObvoLioDateViewModel m_DateDebut;

		public ObvoLioDateViewModel DateDebut
		{
			get => m_DateDebut;
			private set
			{
				// The handler copies picked dates back into the contract, so it must follow
				// whichever date view model is current.
				if(m_DateDebut != null) m_DateDebut.PropertyChanged -= DateDebut_PropertyChanged;
				m_DateDebut = value;
				if(m_DateDebut != null) m_DateDebut.PropertyChanged += DateDebut_PropertyChanged;
				OnPropertyChanged(nameof(DateDebut));
			}
		}
		
		private ObvoLioDateViewModel m_DateFin;

		public ObvoLioDateViewModel DateFin
		{
			get => m_DateFin;
			private set
			{
				if(m_DateFin != null) m_DateFin.PropertyChanged -= DateFin_PropertyChanged;
				m_DateFin = value;
				if(m_DateFin != null) m_DateFin.PropertyChanged += DateFin_PropertyChanged;
				OnPropertyChanged(nameof(DateFin));
			}
		}
		
		
		public string Commentaire 
		{
			get { return( m_ActeurJuridiqueSignaletique.Commentaire ); }
			set
			{
				if(value != m_ActeurJuridiqueSignaletique.Commentaire)
				{
					m_ActeurJuridiqueSignaletique.Commentaire = value;
					OnPropertyChanged("Commentaire");
				}
			}
		}
		
		public string CommentaireEditorial
		{
			get
			{
				return (m_ActeurJuridiqueSignaletique.CommentaireEditorial);
			}
			set
			{
				if(value != m_ActeurJuridiqueSignaletique.CommentaireEditorial)
				{
					m_ActeurJuridiqueSignaletique.CommentaireEditorial = value;
					OnPropertyChanged(nameof(CommentaireEditorial));
				}
			}
		}
		
		
		private CheckedIdCollectionViewModelShort m_IdProduitSet;
		
		public CheckedIdCollectionViewModelShort IdProduitSet
		{
			get { return( m_IdProduitSet ); }
			private set
			{
				if(m_IdProduitSet != null) m_IdProduitSet.PropertyChanged -= IdProduitSet_PropertyChanged;
				m_IdProduitSet = value;
				if(m_IdProduitSet != null) m_IdProduitSet.PropertyChanged += IdProduitSet_PropertyChanged;
				OnPropertyChanged("IdProduitSet");
			}
		}
		
		private CheckedIdCollectionViewModelShort m_IdTypeContratAuteurSet;
		
		public CheckedIdCollectionViewModelShort IdTypeContratAuteurSet
		{
			get { return( m_IdTypeContratAuteurSet ); }
			private set
			{
				if(m_IdTypeContratAuteurSet != null) m_IdTypeContratAuteurSet.PropertyChanged -= IdTypeContratAuteurSet_PropertyChanged;
				m_IdTypeContratAuteurSet = value;
				if(m_IdTypeContratAuteurSet != null) m_IdTypeContratAuteurSet.PropertyChanged += IdTypeContratAuteurSet_PropertyChanged;
				OnPropertyChanged("IdTypeContratAuteurSet");
			}
		}
		
		
		/// <summary>
		/// True only when the nationality locality is Canada. It is recomputed through the child's
		/// IdLocaliteNationalite and IdFormeJuridique notifications.
		/// </summary>
		public bool HasNoBtlf
		{
			get { return( ActeurJuridiqueActivitéCommon.IdLocaliteNationalite == Constants.Global.Localite.IdCanada ); }
		}
		
		private string m_NoBtlf;
		
		/// <summary>
		/// The value is cached in a field and also written to the contract on each change. The
		/// notification is raised before the contract is updated.
		/// </summary>
		public string NoBtlf 
		{
			get { return( m_NoBtlf ); }
			set
			{
				if(value != m_NoBtlf)
				{
					m_NoBtlf = value;
					OnPropertyChanged("NoBtlf");
					m_ActeurJuridiqueSignaletique.NoBtlf = m_NoBtlf;
				}
			}
		}
		
		private string m_NoBtlf_New;
		
		public string NoBtlf_New 
		{
			get { return( m_NoBtlf_New ); }
			set
			{
				if(value != m_NoBtlf_New)
				{
					m_NoBtlf_New = value;
					OnPropertyChanged("NoBtlf_New");
					m_ActeurJuridiqueSignaletique.NoBtlf_New = m_NoBtlf_New;
				}
			}
		}
		
		private IdentifiantNationalListViewModel m_IdentifiantNationalList;
		
		public IdentifiantNationalListViewModel IdentifiantNationalList 
		{
			get { return( m_IdentifiantNationalList ); }
			private set
			{
				if(m_IdentifiantNationalList != null) m_IdentifiantNationalList.PropertyChanged -= IdentifiantNationalList_PropertyChanged;
				m_IdentifiantNationalList = value;
				if(m_IdentifiantNationalList != null) m_IdentifiantNationalList.PropertyChanged += IdentifiantNationalList_PropertyChanged;
				OnPropertyChanged("IdentifiantNationalList");
			}
		}
		
		public bool Predictible 
		{
			get { return( m_ActeurJuridiqueSignaletique.Predictible ); }
			set
			{
				if(value != m_ActeurJuridiqueSignaletique.Predictible)
				{
					m_ActeurJuridiqueSignaletique.Predictible = value;
					OnPropertyChanged(nameof(Predictible));
				}
			}
		}
		
		public bool PerimetreWelnolia 
		{
			get { return m_ActeurJuridiqueSignaletique.PerimetreWelnolia; }
			set
			{
				if(value != m_ActeurJuridiqueSignaletique.PerimetreWelnolia)
				{
					m_ActeurJuridiqueSignaletique.PerimetreWelnolia = value;
					OnPropertyChanged(nameof(PerimetreWelnolia));
				}
			}
		}
		
		
		public bool ShowCreateDepartementCommercialCommand
		{
			get
			{
				// True only when the record has no explicit commercial department, the shared
				// activity view model exists, and the publishing activity is either Edition or
				// AutoEdition.
				return
					!m_ActeurJuridiqueSignaletique._HasExplicitDépartementCommercial
					&& ActeurJuridiqueActivitéCommon != null
					&& (
						ActeurJuridiqueActivitéCommon.IdActiviteEdition == Constants.Societe.ActiviteEdition.Edition.GetId()
						|| ActeurJuridiqueActivitéCommon.IdActiviteEdition == Constants.Societe.ActiviteEdition.AutoEdition.GetId()
					);
			}
		}
		
		public ICommand CreateDepartementCommercialCommand { get; private set; }
		
		public ActeurJuridiqueSignaletiqueViewModel(int idActeurJuridique)
		{
			m_IdActeurJuridique = idActeurJuridique;
			m_InstanceData = InstanceData.Instance;

			// The command is enabled only when there are no unsaved changes, because the creation
			// call sends the record's loaded version.
			CreateDepartementCommercialCommand = new Utility.ViewModels.Commands.DelegateCommand(
					CreateDepartementCommercial,
					() => !IsChanged
				);
			
			// Loads the record and builds every child view model before the instance is used.
			Reload();
		}
		
		public override string Error
		{
			get
			{
				// Returns no error while the shared activity view model is absent, for example
				// after ClearImplementation.
				if (ActeurJuridiqueActivitéCommon is null)
					return null;
				
				// Collects the per-field messages in a fixed order, mixing this view model's rules
				// with the shared activity view model's rules, and joins them into one
				// newline-separated text.
				return(StringUtils.IdsToString(new[] { this["AppellationList"], ActeurJuridiqueActivitéCommon["IdLocaliteNationalite"], 
					ActeurJuridiqueActivitéCommon["IdCategorieJuridique"], ActeurJuridiqueActivitéCommon["IdFormeJuridique"],
					this["DateDebut"], this["DateFin"], ActeurJuridiqueActivitéCommon["IdActivitePrincipale"],
					ActeurJuridiqueActivitéCommon["IdActiviteEdition"], this["Predictible"], this["PerimetreWelnolia"],
					this["NoBtlf"], this["NoBtlf_New"], this["IdentifiantNationalList"] }, id => id, "\n", int.MaxValue, null));
			}
		}

		public override string this[string columnName]
		{
			get
			{
				switch(columnName)
				{
					// Child view models validate themselves, so these cases forward the child's
					// own Error, or null when no child is loaded.
					case nameof(AppellationList):
					{
						if(AppellationList is not null)
							return AppellationList.Error;
						else
							return null;
					}
					
					case nameof(NoBtlf):
					{
						return( null );
					}
					
					case nameof(NoBtlf_New):
					{
						return( null );
					}

					case nameof(DateDebut):
					{
						if (DateDebut is not null)
							return DateDebut.Error;
						else
							return null;

					}

					case nameof(DateFin):
					{
						if (DateFin is not null)
							return DateFin.Error;
						else
							return null;
					}

					case nameof(Commentaire):
					case nameof(Predictible):
					case nameof(CommentaireEditorial):
					case nameof(IdProduitSet):
					case nameof(IdTypeContratAuteurSet):
					case nameof(PerimetreWelnolia):
						return( null );

					case nameof(IdentifiantNationalList):
					{
						// Reports the message of the first invalid identifier in list order, so
						// only one identifier error is shown at a time.
						var errorItem = IdentifiantNationalList.List.FirstOrDefault(i => !string.IsNullOrEmpty(i.Error));
						if(errorItem != null)
						{
							return( errorItem.Error );
						}
						else
						{
							return( null );
						}
					}
					
					default:
					{
						throw new NotImplementedException();
					}
				}
			}
		}
		
		protected override EventArgs SaveImplementation()
		{
			// The contract is prepared before it is sent, because the children have been editing
			// it directly.
			m_ActeurJuridiqueSignaletique.PrepareForUpdate();
			
			using (var serviceHolder = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
				serviceHolder.Proxy.UpdateActeurJuridiqueSignaletique(m_ActeurJuridiqueSignaletique);

			// Compares the commercial flag captured at the last reload with the flag for the
			// activity now being saved. For example, if the activity was commercial at load time
			// and is now non-commercial, the caller receives ToggledActivitéCommerciale; otherwise
			// the result is null.
			if (m_WasActiviteEditionCommerciale != InstanceData.Instance.ActeurJuridique.IsActiviteEditionCommerciale(m_ActeurJuridiqueSignaletique.IdActiviteEdition))
				return (new FicheChangedExtraInfo() { Change = FicheChangedExtraInfo.ChangeType.ToggledActivitéCommerciale });

			return (null);
		}
		
		protected override bool ReloadImplementation()
		{
			// Each reload fetches a fresh contract, so all child view models below must be rebuilt
			// around the new instance rather than kept.
			using (var serviceHolder = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
				m_ActeurJuridiqueSignaletique = serviceHolder.Proxy.GetActeurJuridiqueSignaletique(m_IdActeurJuridique);

			// Built first, because ShowCreateDepartementCommercialCommand, raised below, and
			// HasNoBtlf read from this view model.
			ActeurJuridiqueActivitéCommon = new ActeurJuridiqueActivitéCommonViewModel(
				m_ActeurJuridiqueSignaletique,
				m_InstanceData.ActeurJuridique,
				m_InstanceData.Global.LocaliteList,
				m_ActeurJuridiqueSignaletique._HasMarques,
				m_ActeurJuridiqueSignaletique._HasDépartementsEditoriaux,
				m_ActeurJuridiqueSignaletique._HasLiensDeCommercialisationDiffusion,
				m_ActeurJuridiqueSignaletique._HasLiensDeCommercialisationDistribution,
				m_ActeurJuridiqueSignaletique._HasExplicitDépartementCommercial);

			AppellationList = new AppellationListViewModel( m_ActeurJuridiqueSignaletique.AppellationList, false );
			// Start and end dates are exact calendar dates: uncertain and BC dates are switched
			// off.
			DateDebut = new ObvoLioDateViewModel(m_ActeurJuridiqueSignaletique.DateDebut) { CanBeUncertain = false, CanBeBC = false };
			DateFin   = new ObvoLioDateViewModel(m_ActeurJuridiqueSignaletique.DateFin)   { CanBeUncertain = false, CanBeBC = false };

			// These properties read straight from the contract and have no child to rebuild, so
			// only a notification is needed.
			OnPropertyChanged(nameof(Commentaire));
			OnPropertyChanged(nameof(CommentaireEditorial));

			OnPropertyChanged(nameof(ShowCreateDepartementCommercialCommand));

			IdProduitSet = new CheckedIdCollectionViewModelShort(m_ActeurJuridiqueSignaletique.IdProduitSet, m_InstanceData.Societe.ProduitList, false) { MaxContentLibelles = int.MaxValue };

			IdTypeContratAuteurSet = new CheckedIdCollectionViewModelShort(m_ActeurJuridiqueSignaletique.IdTypeContratAuteurSet, m_InstanceData.ActeurJuridique.TypeContratAuteurList, false) { MaxContentLibelles = int.MaxValue };
			
			// Goes through the setters so the cached fields and notifications are updated. A
			// setter does nothing if the new value equals the cached one, and otherwise writes the
			// same value back into the contract.
			NoBtlf	 = m_ActeurJuridiqueSignaletique.NoBtlf;
			NoBtlf_New = m_ActeurJuridiqueSignaletique.NoBtlf_New;
			OnPropertyChanged("CnufDistributeur");
			
			IdentifiantNationalList = new IdentifiantNationalListViewModel(m_ActeurJuridiqueSignaletique.IdentifiantNationalList);

			OnPropertyChanged(nameof(Predictible));
			OnPropertyChanged(nameof(PerimetreWelnolia));
			OnPropertyChanged("CodeAPE");

			// Captured last, after the contract is loaded. This is the baseline SaveImplementation
			// compares against.
			m_WasActiviteEditionCommerciale = InstanceData.Instance.ActeurJuridique.IsActiviteEditionCommerciale(m_ActeurJuridiqueSignaletique.IdActiviteEdition);
			
			return( true );
		}
		
		protected override void ClearImplementation()
		{
			// Setting each child to null through its setter also detaches the handlers this view
			// model attached.
			m_ActeurJuridiqueSignaletique = null;
			ActeurJuridiqueActivitéCommon = null;
			AppellationList = null;
			DateDebut = null;
			DateFin = null;
			IdProduitSet = null;
			IdTypeContratAuteurSet = null;
			IdentifiantNationalList = null;
		}
		
		private void AppellationList_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("AppellationList");
		}

		private void DateDebut_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only changes to the Date property are copied into the contract. Other notifications
			// from the date view model are ignored.
			if (e.PropertyName == nameof(ObvoLioDateViewModel.Date))
				m_ActeurJuridiqueSignaletique.DateDebut = DateDebut.Date;
		}

		private void DateFin_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(ObvoLioDateViewModel.Date))
				m_ActeurJuridiqueSignaletique.DateFin = DateFin.Date;
		}

		private void IdProduitSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only membership changes, reported as IdCollection, are forwarded as a change of the
			// set property.
			if(e.PropertyName == "IdCollection")
			{
				OnPropertyChanged("IdProduitSet");
			}
		}
		
		private void IdTypeContratAuteurSet_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName == "IdCollection")
			{
				OnPropertyChanged("IdTypeContratAuteurSet");
			}
		}
		
		private void IdentifiantNationalList_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only changes to the List property are forwarded, so edits inside an item reach this
			// view model only through the list's own notifications.
			if(e.PropertyName == "List")
			{
				OnPropertyChanged("IdentifiantNationalList");
			}
		}
		
		
		private void CreateDepartementCommercial()
		{
			// Does nothing while there are unsaved changes, the same condition the command's
			// CanExecute uses, since the service call is based on the loaded record's version.
			if(IsChanged) return;
			
			using(var serviceHolder = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
				serviceHolder.Proxy.CreateDepartementCommercial(m_ActeurJuridiqueSignaletique.IdActeurJuridique, m_ActeurJuridiqueSignaletique.Version);
			
			// Reports the creation to listeners, which can then react to the newly created
			// commercial department.
			SignalFicheChanged(new FicheChangedExtraInfo() { Change = FicheChangedExtraInfo.ChangeType.CreatedDepartementCommercial } );
		}

		/// <summary>
		/// Whether the publishing activity was commercial when the record was last loaded.
		/// </summary>
		private bool m_WasActiviteEditionCommerciale;

	}
}
