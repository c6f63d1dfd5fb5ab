/*
 * Four members with implicit values 0 to 3 in declaration order; reordering changes their numbers.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer
{
  public enum TableClose
  {
    Systeme_Utilisateur,
		Indexations,
		Global,
		DescriptionPhysique
  }
}
