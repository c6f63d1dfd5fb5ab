/*
 * Describes what is known about one EAN: its segment, its brands with their perimeters, and its
 * records with flags for cover, cancellation, embargo, accessibility and in-hand status. It also
 * lists the lots and baskets the EAN appears in, plus a cover found through the EAN. The nested
 * types are small per-item views held by the lists of this class.
 */
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    [DataContract]
    public class LotEANData
    {
        [DataContract]
        public class MarqueLibellePerimetreData
        {
            [DataMember]
            public IdLibelle<Int32> Libelle { get; set; }
            [DataMember]
            public PerimetreData Perimetre { get; set; }
        }

        [DataContract]
        public class EnregistrementData 
        {
            [DataMember]
            public Int32 IdEnregistrement { get; set; }
            [DataMember]
            public Boolean HasCouverture { get; set; }
            [DataMember]
            public Boolean ParutionAnnulee { get; set; }
            [DataMember]
            public Boolean HasDateEmbargo { get; set; }
            [DataMember]
            public Boolean EmpecherAccessibilite { get; set; }
            [DataMember]
            public Boolean LivreEnMain { get; set; }
            /// <summary>
            /// Nullable and independent of LivreEnMain; nothing here ties the two together.
            /// </summary>
            [DataMember]
            public Int32? IdRedacteurLivreEnMain { get; set; }
            [DataMember]
            public Byte IdSource { get; set; }
            [DataMember]
            public Byte IdFournisseur { get; set; }
            /// <summary>
            /// DataMember sets no Name, so this lowercase name is also the serialized member name,
            /// and renaming the property changes the contract.
            /// </summary>
            [DataMember]
            public Boolean isMissingResume { get; set; }
            [DataMember]
            public DateTime? DatesParution { get; set; }
        }

        /// <summary>
        /// This nested LotData hides the outer Lot.LotData class inside LotEANData, so LotsList
        /// below holds these three-field entries, not full lot details.
        /// </summary>
        [DataContract]
        public class LotData
        {
            [DataMember]
            public Int32 Id { get; set; }
            [DataMember]
            public Byte IdCategorie { get; set; }
            [DataMember]
            public Int32 IdUtilisateurCRE { get; set; }
        }

        [DataMember]
        public String Ean { get; set; }
        [DataMember]
        public String Segment { get; set; }
        [DataMember]
        public IList<MarqueLibellePerimetreData> MarquesList { get; set; }
        [DataMember]
        public IList<EnregistrementData> EnregistrementsList { get; set; }
        /// <summary>
        /// IdLot and IdPanier are single optional ids that sit beside the LotsList and PaniersList
        /// collections; nothing here keeps them consistent.
        /// </summary>
        [DataMember]
        public Int32? IdLot { get; set; }
        [DataMember]
        public Int32? IdPanier { get; set; }
        [DataMember]
        public IList<LotData> LotsList { get; set; }
        [DataMember]
        public IList<Int32> PaniersList { get; set; }
        [DataMember]
        public CouvertureData CouvertureViaEan { get; set; }
    }
}
