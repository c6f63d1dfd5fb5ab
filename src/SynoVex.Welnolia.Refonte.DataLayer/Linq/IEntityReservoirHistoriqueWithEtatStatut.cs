/*
 * Same history shape as the IdEtat variant, adding an optional byte IdStatut; no inheritance links
 * them.
 */
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	public interface IEntityReservoirHistoriqueWithEtatStatut
	{
    int Id { get; set; }
    DateTime Quand { get; set; }
    int IdUtilisateur { get; set; }
    byte? IdEtat { get; set; }
    byte? IdStatut { get; set; }
	}
}
