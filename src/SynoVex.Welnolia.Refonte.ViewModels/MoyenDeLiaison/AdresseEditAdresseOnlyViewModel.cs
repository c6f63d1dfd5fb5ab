/*
 * Exposes only the address part of an AdresseModel for editing, along with the lookup lists used
 * by its pickers. IEditableObject is implemented by delegating to the model's address-only backup
 * and restore. IDataErrorInfo returns the model's single error string for every column.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Models.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.MoyenDeLiaison
{
	public class AdresseEditAdresseOnlyViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
	{
		object m_Backup;
		CheckedIdCollectionViewModelShort m_IdTypeAdresseCollection;


		// *** Properties ***

		public CheckedIdCollectionViewModelShort IdTypeAdresseCollection
		{
			get { return m_IdTypeAdresseCollection; }
			private set
			{
				if (value != m_IdTypeAdresseCollection)
				{
					m_IdTypeAdresseCollection = value;
					OnPropertyChanged("IdTypeAdresseCollection");
				}
			}
		}

		public IList<IdLibelle<short>> TypeVoieList { get; private set; }

		public IList<IdLibelle<int>> PaysList { get; private set; }



		// *** IDataErrorInfo Interface ***

		public string Error
		{
			get { return AdresseModel.Error; }
		}

		public string this[string columnName]
		{
			// The column name is ignored, so every bound field shows the same model-level error.
			get { return AdresseModel.Error; }
		}



		// *** IEditableObject Interface ***

		public void BeginEdit()
		{
			// Must precede CancelEdit; the opaque backup is passed back to RestoreAdresseOnly
			// unchanged.
			m_Backup = AdresseModel.BackupAdresseOnly();
		}

		public void CancelEdit()
		{
			AdresseModel.RestoreAdresseOnly(m_Backup);
		}

		public void EndEdit()
		{

		}



		// *** Constructor ***

		public AdresseEditAdresseOnlyViewModel(AdresseModel adresseModel)
		{
			// Must be assigned before ResetIdTypeAdresseCollection, which reads the model's type
			// id collection.
			AdresseModel = adresseModel;

			InstanceData instanceData = InstanceData.Instance;
			ResetIdTypeAdresseCollection(instanceData);

			TypeVoieList = instanceData.MoyenDeLiaison.TypeVoieList;
			PaysList = instanceData.Global.NationaliteList;
		}

		void ResetIdTypeAdresseCollection(InstanceData instanceData)
		{
			// Address types with Id 0 are left out of the checkable choices.
			List<IdLibelle<short>> idLibelleShortList = instanceData.MoyenDeLiaison.TypeAdresseList.Where(il => il.Id != 0).ToList();
			// MaxContentLibelles is set to int.MaxValue so the label list is not limited.
			IdTypeAdresseCollection = new CheckedIdCollectionViewModelShort(
				AdresseModel.IdTypeAdresseCollection,
				idLibelleShortList,
				groupCheckedItems: true)
			{ MaxContentLibelles = int.MaxValue };
		}

		/// <summary>
		/// Copies another model's address fields into this one by backing up the source and
		/// restoring that backup here. The checked type collection is then rebuilt so it reflects
		/// the restored ids.
		/// </summary>
		public void CloneFrom(AdresseModel adresseModel)
		{
			object backup = adresseModel.BackupAdresseOnly();
			AdresseModel.RestoreAdresseOnly(backup);
			ResetIdTypeAdresseCollection(InstanceData.Instance);
		}

		public AdresseModel AdresseModel { get; private set; }
	}
}
