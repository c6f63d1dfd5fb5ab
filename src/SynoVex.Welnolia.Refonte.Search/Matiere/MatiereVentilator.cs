/*
 * Carries the counts returned with a Matiere search as a data contract, also marked Serializable:
 * a TotalCount and CountedId lists for IdCategorie, IsComposite, IsRapproché and Source.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Search.Matiere
{
    [Serializable]
    [DataContract]
    public class MatiereVentilator
    {
        #region Constructors

        public MatiereVentilator()
        {
            this.IdCategorie = new List<CountedId<byte>>();
            this.IsComposite = new List<CountedId<bool>>();
            this.IsRapproché = new List<CountedId<bool>>();
            this.Source = new List<CountedId<byte>>();
        }

        /// <summary>
        /// This constructor sets only TotalCount and leaves all four lists null; the parameterless
        /// one creates them empty.
        /// </summary>
        public MatiereVentilator(int totalCount)
        {
            this.TotalCount = totalCount;
        }

        #endregion

        #region  Infos sur le découpage en pages

        /// <summary>
        /// TotalCount has a private setter, so only the constructor or the serializer fixes it.
        /// </summary>
        [DataMember]
        public int TotalCount { get; private set; }

        #endregion

        #region Scoped Ventilations

        [DataMember]
        public IList<CountedId<byte>> IdCategorie { get; set; }

        [DataMember]
        public IList<CountedId<bool>> IsComposite { get; set; }

        [DataMember]
        public IList<CountedId<bool>> IsRapproché { get; set; }

        [DataMember]
        public IList<CountedId<byte>> Source { get; set; }

        #endregion

    }
}
