/*
 * Carries the counts returned with a lot search as a data contract: a TotalCount plus one
 * CountedId list for each Ventilation member of LotQuery, keyed by the non-nullable form of that
 * member's type. The parameterless constructor creates all six lists empty, while the totalCount
 * constructor leaves them null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.Lot
{
    [DataContract]
    public class LotVentilator
    {

		#region Constructeurs

        public LotVentilator()
        {
            this.IdType = new List<CountedId<byte>>();
            this.IdEtat = new List<CountedId<byte>>();
            this.IdPanier = new List<CountedId<int>>();
            this.IdUtilisateurCreation = new List<CountedId<int>>();
            // IdPoleRedaction is the only list whose key type is nullable, so its entries can
            // carry a null Int16.
            this.IdPoleRedaction = new List<CountedId<Int16?>>();
            this.DateLivraisonPrevue = new List<CountedId<DateTime>>();
        }

        public LotVentilator(int totalCount)
        {
            this.TotalCount = totalCount;
        }

        #endregion

        #region  Infos sur le découpage en pages

        [DataMember]
        public int TotalCount { get; private set; }

        #endregion

        #region Scoped Ventilations

        [DataMember]
        public IList<CountedId<byte>> IdType { get; set; }

        [DataMember]
        public IList<CountedId<byte>> IdEtat { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdPanier { get; set; }

		[DataMember]
		public IList<CountedId<int>> IdUtilisateurCreation { get; set; }

		[DataMember]
		public IList<CountedId<Int16?>> IdPoleRedaction { get; set; }

		[DataMember]
		public IList<CountedId<DateTime>> DateLivraisonPrevue { get; set; }

        #endregion
    }
}
