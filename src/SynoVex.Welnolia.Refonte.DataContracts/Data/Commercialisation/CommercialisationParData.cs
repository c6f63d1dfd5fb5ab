/*
 * Carries commercialisation links in three groups: the entity's own links, then inherited and
 * consolidated links, each grouped under the EntiteReferenceLibelle they belong to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation
{
	[DataContract]
	public class CommercialisationParData
	{
		[DataMember]
		public IList<LienCommercialisationPar> LiensPropres { get; set; }

		[DataMember]
		public IList<Tuple<EntiteReferenceLibelle, IList<LienCommercialisationPar>>> LiensHerites { get; private set; }

		[DataMember]
		public IList<Tuple<EntiteReferenceLibelle, IList<LienCommercialisationPar>>> LiensConsolides { get; private set; }

		/// <summary>
		/// Only the two grouped lists start empty; LiensPropres stays null until a caller assigns
		/// it.
		/// </summary>
		public CommercialisationParData()
		{
			LiensHerites = new List<Tuple<EntiteReferenceLibelle, IList<LienCommercialisationPar>>>();
			LiensConsolides = new List<Tuple<EntiteReferenceLibelle, IList<LienCommercialisationPar>>>();
		}
	}
}
