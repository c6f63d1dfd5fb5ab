/*
 * Carries a grouped edit over several ISU ids on top of ModificationGroupee: IdsIsu names the
 * targets, and the flux and the delivery date each travel with an Operation member beside their
 * value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot
{
    [DataContract]
    public class ModificationGroupeeIsu : ModificationGroupee
    {
        [DataMember]
        public ICollection<int> IdsIsu { get; set; }

        [DataMember]
        public Operation FluxChange { get; set; }

        [DataMember]
        public byte IdFlux { get; set; }

        [DataMember]
        public Operation DateLivraisonChange { get; set; }

        [DataMember]
        public DateTime? DateLivraison { get; set; }
    }
}
