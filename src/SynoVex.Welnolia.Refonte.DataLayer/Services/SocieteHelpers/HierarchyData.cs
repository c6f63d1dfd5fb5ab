using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
	/// <summary>
	/// Contient la hierarchie d'une entité
	/// </summary>
	/// <typeparam name="TPayload">Type des payload des nodes</typeparam>
	internal class HierarchyData<TPayload>
	{
		/// <summary>
		/// Parents de <see cref="Me" />. La liste *peut-être vide*.
		/// </summary>
		public IList<HierarchyNode<TPayload>> Parents { get; private set; }

		/// <summary>
		/// Noeud dont on a récupéré la hiérarchie.
		/// </summary>
		public HierarchyNode<TPayload> Me { get; internal set; }

		internal HierarchyData()
		{
			// Parents starts as an empty list, so series and records, which never climb, return an
			// empty list rather than null.
			Parents = new List<HierarchyNode<TPayload>>();
		}
	}//class
}//ns
