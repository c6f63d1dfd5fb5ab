/*
 * Presents an editable, ordered list of MaterielData records. Each MaterielViewModel wraps one
 * record and writes its Description edits straight into it. MaterielsListViewModel keeps its view
 * list and the underlying IList in the same order by applying each add, delete and swap to both,
 * and reports any item property change upward through SignalChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie{
	public class MaterielViewModel : RankedListItemViewModel<MaterielsListViewModel>{
		public MaterielData Model{get;private set;}
		public string Description{
			get{return Model.Description;}
			set{
				// The comparison skips PropertyChanged, and so the parent's change signal, when
				// the text is unchanged.
				if(value != Description){
				  Model.Description = value;
				  OnPropertyChanged("Description");
			  }
		 	}
		}

		public MaterielViewModel(MaterielData model, MaterielsListViewModel parentViewModel):base(parentViewModel){
		  Model = model;
		}
	}

	public class MaterielsListViewModel : RankedListViewModel<MaterielViewModel>, IDataErrorInfo{
		public IList<MaterielData> Model{get;private set;}
		public MaterielsListViewModel(IList<MaterielData> model){
			Model = model;
			Reload();
		}
		public override bool CanAdd{get{return true;}}
		protected override void Add(){
			var item = new MaterielViewModel(new MaterielData(), this);
			item.PropertyChanged += Item_PropertyChanged;
			Add(item);
		}
		/// <summary>
		/// Appends the item's own MaterielData, so Model and the view list stay aligned index for
		/// index.
		/// </summary>
		protected override void ModelAdd(MaterielViewModel item){
			Model.Add(item.Model);
		}
		protected override void ModelDelete(int index){
			Model.RemoveAt(index);
		}
		protected override void ModelSwap(int index1, int index2){
			MaterielData tmp = Model[index1];
			Model[index1] = Model[index2];
			Model[index2] = tmp;
		}
		/// <summary>
		/// Rebuilds items directly in List rather than through Add, so Model is only read and not
		/// appended to again; each item is subscribed so that its edits mark the list changed.
		/// </summary>
		public void Reload(){
			List.Clear();
			foreach(MaterielData materielData in Model){
				var item = new MaterielViewModel(materielData, this);
				item.PropertyChanged += Item_PropertyChanged;
				List.Add(item);
			}
		}
		private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e){
			SignalChanged();
		}
		public string Error{
			get{return null;}
		}
		public string this[string columnName]{
			get{return null;}
		}
	}
}
