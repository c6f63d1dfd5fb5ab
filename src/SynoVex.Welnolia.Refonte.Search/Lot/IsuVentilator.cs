/*
 * Carries the counts returned with an Isu search as a data contract: a TotalCount plus one list of
 * CountedId entries per breakdown, each sharing its name with a Ventilation member of IsuQuery.
 * The two constructors differ: the parameterless one creates all ten lists empty, and the one
 * taking totalCount sets only the count.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;

namespace SynoVex.Welnolia.Refonte.Search.Lot
{
    [DataContract]
    public class IsuVentilator
    {
        #region Constructeurs

        public IsuVentilator()
        {
            this.IdLot = new List<CountedId<int>>();
            this.IdDisponibilite = new List<CountedId<byte>>();
            this.DateParution = new List<CountedId<string>>();
            this.HasTDM = new List<CountedId<bool>>();
            this.HasCouverture = new List<CountedId<bool>>();
            this.HasCommunication = new List<CountedId<bool>>();
            // IdMarque entries wrap an IdLibelle<int> rather than a bare id, unlike the other
            // lists here.
            this.IdMarque = new List<CountedId<IdLibelle<int>>>();
            this.Distributeur = new List<CountedId<string>>();
            this.RaisonInaccessibilité = new List<CountedId<RaisonInaccessibilité>>();
            this.DateLivraison = new List<CountedId<string>>();
        }

        public IsuVentilator(int totalCount)
        {
            // No list is created here, so all ten stay null until assigned; a caller using this
            // constructor has to set each list it fills.
            this.TotalCount = totalCount;
        }

        #endregion

        #region  Infos sur le découpage en pages

        [DataMember]
        public int TotalCount { get; private set; }

        #endregion

        #region Scoped ventilations

        [DataMember]
        public IList<CountedId<int>> IdLot { get; set; }

        [DataMember]
        public IList<CountedId<byte>> IdDisponibilite { get; set; }

        [DataMember]
        public IList<CountedId<string>> DateParution { get; set; }

        [DataMember]
        public IList<CountedId<bool>> HasTDM { get; set; }

        [DataMember]
        public IList<CountedId<bool>> HasCouverture { get; set; }

        [DataMember]
        public IList<CountedId<bool>> HasCommunication { get; set; }

        [DataMember]
        public IList<CountedId<IdLibelle<int>>> IdMarque { get; set; }

        [DataMember]
        public IList<CountedId<string>> Distributeur { get; set; }

        [DataMember]
        public IList<CountedId<RaisonInaccessibilité>> RaisonInaccessibilité { get; set; }

        [DataMember]
        public IList<CountedId<string>> DateLivraison { get; set; }

        #endregion
    }
}
