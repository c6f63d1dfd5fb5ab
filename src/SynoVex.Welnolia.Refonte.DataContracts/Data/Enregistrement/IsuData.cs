/*
 * Extends EnregistrementData with the ISU-level details of one item: its own id and number, lot
 * and carton, pole, marque, native EAN, planned and actual delivery dates, redactor and type.
 * ServerCreate is the only way to build one, because the constructor is private. It passes
 * idEnregistrement up to the protected base constructor, so the inherited IdEnregistrement and
 * EntiteReference point at the enregistrement. IdIsu keeps the separate ISU id.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class IsuData : EnregistrementData
    {
        /// <summary>
        /// Emetteur is a public field rather than a property; DataMember serializes it all the
        /// same.
        /// </summary>
        [DataMember]
        public String Emetteur;

        [DataMember]
        public int IdIsu { get; private set; }

        [DataMember]
        public String NoCalipseIsu { get; set; }

        [DataMember]
        public bool IsFiche { get; set; }

        [DataMember]
        public bool IsLinked { get; set; }

        [DataMember]
        public int? IdLot { get; set; }

        [DataMember]
        public byte? IdTypeLot { get; set; }

        [DataMember]
        public IdLibelle<int> Carton { get; set; }

        [DataMember]
        public IdLibelle<short> Pole { get; set; }

        [DataMember]
        public IdLibelle<int> IsuMarque { get; set; }

        [DataMember]
        public String EanNatif { get; set; }

        [DataMember]
        public DateTime QuandLivraisonPrevu { get; set; }

        [DataMember]
        public DateTime? QuandLivraison { get; set; }

        [DataMember]
        public IdLibelle<int> UtilisateurRedacteur { get; set; }

        [DataMember]
        public byte? IdTypeEnregistrement { get; set; }

        [DataMember]
        public String LibelleTypeEnregistrement { get; set; }

        [DataMember]
        public double? UO { get; set; }

        public static IsuData ServerCreate(int idIsu, int idEnregistrement)
        {
            return new IsuData(idIsu, idEnregistrement);
        }

        private IsuData(int idIsu, int idEnregistrement)
            : base(idEnregistrement)
        {
            this.IdIsu = idIsu;
        }
    }
}
