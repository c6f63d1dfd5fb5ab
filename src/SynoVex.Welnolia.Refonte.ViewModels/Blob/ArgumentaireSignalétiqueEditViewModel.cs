/*
 * Edits an argument-type signalétique record by wrapping the record's XML text in an
 * ArgumentaireViewModel and reporting its parse errors through the Error property and the column
 * indexer. Change notifications from the inner view model are relayed as changes of the
 * ArgumentaireViewModel property, but only once validation has run. An optional scanned copy of
 * the argument is loaded lazily through ImageBlobModel and handed to the shared extra window
 * through the base class hooks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using SynoVex.Welnolia.Refonte.Models.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	#region ArgumentaireSignalétiqueEditViewModel

	public class ArgumentaireSignalétiqueEditViewModel : SignalétiqueBaseEditViewModel<ArgumentaireSignalétiqueModel, ArgumentaireSignalétique>
	{
		/// <summary>
		/// Null when the record has no digital copy image; both extra-window overrides key off this
		/// field.
		/// </summary>
		protected readonly ImageBlobModel m_ImageBlobModel;

		/// <summary>
		/// Stays false until ArgumentaireViewModel first reports IsValidated as true, and until
		/// then it holds back the relaying of notifications.
		/// </summary>
		private bool m_IsValidatedOnce;

		public ArgumentaireViewModel ArgumentaireViewModel
		{
			get;
			private set;
		} 

		public ArgumentaireSignalétiqueEditViewModel(ArgumentaireSignalétiqueModel argumentaireSignalétiqueModel)
			: base(argumentaireSignalétiqueModel, TypeBlob.Argumentaire)
		{
			ArgumentaireViewModel = new ArgumentaireViewModel(argumentaireSignalétiqueModel.Data.Xml);
			ArgumentaireViewModel.PropertyChanged += ArgumentaireViewModel_PropertyChanged;
			
			if (argumentaireSignalétiqueModel.Data.ImageCopieNumériqueArgumentaire != null)
			{
				m_ImageBlobModel = new ImageBlobModel(argumentaireSignalétiqueModel.Data.ImageCopieNumériqueArgumentaire, ImageBlobLoader.DefaultImageBlobLoader);
			}

			// Runs after m_ImageBlobModel is assigned, because the queued window update calls
			// GetContentForExtraWindow and so reads this field.
			SynchronizeExtraWindowIf();

			m_IsValidatedOnce = false;
		}

		/// <summary>
		/// Before the first validation, every notification is swallowed except the one that turns
		/// IsValidated true. That one is relayed only if the XML is invalid, so errors show at
		/// once. For example, a first validation with IsValid true sets the flag and returns
		/// silently, and any later change is relayed.
		/// </summary>
		private void ArgumentaireViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!m_IsValidatedOnce)
			{
				if (e.PropertyName == GlobalHelper.NameOf<ArgumentaireViewModel>(vm => vm.IsValidated) && ArgumentaireViewModel.IsValidated)
				{
					m_IsValidatedOnce = true;
					if (ArgumentaireViewModel.IsValid)
					{
						return;
					}
				}
				else
				{
					return;
				}
			}
			// Raising a change on this property makes bound views re-read its error text through
			// the indexer.
			OnPropertyChanged(() => ArgumentaireViewModel);
		}

		protected override bool HasContentForExtraWindow()
		{
			return m_ImageBlobModel != null;
		}

		protected override object GetContentForExtraWindow()
		{
			if (m_ImageBlobModel == null)
			{
				return null;
			}
			return new PaginatingImageBlobViewModel(m_ImageBlobModel);
		}

		public override string Error
		{
			get
			{
				return this.ConcatenatedColumnErrors(
					GlobalHelper.NameOf<ArgumentaireSignalétiqueEditViewModel>(vm => vm.Model),
					GlobalHelper.NameOf<ArgumentaireSignalétiqueEditViewModel>(vm => vm.ArgumentaireViewModel)
				);
			}
		}

		public override string this[string columnName]
		{
			get
			{
				if (columnName == GlobalHelper.NameOf<ArgumentaireSignalétiqueEditViewModel>(vm => vm.ArgumentaireViewModel))
				{
					if (ArgumentaireViewModel.IsValid)
					{
						return null;
					}

					// Each tuple holds line, column, an unused third item and the message.
					List<Tuple<int, int, int, string>> errorList = ArgumentaireViewModel.ErrorList;
					if (errorList == null || errorList.Count == 0)
					{ // Pas possible
						return null;
					}
					// One line per error, joined with "\n"; for example, a tuple (3, 12, x,
					// "balise inattendue") gives "Ligne 3, Colonne 12: balise inattendue".
					return errorList.IdsToString(error => string.Format("Ligne {0}, Colonne {1}: {2}", error.Item1, error.Item2, error.Item4), "\n");
				}
				// Every other column falls back to the base validation.
				return base[columnName];
			}
		}
	}

	#endregion // ArgumentaireSignalétiqueEditViewModel
}
