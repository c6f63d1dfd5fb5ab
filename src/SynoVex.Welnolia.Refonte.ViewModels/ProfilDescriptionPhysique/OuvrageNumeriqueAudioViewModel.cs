/*
 * An audio variant of the digital-work view model that adds nothing; it passes the model, category
 * id and forModel flag straight to its base.
 */
using SynoVex.Welnolia.Refonte.Constants;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.DescriptionPhysiqueData;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.ProfilDescriptionPhysique
{
	public class OuvrageNumeriqueAudioViewModel : OuvrageNumeriqueViewModel
	{
		public OuvrageNumeriqueAudioViewModel(PDD_OuvrageNumerique model, short idCategorie, bool forModel)
			: base(model, idCategorie, forModel)
		{
		}
	}
}
