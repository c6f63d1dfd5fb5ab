/*
 * Abstract base for editing a signalétique record. At construction it copies display values out of
 * the record and the global InstanceData lists: category choices, type and supplier labels, lot
 * and ISU numbers, and the valise file name. It wraps the record's linked recordings in a list
 * view model and drives a single named extra window whose content each subclass supplies through
 * two abstract hooks. Adding a linked recording runs a search dialog, fetches that recording's
 * EANs from the service and, when there is not exactly one, lets the user pick.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.Models.Blob;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;
using EnregistrementLié = SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob.SignalétiqueBase.EnregistrementLié;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	#region SignalétiqueBaseEditViewModel

	public abstract class SignalétiqueBaseEditViewModel<TModel, TData> : ObservingViewModel<TModel>
		where TModel : SignalétiqueBaseModel<TData>
		where TData : SignalétiqueBase
	{
		const string s_ElementsDeCouvertureWindowName = "ElementsDeCouvertureWindow";

		/// <summary>
		/// Decides whether ShowInExtraWindowCommand is enabled.
		/// </summary>
		protected abstract bool HasContentForExtraWindow();

		/// <summary>
		/// May return null; SynchronizeExtraWindowIf then shows a placeholder text instead.
		/// </summary>
		protected abstract object GetContentForExtraWindow();

		public IList<IdLibelle<CategorieBlob>> CategorieBlobList
		{
			get;
			private set;
		}

		public string LibelleTypeBlob
		{
			get;
			private set;
		}

		public string LibelleFournisseur
		{
			get;
			private set;
		}

		public bool HasLot
		{
			get;
			private set;
		}

		public string NoCalipseLot
		{
			get;
			private set;
		}

		public bool HasIsu
		{
			get;
			private set;
		}

		public string NoCalipseIsu
		{
			get;
			private set;
		}

		public bool HasValise
		{
			get;
			private set;
		}

		public string ValiseFilename
		{
			get;
			private set;
		}

		public bool HasNbSigne
		{
			get;
			private set;
		}

		public EnregistrementLiéListViewModel EnregistrementLiéList
		{
			get;
			private set;
		}

		public ICommand ShowInExtraWindowCommand
		{
			get;
			private set;
		}

		public SignalétiqueBaseEditViewModel(TModel model, TypeBlob typeBlob)
			: base(model)
		{
			// All categories are mapped to id/label pairs for a picker.
			CategorieBlobList = InstanceData.Instance.Global.CategorieBlobData.List.Select(il => IdLibelle.New(il.Id, il.Libelle)).ToList();
			LibelleTypeBlob = InstanceData.Instance.Global.TypeBlobData.GetLibelle(typeBlob);
			LibelleFournisseur = InstanceData.Instance.Systeme.Fournisseur.GetLibelle(model.Data._Fournisseur);
			HasLot = model.Data._IdLot.HasValue;
			// Gets the nullable lot id as is; HasLot is derived from the same value.
			NoCalipseLot = Constants.Lot.Lot.NoCalipseIf(model.Data._IdLot);
			HasIsu = model.Data._IdIsu.HasValue;
			NoCalipseIsu = Constants.Lot.Isu.NoCalipseIf(model.Data._IdIsu);
			HasValise = model.Data._Valise != null;
			// Empty string rather than null when there is no valise.
			ValiseFilename = HasValise ? model.Data._Valise.Libelle : "";
			HasNbSigne = model.Data._NbSigne.HasValue;

			EnregistrementLiéList = new EnregistrementLiéListViewModel(model.EnregistrementLiéList);

			ShowInExtraWindowCommand = new DelegateCommand(ShowInExtraWindow, CanShowInExtraWindow);
		}

		/// <summary>
		/// Only retargets the window if the lookup finds it; otherwise nothing happens. The work is
		/// queued on the application dispatcher, so it runs after the subclass constructor has
		/// finished setting its fields. The title joins the type label and the EAN as "label: ean".
		/// </summary>
		protected void SynchronizeExtraWindowIf()
		{
			IUIVisualizerService uiVisualizerService = ViewModelBase.ServiceProvider.Resolve<IUIVisualizerService>();
			uiVisualizerService.ApplicationDispatcherBeginInvoke(
				new Action(() =>
				{
					var window = uiVisualizerService.GetNamedWindow(s_ElementsDeCouvertureWindowName);
					if (window == null)
					{
						return;
					}
					window.Title = LibelleTypeBlob + ": " + Model.Data._Ean;
					window.Content = GetContentForExtraWindow() ?? "Pas d'image pour cet élément de couverture";
				})
			);
		}

		private void ShowInExtraWindow()
		{
			// Uses the same window name as SynchronizeExtraWindowIf, so records opened later
			// update this same window.
			var window = UIVisualizerService.GetNamedWindow(s_ElementsDeCouvertureWindowName, "WindowView");
			window.Title = LibelleTypeBlob + ": " + Model.Data._Ean;
			window.Content = GetContentForExtraWindow();
		}

		private bool CanShowInExtraWindow()
		{
			return HasContentForExtraWindow();
		}

		#region EnregistrementLiéListViewModel Class

		/// <summary>
		/// Rows cannot be moved up or down, and adding is always allowed.
		/// </summary>
		public class EnregistrementLiéListViewModel : ListViewModel<EnregistrementLié, EnregistrementLiéViewModel>
		{
			public EnregistrementLiéListViewModel(ObservableCollection<EnregistrementLié> enregistrementLiéList)
				: base(enregistrementLiéList)
			{
			}

			public override EnregistrementLiéViewModel NewContentViewModel(EnregistrementLié content)
			{
				return new EnregistrementLiéViewModel(content);
			}

			public override bool CanMoveUp(int index)
			{
				return false;
			}

			public override bool CanMoveDown(int index)
			{
				return false;
			}

			public override bool CanAdd
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// A search dialog with a mandatory selection comes first, and cancelling it leaves the
			/// list unchanged. Service or dialog failures inside the try block are shown in the
			/// exception dialog, and nothing is added.
			/// </summary>
			protected override void Add()
			{
				EnregistrementLinkSearchViewModel enregistrementLinkSearchViewModel = new EnregistrementLinkSearchViewModel(null)
				{
					IsMandatory = true,
					IsExpanded = true
				};

				if (!(EditDialogViewModel.ExecuteDialog("EnregistrementLinkSearch", enregistrementLinkSearchViewModel, "Choisir un enregistrement") == true))
				{
					return;
				}
				try
				{
					int idEan;
					string eanLibelle;
					IList<EanEntry> listeEans;
					using (ServiceHolder<IEnregistrementService> enregistrementService = ServiceFactory.CreateService<IEnregistrementService>())
					{
						// The search dialog was confirmed, so IdEnregistrement is cast to int.
						listeEans = enregistrementService.Proxy.GetEanEntries((int)enregistrementLinkSearchViewModel.IdEnregistrement, true);
					}
					// Exactly one EAN is used directly; zero or several open the picker with the
					// whole list.
					if (listeEans.Count == 1)
					{
						EanEntry eanEntry = listeEans[0];
						idEan = eanEntry.IdEan;
						eanLibelle = eanEntry.Ean;
					}
					else
					{
						EanPickerViewModel eanPickerViewModel = new EanPickerViewModel(listeEans);
						if (!(EditDialogViewModel.ExecuteDialog("EanPicker", eanPickerViewModel, "Choisissez un EAN de l'enregistrement") == true))
						{
							return;
						}
						EanEntry eanEntry = eanPickerViewModel.List[eanPickerViewModel.SelectedIndex];
						idEan = eanEntry.IdEan;
						eanLibelle = eanEntry.Ean;
					}

					int idEnregistrement = (int)enregistrementLinkSearchViewModel.IdEnregistrement;
					EnregistrementSummaryData enregistrement = enregistrementLinkSearchViewModel.EnregistrementSummaryData;

					// The new link starts at the current local time, and its brands are mapped to
					// id/label pairs from the summary data.
					m_ContentList.Add(new EnregistrementLié()
					{
						IdEan = idEan,
						_Ean = eanLibelle,
						_DateDébut = DateTime.Now,
						_MarqueList = enregistrement.Marques.Select(erl => IdLibelle.New(erl.EntiteReference.Id, erl.Libelle)).ToList(),
						_NoCalipse = enregistrement.NoCalipse,
						_Enregistrement = IdLibelle.New(idEnregistrement, enregistrement.Titraille)
					});
				}
				catch (Exception ex)
				{
					ExceptionDialogViewModel.ShowDialog(ex);
				}
			}
		}

		#endregion // EnregistrementLiéListViewModel Class

		#region EnregistrementLiéViewModel Class

		public class EnregistrementLiéViewModel : ViewModelBase
		{
			public string EAN
			{
				get;
				private set;
			}

			public DateTime DateDébut
			{
				get;
				private set;
			}

			public string Marques
			{
				get;
				private set;
			}

			public string NoCalipse
			{
				get;
				private set;
			}

			public EntiteReferenceLibelle Enregistrement
			{
				get;
				private set;
			}

			public EnregistrementLiéViewModel(EnregistrementLié enregistrementLié)
			{
				EAN = enregistrementLié._Ean;
				DateDébut = enregistrementLié._DateDébut;
				// Brand labels joined with ", ", so brands "A" and "B" give "A, B".
				Marques = enregistrementLié._MarqueList.IdsToString<IdLibelle<int>>(il => il.Libelle, ", ");
				NoCalipse = enregistrementLié._NoCalipse;
				// Wraps the recording id as an entity reference next to its label.
				Enregistrement = new EntiteReferenceLibelle(EntiteReference.NewForEnregistrement(enregistrementLié._Enregistrement.Id), enregistrementLié._Enregistrement.Libelle);
			}
		}

		#endregion // EnregistrementLiéViewModel Class
	}

	#endregion // SignalétiqueBaseEditViewModel
}
