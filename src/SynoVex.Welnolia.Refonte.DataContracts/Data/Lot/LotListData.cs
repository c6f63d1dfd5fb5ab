/*
 * Summarizes one lot for list display as an entity reference of type IdLot. It uses raw ids for
 * category, type, state and poles instead of the id-label pairs used by LotData. It also carries
 * the creation stamp, issuer, counters, delivery dates, flow, basket and editor users.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    [DataContract]
    public class LotListData : EntiteReferenceLibelle
    {
        /// <summary>
        /// The same id feeds both the base reference and IdLot, and the base gets no label here.
        /// </summary>
        public LotListData(Int32 id) : base(Constants.Global.TypeEntite.IdLot, id, null)
        {
            IdLot = id;
        }

        [DataMember]
        public Int32 IdLot { get; set; }
        [DataMember]
        public Byte IdCategorie { get; set; }
        [DataMember]
        public Byte IdType { get; set; }
        [DataMember]
        public Byte IdEtat { get; set; }
        [DataMember]
        public QuandQui Creation { get; set; }
        [DataMember]
        public String Emetteur { get; set; }
        [DataMember]
        public Int32 NbNotice { get; set; }
        [DataMember]
        public Int16? IdPoleRedacteur { get; set; }
        [DataMember]
        public Int16? IdPoleScan { get; set; }
        [DataMember]
        public Int16? IdPoleSaisie { get; set; }
        [DataMember]
        public DateTime? DateLivraisonPrevue { get; set; }
        [DataMember]
        public DateTime? DateLivraison { get; set; }
        [DataMember]
        public Int32 NbTDM { get; set; }
        [DataMember]
        public Int32 NbCouverture { get; set; }
        [DataMember]
        public Int32 NbCommunication { get; set; }
        [DataMember]
        public Byte IdFlux { get; set; }
        [DataMember]
        public Int32? IdPanier { get; set; }
        /// <summary>
        /// Entries are Int32?, so the list may contain nulls, unlike the List&lt;int&gt; on
        /// LotData.
        /// </summary>
        [DataMember]
        public List<Int32?> IdUtilisateurRedacteur { get; set; } // Liste d'utilisateur
    }
}
