using System;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using System.Collections;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Shared.Comparers
{
	/// <summary>
	/// Pour comparer les appellation selon date (inverser la comparaison pour avoir un ordre décroissant).
	/// </summary>
	public class AppellationDateDebutDescComparer : IComparer<Appellation>
	{
		public static readonly AppellationDateDebutDescComparer Instance = new AppellationDateDebutDescComparer();


		public int Compare(Appellation x, Appellation y)
		{
            // Same object
			if (ReferenceEquals(x, y))
			{
				return 0;
			}

            // Ordre décroissant, donc - à l'extérieur
			string xSD = DateUtils.ConvertToSortable(x.DateDebut);
			string ySD = DateUtils.ConvertToSortable(y.DateDebut);

			// Negating the ascending comparison of the sortable date strings puts the most recent
			// start date first.
			return  - xSD.CompareTo(ySD);
		}

        private AppellationDateDebutDescComparer() { }
	}

}
