/*
 * Event arguments a sub-view returns to tell the edit sheet what kind of change it saved, with
 * optional ids.
 */
using System;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	class FicheChangedExtraInfo : EventArgs
	{
		public ChangeType Change;

		/// <summary>
		/// Null unless set by the code that reports the change.
		/// </summary>
		public int? IdCreatedExNihilo;
		public int? IdAddedMarque;

		public enum ChangeType
		{
			CreatedExNihilo,
			UpdatedMoyenDeLiaison,
			UpdatedLienContact,
			UpdatedCommercialisation,
			UpdatedCommercialisationPar,
			AddedMarque,
			CreatedDepartementCommercial,
			UpdatedSegment,
			ToggledActivitéCommerciale,
			RachatMarque,
		}
	}
}
