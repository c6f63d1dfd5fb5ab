/*
 * Carries the legal-actor reference lists as one serializable contract: commercial department
 * activities, publishing and main activities, legal categories, legal forms and author contract
 * types. Each list is either id-label pairs or a richer data record.
 */
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.ActeurJuridique
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<ActivitéDépartementCommercial>> ActivitéDépartementCommercialDataList { get; set; }

        [DataMember]
        public IList<ActiviteEditionData> ActiviteEditionDataList { get; set; }

        [DataMember]
        public IList<ActivitePrincipaleData> ActivitePrincipaleDataList { get; set; }

        /// <summary>
        /// Category ids are bytes, the same type as FormeJuridiqueData.IdCategorieJuridique.
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> CategorieJuridiqueList { get; set; }

        [DataMember]
        public IList<FormeJuridiqueData> FormeJuridiqueDataList { get; set; }

        [DataMember]
        public IList<IdLibelle<short>> TypeContratAuteurList { get; set; }
    }
}
