/*
 * Carries one basket: its fixed id and QuandQui stamps for creation and for the CCRE, sending and
 * scan validations. It counts lots and EANs against how many were scanned and lists the unscanned
 * EANs in one string. It also holds content counters, a reason for non-validation and a summary of
 * its ISUs.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    [DataContract]
    public class PanierData
    {
        /// <summary>
        /// IdPanier has a private setter, so outside this class only this constructor sets it;
        /// deserialization restores it without calling the constructor.
        /// </summary>
        public PanierData(Int32 idPanier)
        {
            IdPanier = idPanier;
        }

        /// <summary>
        /// Smaller than LotData.LocalIsuData because it has no QuandScan, and it is a distinct type
        /// despite the same name.
        /// </summary>
        [DataContract]
        public class LocalIsuData
        {
            public LocalIsuData(Int32 idIsu)
            {
                IdIsu = idIsu;
            }

            [DataMember]
            public Int32 IdIsu { get; private set; }
            [DataMember]
            public String EanNatif { get; set; }
            [DataMember]
            public String Marques { get; set; }
        }

        [DataMember]
        public Int32 IdPanier { get; private set; }
        [DataMember]
        public QuandQui Creation { get; set; }
        [DataMember]
        public QuandQui ValidationCCRE { get; set; }
        [DataMember]
        public QuandQui ValidationEnvois { get; set; }
        [DataMember]
        public QuandQui ValidationSCAN { get; set; }
        /// <summary>
        /// Scanned counts sit next to their totals, for example NbLot 5 with NbLotScanne 3; nothing
        /// here keeps a scanned count at or below its total.
        /// </summary>
        [DataMember]
        public Int32 NbLot { get; set; }
        [DataMember]
        public Int32 NbLotScanne { get; set; }
        [DataMember]
        public Int32 NbEAN { get; set; }
        [DataMember]
        public Int32 NbEANScanne { get; set; }
        [DataMember]
        public String EANNonScanne { get; set; }
        [DataMember]
        public Int32 NbTDM { get; set; }
        [DataMember]
        public Int32 NbCouverture { get; set; }
        [DataMember]
        public Int32 NbCommunication { get; set; }
        [DataMember]
        public String RaisonNonValidation { get; set; }
        [DataMember]
        public IList<LocalIsuData> Isus { get; set; }

    }
}
