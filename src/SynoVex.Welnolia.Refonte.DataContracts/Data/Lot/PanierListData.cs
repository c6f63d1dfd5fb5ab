/*
 * Carries one basket as a serializable list row, with no behaviour of its own. The constructor
 * passes the basket id to the base entity reference with a null label, and every other member is a
 * plain data member that the caller fills in after construction.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    /// <summary>
    /// Basket row for lists; the base reference uses kind 30.
    /// </summary>
    [DataContract]
    public class PanierListData : EntiteReferenceLibelle
    {
        public PanierListData(Int32 id) : base(Constants.Global.TypeEntite.IdPanier, id, null)
        {
            // The id is copied from the base reference at construction, but stays settable.
            IdPanier = id;
        }

        [DataMember]
        public Int32 IdPanier { get; set; }
        [DataMember]
        public QuandQui Creation { get; set; }
        [DataMember]
        public QuandQui ValidationCCRE { get; set; }
        [DataMember]
        public QuandQui ValidationEnvois { get; set; }
        [DataMember]
        public QuandQui ValidationSCAN { get; set; }
        /// <summary>
        /// Each count is set on its own, so the type does not check NbLotScanne against NbLot or
        /// NbEANScanne against NbEAN.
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
        public Int32 NbTDM { get; set; }
        [DataMember]
        public Int32 NbCouverture { get; set; }
        [DataMember]
        public Int32 NbCommunication { get; set; }
        /// <summary>
        /// This is a single String rather than a list, so any number of values travel packed in one
        /// text field.
        /// </summary>
        [DataMember]
        public String EANNonScanne { get; set; }
    }
}
