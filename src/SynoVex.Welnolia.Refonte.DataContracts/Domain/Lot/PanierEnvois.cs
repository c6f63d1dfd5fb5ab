/*
 * Holds the dispatch state of one basket: who validated the sending, the lots it contains and a
 * set of integer counters. IdPanier is fixed by the public constructor and otherwise only set
 * again by deserialization. The counters are plain ints, so any one that is not filled reads as 0.
 * They are grouped by a colour suffix (Rouge, Jaune, Incolore, Fonds) crossed with a prefix, with
 * separate sets for TDM and communication items. Nothing in the class computes them or checks them
 * against Lots.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot
{
    [DataContract]
    public class PanierEnvois : DomainBase
    {
        public PanierEnvois(int idPanier)
        {
            IdPanier = idPanier;
        }

        [DataMember]
        public int IdPanier
        {
            get;
            private set;
        }

        [DataMember]
        public QuandQui ValidationEnvois { get; set; } 

        /// <summary>
        /// Inside PanierEnvois the name Lot resolves to the nested class below, not to the
        /// enclosing namespace of the same name, so the element type here is PanierEnvois.Lot.
        /// </summary>
        [DataMember]
        public IList<Lot> Lots { get; set; }

        /// <summary>
        /// One lot of the basket at dispatch time. IdLot and IdPoleRedacteur are nullable, so a row
        /// can exist without either, while the two bool flags default to false when not set.
        /// </summary>
        [DataContract]
        public class Lot
        {
            [DataMember]
            public int? IdLot { get; set; }

            [DataMember]
            public short? IdPoleRedacteur { get; set; }

            [DataMember]
            public bool ContientTDM { get; set; }

            [DataMember]
            public bool ContientLivreEnCommunication { get; set; }

            [DataMember]
            public byte IdType { get; set; }

            [DataMember]
            public byte IdFlux { get; set; }

            [DataMember]
            public DateTime? DateLivraisonPrevue { get; set; }
        }

        [DataMember]
        public int TelemosRouge { get; set; }

        [DataMember]
        public int IDCRouge { get; set; }

        [DataMember]
        public int SYNOVEXRouge { get; set; }

        /// <summary>
        /// Only the Rouge colour has this fourth, Scan-prefixed counter besides the three prefixed
        /// ones.
        /// </summary>
        [DataMember]
        public int ScanRouge { get; set; }

        [DataMember]
        public int TelemosJaune { get; set; }

        [DataMember]
        public int IDCJaune { get; set; }

        [DataMember]
        public int SYNOVEXJaune { get; set; }

        [DataMember]
        public int TelemosIncolore { get; set; }

        [DataMember]
        public int IDCIncolore { get; set; }

        [DataMember]
        public int SYNOVEXIncolore { get; set; }

        [DataMember]
        public int TelemosFonds { get; set; }

        [DataMember]
        public int IDCFonds { get; set; }

        [DataMember]
        public int SYNOVEXFonds { get; set; }

        #region TDM

        /// <summary>
        /// Counters for table-of-contents items; some supplier names use the SYNOVEX prefix here
        /// instead of SYNOVEX.
        /// </summary>
        [DataMember]
        public int TDMFonds { get; set; }

        /// <summary>
        /// Unlike the Jaune and Incolore groups below, Rouge and Fonds have a single unprefixed TDM
        /// counter each.
        /// </summary>
        [DataMember]
        public int TDMRouge { get; set; }

        [DataMember]
        public int TelemosTDMJaune { get; set; }

        [DataMember]
        public int IDCTDMJaune { get; set; }

        [DataMember]
        public int BVDTDMJaune { get; set; }

        [DataMember]
        public int TelemosTDMIncolore { get; set; }

        [DataMember]
        public int IDCTDMIncolore { get; set; }

        [DataMember]
        public int BVDTDMIncolore { get; set; }

        #endregion

        #region Communication

        /// <summary>
        /// Communication counters follow the same layout: single COM and TDM_COM counters for Rouge
        /// and Fonds, and three prefixed counters for each Jaune and Incolore combination.
        /// </summary>
        [DataMember]
        public int COMRouge { get; set; }

        [DataMember]
        public int COMFonds { get; set; }

        [DataMember]
        public int TelemosTDMComIncolore { get; set; }

        [DataMember]
        public int IDCTDMComIncolore { get; set; }

        [DataMember]
        public int BVDTDMComIncolore { get; set; }

        [DataMember]
        public int TDM_COMRouge { get; set; }

        [DataMember]
        public int TDM_COMFonds { get; set; }

        [DataMember]
        public int TelemosTDMComJaune { get; set; }

        [DataMember]
        public int IDCTDMComJaune { get; set; }

        [DataMember]
        public int BVDTDMComJaune { get; set; }

        [DataMember]
        public int TelemosComIncolore { get; set; }

        [DataMember]
        public int IDCComIncolore { get; set; }

        [DataMember]
        public int SYNOVEXComIncolore { get; set; }

        [DataMember]
        public int TelemosComJaune { get; set; }

        [DataMember]
        public int IDCComJaune { get; set; }

        [DataMember]
        public int SYNOVEXComJaune { get; set; }

        #endregion
    }
}
