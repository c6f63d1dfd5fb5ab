namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  /// <summary>
  /// Combines state, status, source and a byte ObvoLio link level on top of creation and update
  /// tracking.
  /// </summary>
  public interface IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio : IEntityReservoir
	{
		byte IdEtat { get; set; }
		byte IdStatut { get; set; }
		byte IdSource { get; set; }
  byte NiveauLiaisonObvoLio { get; set; }
	}
}
