/*
 * Compares TitreForme_TitreForme rows by the fields that identify them within their category. Two
 * rows can only match if they have the same IdCategorie; after that, Exposition rows compare
 * IdCollectiviteAccueil and Ville, Traite rows compare Ville and Date, and Melanges rows compare
 * IdPersonne. GetHashCode reads the same fields for each category. Any other category makes both
 * methods throw InvalidOperationException. The constructor is private, so the shared Instance is
 * the only object of this type.
 */
using System;
using System.Collections.Generic;

using TitreForme = SynoVex.Welnolia.Refonte.Constants.TitreForme;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.TitreFormeHelpers
{
    public class TitreFormeContentEqualityComparer : IEqualityComparer<TitreForme_TitreForme>
    {
        public static readonly TitreFormeContentEqualityComparer Instance = new TitreFormeContentEqualityComparer();


        //---------------------
        // Implements IEqualityComparer<TitreForme_TitreForme>

        public bool Equals(TitreForme_TitreForme dbTitreForme1, TitreForme_TitreForme dbTitreForme2)
        {
            // Checking the category first also means both rows take the same switch branch below,
            // so the branch only needs to read fields that matter for that category.
            if (dbTitreForme1.IdCategorie != dbTitreForme2.IdCategorie)
                return false;

            switch ((TitreForme.Categorie)dbTitreForme1.IdCategorie)
            {
                case TitreForme.Categorie.Exposition:
                    if (dbTitreForme1.IdCollectiviteAccueil != dbTitreForme2.IdCollectiviteAccueil)
                        return false;
                    if (dbTitreForme1.Ville != dbTitreForme2.Ville)
                        return false;
                    return true;

                case TitreForme.Categorie.Traite:
                    if (dbTitreForme1.Ville != dbTitreForme2.Ville)
                        return false;
                    if (dbTitreForme1.Date != dbTitreForme2.Date)
                        return false;
                    return true;

                case TitreForme.Categorie.Melanges:
                    if (dbTitreForme1.IdPersonne != dbTitreForme2.IdPersonne)
                        return false;
                    return true;

                default:
                    throw new InvalidOperationException();
            }
        }


        public int GetHashCode(TitreForme_TitreForme dbTitreForme)
        {
            // The category is scaled by 97 before the field values are added. For example,
            // IdCategorie 3 plus an added field value of 10 gives 3*97+10 = 301.
            int res = dbTitreForme.IdCategorie * 97;
            switch ((TitreForme.Categorie)dbTitreForme.IdCategorie)
            {
                case TitreForme.Categorie.Exposition:
                    // .Value requires IdCollectiviteAccueil to be set on Exposition rows; a null
                    // throws InvalidOperationException.
                    res += dbTitreForme.IdCollectiviteAccueil.Value;
                    res += dbTitreForme.Ville.GetHashCode();
                    return res;

                case TitreForme.Categorie.Traite:
                    res += dbTitreForme.Ville.GetHashCode();
                    res += dbTitreForme.Date.GetHashCode();
                    return res;

                case TitreForme.Categorie.Melanges:
                    // IdPersonne must be set on Melanges rows, since .Value throws
                    // InvalidOperationException on null.
                    res += dbTitreForme.IdPersonne.Value;
                    return res;

                default:
                    throw new InvalidOperationException();
            }
        }


        /// <summary>
        /// The comparer has no instance fields, so the single Instance can be shared by all
        /// callers.
        /// </summary>
        private TitreFormeContentEqualityComparer()
        {
        }
    }
}
