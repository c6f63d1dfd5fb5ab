/*
 * Holds the full detail of one lot for transfer over a data contract. It has a fixed id, id-label
 * pairs for category, type and state, its basket, and a QuandQui stamp per workflow step. It also
 * carries publication and delivery dates, the poles involved, counters and the ISUs it contains.
 * Nothing here computes or checks values, so counters and lists hold whatever the builder of the
 * object assigns. The nested LocalIsuData gives each ISU a compact summary.
 */
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    [DataContract]
    public class LotData
    {
        /// <summary>
        /// IdLot has a private setter, so outside the class only this constructor sets it; the data
        /// contract serializer still restores it on deserialization without running this
        /// constructor.
        /// </summary>
        public LotData(Int32 idLot)
        {
            IdLot = idLot;
        }

        /// <summary>
        /// Per-lot ISU summary; PanierData declares its own LocalIsuData without QuandScan, so the
        /// two are distinct types and cannot be assigned to each other.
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
            [DataMember]
            public DateTime? QuandScan { get; set; }
        }

        [DataMember]
        public Int32 IdLot { get; private set; }
        [DataMember]
        public IdLibelle<Byte> Categorie { get; set; }
        [DataMember]
        public IdLibelle<Byte> Type { get; set; }
        /// <summary>
        /// IdPanier and PanierData are independent members: either may be null, and nothing here
        /// keeps IdPanier equal to PanierData.IdPanier.
        /// </summary>
        [DataMember]
        public Int32? IdPanier { get; set; }
        [DataMember]
        public PanierData PanierData { get; set; }
        [DataMember]
        public IdLibelle<Byte> Etat { get; set; }
        /// <summary>
        /// Each QuandQui member stands for the step it is named after; none are set here, so any of
        /// them can be null.
        /// </summary>
        [DataMember]
        public QuandQui Creation { get; set; }
        [DataMember]
        public String Emetteur { get; set; }
        [DataMember]
        public String Commentaire { get; set; }
        [DataMember]
        public QuandQui Nommage { get; set; }
        [DataMember]
        public QuandQui ValidationCRE { get; set; }
        [DataMember]
        public QuandQui ValidationSCAN { get; set; }
        [DataMember]
        public QuandQui ImportImages { get; set; }
        [DataMember]
        public QuandQui ImportXML { get; set; }
        [DataMember]
        public QuandQui ValidationCOE { get; set; }
        [DataMember]
        public QuandQui ValidationCRED { get; set; }
        [DataMember]
        public QuandQui ValidationRED { get; set; }
        [DataMember]
        public QuandQui ValidationCCRE { get; set; }
        /// <summary>
        /// Min and max publication dates are separate nullable values; nothing here keeps
        /// DateParutionMin at or before DateParutionMax.
        /// </summary>
        [DataMember]
        public DateTime? DateParutionMin { get; set; }
        [DataMember]
        public DateTime? DateParutionMax { get; set; }
        [DataMember]
        public DateTime? DateLivraisonPrevue { get; set; }
        [DataMember]
        public DateTime? DateLivraison { get; set; }
        [DataMember]
        public IdLibelle<Int16> PoleRedacteur { get; set; }
        [DataMember]
        public IdLibelle<Int16> PoleScan { get; set; }
        [DataMember]
        public IdLibelle<Int16> PoleSaisie { get; set; }
        [DataMember]
        public DateTime? DateEmbargo { get; set; }
        /// <summary>
        /// NbNotice is a plain count and is not derived from Isus, so the two can disagree if only
        /// one is set.
        /// </summary>
        [DataMember]
        public Int32 NbNotice { get; set; }
        [DataMember]
        public IList<LocalIsuData> Isus { get; set; }
        [DataMember]
        public Int32 NbTDM { get; set; }
        [DataMember]
        public Int32 NbCouverture { get; set; }
        [DataMember]
        public Int32 NbCommunication { get; set; }
        [DataMember]
        public Byte IdFlux { get; set; }
        [DataMember]
        public String Circuit { get; set; }
        /// <summary>
        /// Holds non-nullable ints, whereas LotListData.IdUtilisateurRedacteur holds Int32?, so
        /// copying between them needs a conversion.
        /// </summary>
        [DataMember]
        public List<int> IdUtilisateurRedacteur { get; set; } // Liste d'utilisateur
    }
}
