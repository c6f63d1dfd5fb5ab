/*
 * Checks whether a title rank is allowed for the given control action type or types.
 */
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Shared
{
	public static class FicheDialogue
	{
		/// <summary>
		/// Every type must accept the rank, so an empty sequence accepts any rank.
		/// </summary>
		public static bool IsRangTitreValid(IEnumerable<short> idTypeControleAction, short? rangTitre)
		{
			// Pour les contrôles CLI qui supportent plusieurs types de controle
			return idTypeControleAction.All(id => IsRangTitreValid(id, rangTitre));
		}

		/// <summary>
		/// Four problem types require a rank, three revue types require exactly 0, and every other
		/// type requires no rank.
		/// </summary>
		public static bool IsRangTitreValid(short idTypeControleAction, short? rangTitre)
		{
			switch (idTypeControleAction)
			{
				case Constants.Systeme.TypeControleAction.FdCProblemeAuteur: // 1040
				case Constants.Systeme.TypeControleAction.FdCProblemeTitre: // 1043 
				case Constants.Systeme.TypeControleAction.FdCProblemeLienOeuvre: // 1182
				case Constants.Systeme.TypeControleAction.FdCProblemeMentions: // 1183 
					return rangTitre.HasValue;

				case Constants.Systeme.TypeControleAction.FdCRevueProblemeSerie: // 1177
				case Constants.Systeme.TypeControleAction.FdCRevueProblemeTitre: // 1178
				case Constants.Systeme.TypeControleAction.FdCRevueProblemeAuteur: // 1179
					return rangTitre == 0; // Toujours nul, même s'il est en lecture seule.

				default:
					return rangTitre == null;
			}
		}
	}
}
