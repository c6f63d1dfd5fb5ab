/*
 * Carries the counts returned with a Panier search: a TotalCount and one CountedId list matching
 * PanierQuery's VentilationIdUtilisateurCreation.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.Lot
{
    [DataContract]
    public class PanierVentilator
    {
        #region Constructeurs

        public PanierVentilator()
        {
            this.IdUtilisateurCreation = new List<CountedId<int>>();
        }

        public PanierVentilator(int totalCount)
        {
            // Only TotalCount is set here; IdUtilisateurCreation stays null until assigned,
            // whereas the parameterless constructor creates it empty.
            this.TotalCount = totalCount;
        }

        #endregion

        #region  Infos sur le découpage en pages

        [DataMember]
        public int TotalCount { get; private set; }

        #endregion

        #region Scoped ventilations

        [DataMember]
        public IList<CountedId<int>> IdUtilisateurCreation { get; set; }

        #endregion
    }
}
