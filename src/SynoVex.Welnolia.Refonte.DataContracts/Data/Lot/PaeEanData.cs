/*
 * Has the same shape as LotEANData for one EAN: segment, brands, records, lot and basket links,
 * and a cover found via the EAN. Its brand entries are richer, adding an address and full brand
 * data. Its record entries are slimmer, without the summary and publication date fields. Its
 * nested types are separate from those of LotEANData even where identical, so values cannot be
 * assigned across the two.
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
    public class PaeEANData
    {
        /// <summary>
        /// Sets nothing, so every list and reference starts null until filled.
        /// </summary>
        public PaeEANData()
        {
        }

        /// <summary>
        /// Adds Adresse and MarqueData to the two members found in
        /// LotEANData.MarqueLibellePerimetreData.
        /// </summary>
        [DataContract]
        public class MarqueLibellePerimetreData
        {
            [DataMember]
            public IdLibelle<Int32> Libelle { get; set; }
            [DataMember]
            public PerimetreData Perimetre { get; set; }
            [DataMember]
            public Adresse Adresse { get; set; }
            [DataMember]
            public MarqueData Data { get; set; }
        }

        /// <summary>
        /// Same flags as LotEANData.EnregistrementData, without isMissingResume and DatesParution.
        /// </summary>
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
            [DataMember]
            public Int32? IdRedacteurLivreEnMain { get; set; }
            [DataMember]
            public Byte IdSource { get; set; }
            [DataMember]
            public Byte IdFournisseur { get; set; }
        }

        /// <summary>
        /// Hides the outer Lot.LotData inside this class, so LotsList holds these three-field
        /// entries.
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
