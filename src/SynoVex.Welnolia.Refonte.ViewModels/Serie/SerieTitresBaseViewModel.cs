/*
 * Edits the titles of a series. UpdateViewModel builds one child view model for each title kind,
 * plus one for the appellations, from a SerieTitres model; GetModel copies the children's models
 * back into it before returning it. Each child change is relayed as a change of the matching
 * property and sets IsChanged, which also drives NeedsEditMode; loading a model or reading it back
 * clears the flag. UpdateViewModel must run before any property is read, because the model and the
 * children are null until then.
 */
using System.ComponentModel;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie{
	public class SerieTitresBaseViewModel : ViewModelBase, IDataErrorInfo{
		private bool m_IsChanged;
		private DataContracts.Domain.Serie.SerieTitres m_Model;
		private AppellationsViewModel m_Appellations;
		private TitresListViewModel m_TitreCle, m_TitreAbrege, m_TitreCouverture, m_TitreDos, m_TitreJaquette, m_Titre4emeCouverture;
		/// <summary>
		/// Replaces every child, so views bound to the old children receive the new instances
		/// through the notifications raised below.
		/// </summary>
		public void UpdateViewModel(DataContracts.Domain.Serie.SerieTitres serieTitres){
			m_Model = serieTitres;
			m_Appellations = new AppellationsViewModel(m_Model.Appellations, m_Model.TitresObvoLio, m_Model.VariantesObvoLio, m_Model.TitresPrecedentsObvoLio);
			m_Appellations.PropertyChanged += Appellations_PropertyChanged;
			m_TitreCle = new TitresListViewModel(m_Model.TitreCle, m_Model.TitreCleObvoLio, "Titre clé", "Ajouter un titre clé");
			m_TitreCle.PropertyChanged += TitreCle_PropertyChanged;
			m_TitreAbrege = new TitresListViewModel(m_Model.TitreAbrege, m_Model.TitreCleAbregeObvoLio, "Titre abrégé", "Ajouter un titre abrégé");
			m_TitreAbrege.PropertyChanged += TitreAbrege_PropertyChanged;
			m_TitreCouverture = new TitresListViewModel(m_Model.TitreCouverture, m_Model.TitreCouvertureObvoLio, "Titre couverture", "Ajouter un titre couverture");
			m_TitreCouverture.PropertyChanged += TitreCouverture_PropertyChanged;
			m_TitreDos = new TitresListViewModel(m_Model.TitreDos, m_Model.TitreDosObvoLio, "Titre dos", "Ajouter un titre dos");
			m_TitreDos.PropertyChanged += TitreDos_PropertyChanged;
			// Jaquette and 4e de couverture have no ObvoLio counterpart, so they use the overload
			// without one.
			m_TitreJaquette = new TitresListViewModel(m_Model.TitreJaquette, "Titre jaquette", "Ajouter un titre jaquette");
			m_TitreJaquette.PropertyChanged += TitreJaquette_PropertyChanged;
			m_Titre4emeCouverture = new TitresListViewModel(m_Model.Titre4emeCouverture, "Titre 4e de couverture", "Ajouter un titre 4e de couverture");
			m_Titre4emeCouverture.PropertyChanged += Titre4emeCouverture_PropertyChanged;
			OnPropertyChanged("Appellations");
			OnPropertyChanged("TitreCle");
			OnPropertyChanged("TitreAbrege");
			OnPropertyChanged("TitreCouverture");
			OnPropertyChanged("TitreDos");
			OnPropertyChanged("TitreJaquette");
			OnPropertyChanged("Titre4emeCouverture");
			// Reset last, so that loading a model leaves the editor in the unchanged state.
			IsChanged = false;
		}
		/// <summary>
		/// TitreSignificatif is not copied here because its setter already writes straight to
		/// m_Model.
		/// </summary>
		private void UpdateModel(){
			m_Model.TitreCle = m_TitreCle.Model;
			m_Model.TitreAbrege = m_TitreAbrege.Model;
			m_Model.TitreCouverture = m_TitreCouverture.Model;
			m_Model.TitreDos = m_TitreDos.Model;
			m_Model.TitreJaquette = m_TitreJaquette.Model;
			m_Model.Titre4emeCouverture = m_Titre4emeCouverture.Model;
			m_Model.Appellations = m_Appellations.Model;
			IsChanged = false;
		}
		/// <summary>
		/// Calling this clears IsChanged as a side effect, so once the model has been read the
		/// editor no longer reports changes.
		/// </summary>
		public DataContracts.Domain.Serie.SerieTitres GetModel(){
			UpdateModel();
			return m_Model;
		}
		public bool IsChanged{
			get{return m_IsChanged;}
			set{
				if(value != m_IsChanged){
					m_IsChanged = value;
					OnPropertyChanged("IsChanged");
					// NeedsEditMode is derived from IsChanged, so both are announced together.
					OnPropertyChanged("NeedsEditMode");
				}
			}
		}
		public bool NeedsEditMode{
			get{return IsChanged;}
		}
		/// <summary>
		/// Raises the given property name first, then flags the editor as changed.
		/// </summary>
		protected void SignalChanged(string propertyName){
			OnPropertyChanged(propertyName);
			IsChanged = true;
		}
		private void Appellations_PropertyChanged(object sender, PropertyChangedEventArgs e){
			SignalChanged("Appellations");
		}
		private void TitreCle_PropertyChanged(object sender, PropertyChangedEventArgs e){
			SignalChanged("TitreCle");
		}
		private void TitreAbrege_PropertyChanged(object sender, PropertyChangedEventArgs e){
			SignalChanged("TitreAbrege");
		}
		private void TitreCouverture_PropertyChanged(object sender, PropertyChangedEventArgs e){
			SignalChanged("TitreCouverture");
		}
		private void TitreJaquette_PropertyChanged(object sender, PropertyChangedEventArgs e){
			SignalChanged("TitreJaquette");
		}
		private void TitreDos_PropertyChanged(object sender, PropertyChangedEventArgs e){
			SignalChanged("TitreDos");
		}
		private void Titre4emeCouverture_PropertyChanged(object sender, PropertyChangedEventArgs e){
			SignalChanged("Titre4emeCouverture");
		}
		public AppellationsViewModel Appellations{
			get{return m_Appellations;}
		}
		public TitresListViewModel TitreCle{
			get{return m_TitreCle;}
		}
		public TitresListViewModel TitreAbrege{
			get{return m_TitreAbrege;}
		}
		public TitresListViewModel TitreCouverture{
			get{return m_TitreCouverture;}
		}
		public TitresListViewModel TitreDos{
			get{return m_TitreDos;}
		}
		public TitresListViewModel TitreJaquette{
			get{return m_TitreJaquette;}
		}
		public TitresListViewModel Titre4emeCouverture{
			get{return m_Titre4emeCouverture;}
		}
		public bool TitreSignificatif{
			get{return m_Model.TitreSignificatif;}
			set{
				if(m_Model.TitreSignificatif != value){
					m_Model.TitreSignificatif = value;
					SignalChanged("TitreSignificatif");
			 	}
		 	}
		}
		public string Error{
			// Gathers the per-column messages for Appellations and TitreCle; of the two, only
			// Appellations yields a message here, when its list is empty.
			get{return this.ConcatenatedColumnErrors("Appellations", "TitreCle");}
		}
		public string this[string columnName]{
			get{
				if(columnName == "Appellations" && Appellations.List.Count == 0) return "La série nécessite au moins une appellation";
				return null;
			}
		}
	}
}
