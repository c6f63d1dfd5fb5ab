/*
 * Members reuse the Categorie byte constants, so a cast maps each code to its matching member.
 */
namespace SynoVex.Welnolia.Refonte.Constants.Oeuvre
{
    public enum CatégorieEnum
    {
        Inconnu = Categorie.IdInconnu,
        Simple = Categorie.IdOS,
        OCT = Categorie.IdOCT,
        OPP = Categorie.IdOPP
    }
}
