/*
 * Edits a model's list of telecoordinates inline as ranked items. The model-list overrides for
 * add, swap and delete keep m_TelecoordonneeModelList in the same order as the displayed items.
 * BeginEdit snapshots every model, and CancelEdit restores them and rebuilds the items. Supplying
 * an add-from-address command switches to contact mode, where entries that came from the address
 * are read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.MoyenDeLiaison;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.MoyenDeLiaison
{
	public class TelecoordonneeListEditInlineViewModel : RankedListViewModel<TelecoordonneeListEditInlineViewModel.ItemViewModel>
	{
		/// <summary>
		/// Pairs each model with its opaque BackupAll state, so CancelEdit can restore both the
		/// membership and the contents of the list.
		/// </summary>
		private List<Tuple<TelecoordonneeModel, object>> m_Backup;
		private readonly IList<TelecoordonneeModel> m_TelecoordonneeModelList;
		private readonly bool m_ForContact;
		private readonly ModelFactory m_ModelFactory;
		private readonly IList<IdLibelle<short>> m_TypeTelecoordonneeList;
		private readonly IList<IdLibelle<short>> m_TypeServiceList;


		public ICommand AddFromAdresseCommand { get; private set; }

		public bool ForVelralor { get; private set; }

		/// <summary>
		/// The object-level error is the same as the "List" column error.
		/// </summary>
		public string Error
		{
			get { return this["List"]; }
		}

		public string this[string columnName]
		{
			get
			{
				if (columnName == "List")
				{
					// Any single item whose model reports an error marks the whole list invalid;
					// any other column name yields no error.
					if (!List.Any(item => item.Content.Error != null))
					{
						return null;
					}
					else
					{
						return "Télécoordonnée invalide";
					}
				}
				return null;
			}
		}

		public void BeginEdit()
		{
			m_Backup = m_TelecoordonneeModelList.Select(tcm => new Tuple<TelecoordonneeModel, object>(tcm, tcm.BackupAll())).ToList();
		}

		public void CancelEdit()
		{
			// The restored models, in snapshot order, are put back into the model list. InitList
			// then rebuilds the items so they match the model list again.
			m_Backup.Select(tuple => tuple.Item1.RestoreAll(tuple.Item2)).AssignTo(m_TelecoordonneeModelList);
			InitList();
		}

		public void EndEdit()
		{
			
		}

		public TelecoordonneeListEditInlineViewModel(IList<TelecoordonneeModel> telecoordonneeModelList, bool forVelralor, ModelFactory modelFactory)
			: this(telecoordonneeModelList, null, forVelralor, modelFactory)
		{
		}

		public TelecoordonneeListEditInlineViewModel(IList<TelecoordonneeModel> telecoordonneeModelList, ICommand addFromAdresseCommand, bool forVelralor, ModelFactory modelFactory)
		{
			m_TelecoordonneeModelList = telecoordonneeModelList;
			AddFromAdresseCommand = addFromAdresseCommand;
			// Contact mode is inferred solely from whether a command was supplied.
			m_ForContact = addFromAdresseCommand != null;
			ForVelralor = forVelralor;
			m_ModelFactory = modelFactory;

			m_TypeTelecoordonneeList = InstanceData.Instance.MoyenDeLiaison.TypeTelecoordonneeList;
			m_TypeServiceList = InstanceData.Instance.MoyenDeLiaison.TypeServiceList;

			InitList();
		}

		public override bool CanAdd
		{
			get
			{
				// add button is always visible
				return true;
			}
		}

		protected override void Add()
		{
			// A new blank model from the factory is wrapped and passed to the base Add, which is
			// expected to reach ModelAdd.
			TelecoordonneeModel telecoordonneeModel = m_ModelFactory.NewTelecoordonneeModel();
			base.Add(new ItemViewModel(this, telecoordonneeModel));
		}

		internal void Add(TelecoordonneeModel telecoordonneeModel)
		{
			base.Add(new ItemViewModel(this, telecoordonneeModel));
		}

		internal void ClearTelecoordonneesFromAdresse()
		{
			// The matching items are copied with ToList first, because Delete changes List during
			// the loop.
			foreach (ItemViewModel itemViewModel in List.Where(ivm => ivm.Content.FromAdresse).ToList())
				Delete(itemViewModel);
		}

		protected override void ModelAdd(ItemViewModel item)
		{
			m_TelecoordonneeModelList.Add(item.Content);
		}

		protected override void ModelSwap(int index1, int index2)
		{
			// A plain three-step swap that keeps the model order matching the item order.
			TelecoordonneeModel temp = m_TelecoordonneeModelList[index1];
			m_TelecoordonneeModelList[index1] = m_TelecoordonneeModelList[index2];
			m_TelecoordonneeModelList[index2] = temp;
		}

		protected override void ModelDelete(int index)
		{
			m_TelecoordonneeModelList.RemoveAt(index);
		}

		/// <summary>
		/// Uses AddToListOnly so the existing models are wrapped without being added to the model
		/// list a second time.
		/// </summary>
		private void InitList()
		{
			List.Clear();
			foreach (TelecoordonneeModel telecoordonneeModel in m_TelecoordonneeModelList)
			{
				ItemViewModel itemViewModel = new ItemViewModel(this, telecoordonneeModel);
				AddToListOnly(itemViewModel);
			}
		}

		public class ItemViewModel : ObservingRankedListItemViewModel<TelecoordonneeListEditInlineViewModel, TelecoordonneeModel>
		{
			public IList<IdLibelle<short>> TypeTelecoordonneeList
			{
				get { return ParentViewModel.m_TypeTelecoordonneeList; }
			}
			public IList<IdLibelle<short>> TypeServiceList
			{
				get { return ParentViewModel.m_TypeServiceList; }
			}

			public bool IsEditable { get; private set; }
			
			public ItemViewModel(TelecoordonneeListEditInlineViewModel parentViewModel, TelecoordonneeModel telecoordonneeModel)
				: base(parentViewModel, telecoordonneeModel)
			{
				// Outside contact mode every item is editable. In contact mode, items whose model
				// is FromAdresse are not, for example a phone number copied from the address.
				IsEditable = !parentViewModel.m_ForContact || !telecoordonneeModel.FromAdresse;
			}
		}
	}
}
