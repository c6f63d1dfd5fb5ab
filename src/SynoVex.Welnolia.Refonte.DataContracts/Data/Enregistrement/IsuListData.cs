/*
 * List-row contract for one ISU, identified through its EntiteReferenceLibelle base, which is
 * created with type IdIsu and the given id. Unlike IsuData it does not inherit EnregistrementData.
 * Instead it carries IdEnregistrement as a plain settable member, along with lot, carton, pole,
 * cover, EAN, marque, delivery dates and the users of lot creation, redaction and scan. It also
 * has flags for events, fiches dialogue and blocking controle-actions. Nullable members such as
 * IdLot, IdTypeLot, IdCategorieLot, QuandLivraison and IdEtat can be absent in a row.
 */
using System;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class IsuListData : EntiteReferenceLibelle
    {
        /// <summary>
        /// The ISU id is stored only through the base constructor; this class has no IdIsu member
        /// of its own.
        /// </summary>
        public IsuListData(int idIsu)
            : base(Constants.Global.TypeEntite.IdIsu, idIsu) { }

        [DataMember]
        public int? IdLot { get; set; }

        [DataMember]
        public byte? IdTypeLot { get; set; }

        [DataMember]
        public byte? IdCategorieLot { get; set; }

        [DataMember]
        public IdLibelle<int> Carton { get; set; }

        [DataMember]
        public String Emetteur { get; set; }

        [DataMember]
        public IdLibelle<short> Pole { get; set; }

        [DataMember]
        public CouvertureData Couverture { get; set; }

        [DataMember]
        public String EanNatif { get; set; }

        [DataMember]
        public IdLibelle<int> Marque { get; set; }

        [DataMember]
        public DateTime QuandLivraisonPrevu { get; set; }

        [DataMember]
        public DateTime? QuandLivraison { get; set; }

        [DataMember]
        public IdLibelle<int> UtilisateurCreationLot { get; set; }

        [DataMember]
        public IdLibelle<int> UtilisateurRedacteur { get; set; }

        [DataMember]
        public IdLibelle<int> UtilisateurScan { get; set; }

        [DataMember]
        public byte IdIndicateurAvancement { get; set; }

        [DataMember]
        public bool HasEvenement { get; set; }

        [DataMember]
        public bool HasFicheDialogue { get; set; }

        [DataMember]
        public bool HasControleActionBloquant { get; set; }

        [DataMember]
        public int IdEnregistrement { get; set; }

        [DataMember]
        public byte? IdEtat { get; set; }

        [DataMember]
        public RaisonInaccessibilité RaisonInaccessibilité { get; set; }

    }
}
