/*
 * Describes a directed link from a parent IdActeurJuridique to a child one, with hierarchical and
 * capital flags, an optional Taux and an optional start date.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique
{
    [DataContract]
    public class LienRelationnel
    {
        [DataMember]
        public int IdActeurJuridiqueParent { get; private set; }

        [DataMember]
        public int IdActeurJuridiqueEnfant { get; private set; }
        
        [DataMember]
        public bool IsHierarchique { get; set; }

        [DataMember]
        public bool IsCapitalistique { get; set; }

        [DataMember]
        public byte? Taux { get; set; }

        [DataMember]
        public DateTime? DateDebut { get; set; }

        /// <summary>
        /// Both ids are fixed here and have private setters, so swapping parent and child means
        /// building a new link. Taux is not range-checked beyond what a byte allows.
        /// </summary>
        public LienRelationnel(int idActeurJuridiqueParent, int idActeurJuridiqueEnfant)
        {
            IdActeurJuridiqueParent = idActeurJuridiqueParent;
            IdActeurJuridiqueEnfant = idActeurJuridiqueEnfant;
        }
    }
}
