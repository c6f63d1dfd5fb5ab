/*
 * Edits the list of authors attached to one series. The author records are loaded from the series
 * domain service into a ranked list of item view models. The user adds or changes entries through
 * a dialog that only updates local state, and saving writes the whole list back in one service
 * call. Any property change raised by the author list marks this part as changed, and CanSave
 * requires that flag together with validity. During save, an entry that still has no reference is
 * created first through its dialog, so it carries a reference when the update is sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
	public class SerieAuteursViewModel : FichePartEditViewModelBase
	{
		private int m_IdSerie;
		private SerieAuteurs m_Model;

		public AuteursViewModel Auteurs { get;private set; }

		#region ctor
		public SerieAuteursViewModel(int idSerie)
		{
			m_IdSerie = idSerie;
			Auteurs = new AuteursViewModel();
			// Any property change on the author list sets IsChanged, which CanSave requires before
			// a save is allowed.
			Auteurs.PropertyChanged += Auteurs_PropertyChanged;
			Reload();
		}

		private void Auteurs_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			IsChanged = true;
		}
		#endregion

		#region FichePartEditViewModelBase
		protected override bool ReloadImplementation()
		{
			using (ServiceHolder<ISerieDomainService> service = (ServiceFactory.CreateService<
				ISerieDomainService>()))
            {
				// Asks for a single series by passing a one-element id array and takes the first
				// result; the model is kept so SaveImplementation can refill it and send it back.
				m_Model = service.Proxy.GetSerieAuteurs(new[] { m_IdSerie })[0];
				Auteurs.Reload(m_Model.Auteurs);
			}
			return true;
		}

		protected override EventArgs SaveImplementation()
		{
			// The model's author list is rebuilt from the view models in list order, so entries
			// removed from the list are dropped and the displayed order is what gets sent.
			m_Model.Auteurs.Clear();
			foreach (var auteur in Auteurs.List)
			{
				// sauvegarde d'une nouvelle entité
				if (auteur.Data.AuteurERL.EntiteReference == null)
				{
					// A missing reference marks an author typed as new: its dialog creates the
					// entity now, and the returned reference is paired with the label entered
					// earlier before the item is added to the model.
					var eref = auteur.EditDialog.CreateNow();
					auteur.Data.AuteurERL = new EntiteReferenceLibelle(eref, auteur.Data.AuteurERL.Libelle);
				}
				m_Model.Auteurs.Add(auteur.Data);
			}
			using (ServiceHolder<ISerieDomainService> service = (ServiceFactory.CreateService<ISerieDomainService>()))
			{
				service.Proxy.UpdateSerieAuteurs(m_IdSerie, m_Model);
			}
			// Tells listeners that the author part of the series changed.
			return new SerieChangedExtraInfo { Change = SerieChangedExtraInfo.ChangeType.Auteur };
		}

		protected override void ClearImplementation()
		{
		}
		#endregion

		#region IDataErrorInfo
		public override string Error
		{
			// Errors are gathered for the "Auteurs" column only.
			get { return this.ConcatenatedColumnErrors(new[] { "Auteurs" }); }
		}
		public override string this[string columnName]
		{
			get
			{
				return null;
			}
		}
		#endregion

		protected override bool CanSave()
		{
			return IsChanged && IsValid;
		}

		public class AuteursViewModel : RankedListViewModel<AuteursViewModel.ItemViewModel>
		{
			public void Reload(IList<SerieAuteurData> auteurs)
			{
				List.Clear();
				foreach (var auteur in auteurs)
				{
					List.Add(new ItemViewModel(this, auteur));
				}
			}

			protected override bool CanEdit(ItemViewModel item)
			{
				return true;
			}

			protected override void Edit(ItemViewModel item)
			{
				SerieAuteurEditDialogViewModel dialog = item.EditDialog;
				var result = EditDialogViewModel.ExecuteDialog(
					"SerieAuteurEdit",
					dialog,
					"Changement de auteur",
					1300);
				// The dialog result is a bool?, so only an explicit true applies the edit;
				// cancelling or closing leaves the item as it was.
				if (result == true)
				{
					// Mise à jour d'un état local.
					// La sauvegarde vers la base se fait plus tard.
					item.Data = dialog.Model;
				}
			}

			public override bool CanAdd
			{
				get
				{
					return true;
				}
			}

			protected override void Add()
			{
				// A new item starts with null Data, so its dialog is built from null, and the item
				// joins the list only when the dialog returns true.
				ItemViewModel item = new ItemViewModel(this, null);
				SerieAuteurEditDialogViewModel dialog = item.EditDialog;
				bool? result = EditDialogViewModel.ExecuteDialog("SerieAuteurEdit", 
					dialog,
					"Nouvel auteur",
					1300);
				if (result == true)
				{
					// Mise à jour d'un état local.
					// La sauvegarde vers la base se fait plus tard.
					item.Data = dialog.Model;
					this.Add(item);
				}
			}

			public class ItemViewModel : RankedListItemViewModel<AuteursViewModel>
			{
				public ItemViewModel(AuteursViewModel parentViewModel, SerieAuteurData serieAuteurData)
					: base(parentViewModel)
				{
					this.Data = serieAuteurData;
				}
				public SerieAuteurData m_Data;
				public SerieAuteurData Data
				{
					get { return m_Data; }
					set 
					{
						// Compares references, so assigning the same instance raises no "Data"
						// notification.
						if (m_Data != value)
						{
							m_Data = value;
							base.OnPropertyChanged("Data");
						}
					}
				}
				private SerieAuteurEditDialogViewModel m_EditDialog;
				public  SerieAuteurEditDialogViewModel EditDialog
				{
					get
					{
						// The dialog is built from Data on first access and reused afterwards;
						// assigning a new Data later does not rebuild it.
						if (m_EditDialog == null)
							m_EditDialog = new SerieAuteurEditDialogViewModel(Data);
						return m_EditDialog;
					}
				}
			}
		}
	}
}
