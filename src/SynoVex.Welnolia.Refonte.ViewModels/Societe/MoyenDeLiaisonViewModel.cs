/*
 * Edits the addresses and telecoordinates of one entity. Its own addresses form an editable list,
 * and inherited and consolidated addresses are read-only groups keyed by their source entity.
 * ReloadImplementation loads the own list from the domain service and the other groups from the
 * société service, then rebuilds all three properties. A row's edit command opens an inheritance
 * dialog for one address and saves at once. m_AdresseHeritageToSave decides which of
 * SaveImplementation's two updates is sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class MoyenDeLiaisonViewModel : FichePartEditViewModelBase
	{
		#region Private Fields

		readonly EntiteReference m_EntiteReference;

		AdressePropreList m_AdressePropreList;
		MoyenDeLiaisonData m_MoyenDeLiaisonData;
		/// <summary>
		/// Non-null only during the Save called from EditAdresseHeritage(int); it selects the
		/// heritage branch of SaveImplementation.
		/// </summary>
		AdresseHeritage m_AdresseHeritageToSave;

		/// <summary>
		/// Used by own-address rows, while the next command serves inherited and consolidated rows;
		/// both end in EditAdresseHeritage(int).
		/// </summary>
		readonly ICommand m_EditAdresseHeritageCommand;
		readonly ICommand m_EditAdresseHeriteeConsolideeCommand;

		#endregion Private Fields

		#region Public Properties

		public AdresseTelecoordonneesListViewModel AdressesPropres
		{
			get;
			private set;
		}

		/// <summary>
		/// One inherited or consolidated row: the address plus the command that opens its
		/// inheritance dialog.
		/// </summary>
		public class AdresseHeriteeConsolideeViewModel : SynoVex.Utility.ViewModels.ViewModelBase
		{
			public ICommand EditHeritageCommand { get; private set; }
			public Adresse Adresse { get; private set; }

			internal AdresseHeriteeConsolideeViewModel(ICommand editHeritageCommand, Adresse adresse)
			{
				EditHeritageCommand = editHeritageCommand;
				Adresse = adresse;
			}
		}

		public IList<KeyValuePair<EntiteReferenceLibelle, IList<AdresseHeriteeConsolideeViewModel>>> AdressesHeritees
		{
			get;
			private set;
		}
		public IList<KeyValuePair<EntiteReferenceLibelle, IList<AdresseHeriteeConsolideeViewModel>>> AdressesConsolidees
		{
			get;
			private set;
		}

		#endregion Public Properties

		#region Constructors

		public MoyenDeLiaisonViewModel(EntiteReference entiteReference)
		{
			m_EntiteReference = entiteReference;

			// The generic type argument selects which EditAdresseHeritage and
			// CanEditAdresseHeritage overloads each command binds to.
			m_EditAdresseHeritageCommand = new DelegateCommand<AdresseTelecoordonneesListViewModel.ItemViewModel>(
				EditAdresseHeritage, CanEditAdresseHeritage);

			m_EditAdresseHeriteeConsolideeCommand = new DelegateCommand<AdresseHeriteeConsolideeViewModel>(
				EditAdresseHeritage, CanEditAdresseHeritage);

			Reload();
		}

		#endregion Constructor

		#region FichePartEdit

		/// <summary>
		/// Null reports no error for the object or for any column.
		/// </summary>
		public override string Error
		{
			get { return null; }
		}

		public override string this[string columnName]
		{
			get { return null; }
		}

		protected override EventArgs SaveImplementation()
		{
			// The field is not cleared here; the inheritance edit clears it once Save returns or
			// fails.
			if (m_AdresseHeritageToSave != null)
			{
				using (var serviceHolder = ServiceFactory.CreateService<ISocieteDomainService>())
				{
					serviceHolder.Proxy.UpdateAdresseHeritage(m_AdresseHeritageToSave);
				}
			}
			else
			{
				using (var serviceHolder = ServiceFactory.CreateService<ISocieteDomainService>())
				{
					serviceHolder.Proxy.UpdateAdressePropreList(m_AdressePropreList);
				}
			}
			// Both branches report UpdatedMoyenDeLiaison, the kind the département edit sheets
			// answer by reloading the société and reopening this part.
			return new FicheChangedExtraInfo { Change = FicheChangedExtraInfo.ChangeType.UpdatedMoyenDeLiaison };
		}

		/// <summary>
		/// If either service call throws, none of the three properties is replaced; a failure in
		/// the second call has already swapped m_AdressePropreList.
		/// </summary>
		protected override bool ReloadImplementation()
		{
			using (var serviceHolder = ServiceFactory.CreateService<ISocieteDomainService>())
			{
				m_AdressePropreList = serviceHolder.Proxy.GetAdressePropreList(m_EntiteReference);
			}
			using (var serviceHolder = ServiceFactory.CreateService<ISocieteService>())
			{
				m_MoyenDeLiaisonData = serviceHolder.Proxy.GetMoyenDeLiaisonData(m_EntiteReference);
			}

			// AdressesPropres

			AdressesPropres = new AdresseTelecoordonneesListViewModel(
				m_AdressePropreList.AdresseList, m_EditAdresseHeritageCommand, false);
			// A fresh list view model is created on each reload, and this handler is attached to
			// that new instance.
			AdressesPropres.PropertyChanged += AdressesPropres_PropertyChanged;

			// AdressesHeritees

			AdressesHeritees = new List<KeyValuePair<EntiteReferenceLibelle, IList<AdresseHeriteeConsolideeViewModel>>>();
			// Each key is the entity the addresses come from. ToList builds the row view models
			// once instead of on every enumeration of the query.
			foreach (var heritage in m_MoyenDeLiaisonData.AdressesHeritees)
			{
				var adresseListHerite = from at in heritage.Value
										select new AdresseHeriteeConsolideeViewModel(m_EditAdresseHeriteeConsolideeCommand, at);
				AdressesHeritees.Add(new KeyValuePair<EntiteReferenceLibelle, IList<AdresseHeriteeConsolideeViewModel>>(
					heritage.Key, adresseListHerite.ToList()));
			}

			// AdressesConsolidees

			AdressesConsolidees = new List<KeyValuePair<EntiteReferenceLibelle, IList<AdresseHeriteeConsolideeViewModel>>>();
			foreach (var heritage in m_MoyenDeLiaisonData.AdressesConsolidees)
			{
				var adresseListHerite = from at in heritage.Value
										select new AdresseHeriteeConsolideeViewModel(m_EditAdresseHeriteeConsolideeCommand, at);
				AdressesConsolidees.Add(new KeyValuePair<EntiteReferenceLibelle, IList<AdresseHeriteeConsolideeViewModel>>(
					heritage.Key, adresseListHerite.ToList()));
			}

			// The auto-properties do not notify on their own, so all three changes are raised
			// after rebuilding.
			OnPropertyChanged("AdressesPropres");
			OnPropertyChanged("AdressesHeritees");
			OnPropertyChanged("AdressesConsolidees");

			return true;
		}

		/// <summary>
		/// Only a change of the inner List is forwarded; other property changes of the list are
		/// ignored.
		/// </summary>
		private void AdressesPropres_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "List")
				OnPropertyChanged("AdressesPropres");
		}

		/// <summary>
		/// Only the views are dropped; the loaded data fields keep their last values.
		/// </summary>
		protected override void ClearImplementation()
		{
			AdressesPropres = null;
			AdressesHeritees = null;
			AdressesConsolidees = null;
			OnPropertyChanged("AdressesPropres");
			OnPropertyChanged("AdressesHeritees");
			OnPropertyChanged("AdressesConsolidees");
		}

		#endregion FichePartEdit

		#region Interactions

		/// <summary>
		/// Refused while the own list has unsaved edits, because a save with a heritage pending
		/// sends only UpdateAdresseHeritage and would skip those edits. A row with no IdAdresse
		/// cannot be edited either.
		/// </summary>
		private bool CanEditAdresseHeritage(AdresseTelecoordonneesListViewModel.ItemViewModel itemViewModel)
		{
			return !IsChanged && itemViewModel != null && itemViewModel.Content.IdAdresse.HasValue;
		}

		/// <summary>
		/// The guards repeat the CanExecute checks, so a direct Execute does nothing in the same
		/// cases.
		/// </summary>
		private void EditAdresseHeritage(AdresseTelecoordonneesListViewModel.ItemViewModel itemViewModel)
		{
			if (IsChanged)
				return;
			if (itemViewModel == null)
				return;
			if (itemViewModel.Content.IdAdresse.HasValue == false)
				return;

			// Appel avec l'id de l'adresse
			EditAdresseHeritage(itemViewModel.Content.IdAdresse.Value);
		}

		/// <summary>
		/// Only IsChanged is checked here; a null row, null address or missing id is ignored later
		/// in EditAdresseHeritage.
		/// </summary>
		private bool CanEditAdresseHeritage(AdresseHeriteeConsolideeViewModel itemViewModel)
		{
			return !IsChanged;
		}

		private void EditAdresseHeritage(AdresseHeriteeConsolideeViewModel itemViewModel)
		{
			if (IsChanged)
				return;
			if (itemViewModel == null)
				return;
			if (itemViewModel.Adresse == null)
				return;
			if (itemViewModel.Adresse.IdAdresse.HasValue == false)
				return;

			// Appel avec l'id de l'adresse
			EditAdresseHeritage(itemViewModel.Adresse.IdAdresse.Value);
		}

		/// <summary>
		/// Any exception from loading, the dialog or Save is shown in an exception dialog instead
		/// of leaving the command.
		/// </summary>
		private void EditAdresseHeritage(int idAdresse)
		{
			try
			{
				AdresseHeritage adresseHeritage;
				using (var serviceHolder = ServiceFactory.CreateService<ISocieteDomainService>())
				{
					adresseHeritage = serviceHolder.Proxy.GetAdresseHeritage(idAdresse);
				}
				SynoVex.Welnolia.Refonte.DataContracts.Data.Societe.SocieteConstellation data;
				using (var serviceHolder = ServiceFactory.CreateService<ISocieteService>())
				{
					data = serviceHolder.Proxy.GetSocieteConstellation(m_EntiteReference, true, true);
				}
				var viewModel = new AdresseHeritageEditViewModel(adresseHeritage, data);

				// Only true continues; a false or null result from the dialog leaves the loaded
				// heritage unsaved.
				if (EditDialogViewModel.ExecuteDialog("AdresseHeritageEdit", viewModel, "Changer l'héritage d'une adresse et/ou télécoordonnées") == true)
				{
					viewModel.UpdateInclureExclure(adresseHeritage.Inclure, adresseHeritage.Exclure);

					// This routes Save to UpdateAdresseHeritage; the finally clears it so a later
					// save of the own list is not sent as a heritage update.
					m_AdresseHeritageToSave = adresseHeritage;

					try
					{
						Save();
					}
					finally
					{
						m_AdresseHeritageToSave = null;
					}
				}
			}
			catch (Exception e)
			{
				ExceptionDialogViewModel.ShowDialog(e);
			}
		}

		#endregion Interactions
	}
}
