/*
 * Compares two TitreForme_Exposition records by content. They match when their Titre XML trees are
 * deeply equal and CollectionUtils.CompareContents returns 0 for their lists of organising
 * collectivité ids. GetHashCode starts from the XNodeEqualityComparer hash of Titre and folds in
 * those same ids.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.TitreFormeHelpers
{
    [Obsolete("Not used yet, but could be useful one day")]
    public class ExpositionContentEqualityComparer : IEqualityComparer<TitreForme_Exposition>
    {
        [Obsolete("Don't use this: m_XNodeEqualityComparer.GetHashCode is not guaranteed to be thread-safe")]
        public static readonly ExpositionContentEqualityComparer Instance;


        //---------------------
        // Implements IEqualityComparer<TitreForme_Exposition>

        public bool Equals(TitreForme_Exposition dbExposition1, TitreForme_Exposition dbExposition2)
        {
            // Les titres des collectivités sont équivalents si ce sont les mêmes collectivités
            // (les dates de versement ne sont pas importantes ici)
            if (!XNode.DeepEquals(dbExposition1.Titre, dbExposition2.Titre))
                return false;

            // Each link row is reduced to its IdCollectivite. Both sequences are lazy, so they are
            // only enumerated when CompareContents reads them.
            IEnumerable<int> idColl1Enumerable = from tflco in dbExposition1.TitreForme_LiaisonCollectiviteOrganisatrice
                                                 select tflco.IdCollectivite;

            IEnumerable<int> idColl2Enumerable = from tflco in dbExposition2.TitreForme_LiaisonCollectiviteOrganisatrice
                                                 select tflco.IdCollectivite;

            // Renvoyer vrai si les énumérables sont égaux
            return CollectionUtils.CompareContents(idColl1Enumerable, idColl2Enumerable) == 0;
        }


        public int GetHashCode(TitreForme_Exposition dbExposition)
        {
            int res = m_XNodeEqualityComparer.GetHashCode(dbExposition.Titre);
            foreach (var tflco in dbExposition.TitreForme_LiaisonCollectiviteOrganisatrice)
            {
                unchecked
                {
                    // Each id is folded in as res = res*13 + id, wrapping on overflow. For
                    // example, seed 5 with ids 2 then 3 gives (5*13+2)*13+3 = 874, so the result
                    // depends on the order of the links.
                    res *= 13;
                    res += tflco.IdCollectivite;
                }
            }
            return res;
        }


        /// <summary>
        /// Created with each comparer object and read only by GetHashCode.
        /// </summary>
        readonly XNodeEqualityComparer m_XNodeEqualityComparer = new XNodeEqualityComparer();
    }
}
