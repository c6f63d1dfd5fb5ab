/*
 * Picks and wraps the physical-description profile editor for one model of a series. The
 * constructor inspects the runtime type of the model's Profil, and for some cases its category id,
 * to build the matching ProfilDescriptionPhysiqueViewModel subclass; an unrecognised or null
 * profile throws. Any change inside the profile is re-raised as a change of "Profil".
 * ExecuteDialog then opens that profile in the shared edit dialog.
 */
using System;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie{
	public class ModeleBaseViewModel : RankedListItemViewModel<ModelesListViewModel>{
		private readonly ProfilDescriptionPhysiqueViewModel m_Profil;
		private readonly ModeleBaseData m_Model;
		public ModeleBaseViewModel(ModelesListViewModel parentViewModel, ModeleBaseData model):base(parentViewModel){
			PDD pddmodel = model.Profil;
			// Order matters here. The PhysiqueLivres, SurSupportPhysique, Logiciel and
			// FichierNumerique type tests run first, so those profiles ignore the category. The
			// audio and online category tests come before the PDD_OuvrageNumerique test and win
			// over it; for those two categories the profile must be of the cast type, or the cast
			// throws InvalidCastException.
			if(pddmodel is PDD_PhysiqueLivres) m_Profil = new PhysiqueLivresViewModel((PDD_PhysiqueLivres)pddmodel, model.IdCategorie, true);
			else if(pddmodel is PDD_SurSupportPhysique) m_Profil = new SurSupportPhysiqueViewModel((PDD_SurSupportPhysique)pddmodel, model.IdCategorie, true);
			else if(pddmodel is PDD_Logiciel) m_Profil = new LogicielViewModel((PDD_Logiciel)pddmodel, model.IdCategorie, true);
			else if(pddmodel is PDD_FichierNumerique) m_Profil = new FichierNumeriqueViewModel((PDD_FichierNumerique)pddmodel, model.IdCategorie, true);
			else if(model.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueAudio) m_Profil = new OuvrageNumeriqueAudioViewModel((PDD_OuvrageNumerique)pddmodel, model.IdCategorie, true);
			else if(model.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueEnLigne) m_Profil = new OuvrageNumeriqueEnLigneViewModel((PDD_OuvrageNumeriqueEnLigne)pddmodel, model.IdCategorie, true);
			else if(pddmodel is PDD_OuvrageNumerique){
				// The multiformat category gets its own editor; a PDD_OuvrageNumerique profile
				// with any other category gets the general one.
				if(model.IdCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat) m_Profil = new OuvrageNumeriqueMultiformatViewModel((PDD_OuvrageNumerique)pddmodel, model.IdCategorie, true);
				else m_Profil = new OuvrageNumeriqueViewModel((PDD_OuvrageNumerique)pddmodel, model.IdCategorie, true);
			}
			else if(pddmodel is PDD_CartographiePur) m_Profil = new CartographiePurViewModel((PDD_CartographiePur)pddmodel, model.IdCategorie, true);
			else if(pddmodel is PDD_PlanchesPapeterie) m_Profil = new PlanchesPapeterieViewModel((PDD_PlanchesPapeterie)pddmodel, model.IdCategorie, true);
			else if(pddmodel is PDD_JeuxNonElectroniques) m_Profil = new JeuxNonElectroniquesViewModel((PDD_JeuxNonElectroniques)pddmodel, model.IdCategorie, true);
			else if(pddmodel is PDD_PackLibraire) m_Profil = new PackLibraireViewModel((PDD_PackLibraire)pddmodel, model.IdCategorie, true);
			else throw new Exception(string.Format("Type de modèle inconnu {0}", pddmodel == null ? "null" : pddmodel.GetType().ToString()));
			m_Model = model;
			// Forwarding under the single name "Profil" lets bindings on this item refresh
			// whenever any field of the profile changes.
			m_Profil.PropertyChanged += Profil_PropertyChanged;
		}
		private void Profil_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e){
			OnPropertyChanged("Profil");
		}
		public bool? ExecuteDialog(string title, double? width = null, double? height = null){
          // The dialog width is 870 for a PhysiqueLivres profile and 600 for every other profile.
          return EditDialogViewModel.ExecuteDialog("ProfilDescriptionPhysique", Profil, title, m_Profil is PhysiqueLivresViewModel ? 870:600, -1);
		}
		public ModeleBaseData Model{
			get{return m_Model;}
		}
		public ProfilDescriptionPhysiqueViewModel Profil{
			get{return m_Profil;}
		}

	}
}
