/*
 * Holds the TypeControleAction table, a FicheDialogue view filtered from it by a fixed id set, and
 * a set-based IsTypeControleActionBlocant check; a subclass fills the protected volatile fields.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
	public abstract class ControleActionTableData
	{

		protected volatile CodeLibelleData<short> typeControleAction;
		public CodeLibelleData<short> TypeControleAction { get { return typeControleAction; } }

		private static readonly HashSet<short> idFicheDialogue = new HashSet<short>
		{
			1015,
			1025,
			1026,
			1027,
			1028,
			1029,
			1176,
			1032,
			1033,
			1034,
			1037,
			1040,
			1042,
			1043,
			1177,
			1178,
			1179,
			1181,
			1182,
			1183,
			1184
		};
		/// <summary>
		/// Rebuilt on every read. It keeps the entries whose id is in idFicheDialogue and sorts
		/// them by label, so ids absent from TypeControleAction simply do not appear.
		/// </summary>
		public CodeLibelleData<short> TypeControleActionFicheDialogue
		{
			get
			{
				return new CodeLibelleData<short>(
					TypeControleAction.List.Where(tca => idFicheDialogue.Contains(tca.Id)).OrderBy(tca => tca.Libelle)
				);
			}
		}

		public bool IsTypeControleActionBlocant(short id)
		{
			return typeControleActionBlocant.Contains(id);
		}

		protected volatile ISet<short> typeControleActionBlocant;
	}
}
