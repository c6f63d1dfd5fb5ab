using System;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
	/// <summary>
	/// Event data that tells listeners what changed and which title block to select or drop
	/// afterwards.
	/// </summary>
	public class ExtraInfo : EventArgs
	{
		/// <summary>
		/// When null, no block is selected by id; the two flags below can select the last title
		/// instead.
		/// </summary>
		public Int64? SelectIdBlocTitre { get; set; }
		public Boolean SelectLastTitreEnsemble { get; set; }
		public Boolean SelectLastTitreContenu { get; set; }

		public Int64? DeletedIdBlocTitre { get; set; }

		public enum ChangeType { Default, LinkedToOeuvre, LinkedToRevue, LinkedToEnregistrement, RééditionEnregistrement, CréerUnVolumeEnregistrement, CopierAutreÉditionEnregistrement, StartEdit, TitresValidated, CancelledEditTitres, Unlinked, AssignedRedacteur, ConvertedToOeuvre, ConvertedToRevue, ConvertedToProduit, FicheValidated, CommercialisationPar, FicheStateChanged,
			// added for the record card of the UserInterface part, which names them: a stale record reloaded whole, the record dialog closing, the summary's follow-ups
			UpdateFailed, GroupeCreated, GroupeExists, IsuDeleted, SynthesePostChangeOeuvreProduit, SynthesePostDeleteIndexation, SynthesePostAddIndexation, SynthesePostAddOeuvreProduitValidation, SynthesePostAddOeuvreProduitParent, SynthesePostActivateOeuvreOrProduit, SynthesePostLinkEnregistrement, SynthesePostActivateRevue, SynthesePostActivateProduit }

		public ChangeType Change { get; set; }

		public Boolean WillClose { get; set; }
	}
}
