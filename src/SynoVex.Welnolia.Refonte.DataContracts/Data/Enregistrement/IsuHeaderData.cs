/*
 * Header summary of one ISU entity. It combines the identity from EntiteReferenceLibelle with
 * status, pricing, dates, flags and three lists of title block summaries. It is built only through
 * its constructor, which ties the base reference to TypeEntite.IdIsu and the given id; all other
 * members keep their defaults until the caller sets them. The flags record what else exists for
 * the entity, such as events, dialogue sheets, blocking and non-blocking control actions, ONIX
 * data and browsing. A false flag therefore may also mean the caller never filled it.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    [DataContract]
    public class IsuHeaderData : EntiteReferenceLibelle
    {
        /// <summary>
        /// Fixes the entity type to TypeEntite.IdIsu, so the base reference always names an ISU.
        /// There is no parameterless constructor, so code must supply idIsu. DataContractSerializer
        /// does not run this constructor when deserializing, so the reference then comes only from
        /// whatever the base contract serializes.
        /// </summary>
        public IsuHeaderData(int idIsu) : base(Constants.Global.TypeEntite.IdIsu, idIsu) { }

        [DataMember]
        public IsuData IsuData { get; set; }

        [DataMember]
        public int IdEnregistrement { get; set; }

        [DataMember]
        public byte IdDisponibilite { get; set; }

        [DataMember]
        public byte IdNiveauCompletude { get; set; }

        [DataMember]
        public bool LivreEnMain { get; set; }

        [DataMember]
        public int? NumeroLH_AP { get; set; }

        [DataMember]
        public int? NumeroLH_LDS { get; set; }

        [DataMember]
        public bool IsRevue { get; set; }

        [DataMember]
        public bool IsProduit { get; set; }

        [DataMember]
        public short IdCategorie { get; set; }

        /// <summary>
        /// Nullable, unlike IdCategorie, so an entity can have a category without a file format.
        /// </summary>
        [DataMember]
        public short? IdFormatFichier { get; set; }

        /// <summary>
        /// May hold several cover images, each with its supplier and send time.
        /// </summary>
        [DataMember]
        public IList<CouvertureData> ImageCouvertureList { get; set; }

        [DataMember]
        public string TitrailleNative { get; set; }

        [DataMember]
        public string ISBDZone6 { get; set; }

        /// <summary>
        /// ISBDZone7_4 has no counterpart in EnregistrementISBDData, which carries only zones 6 and
        /// 7_10.
        /// </summary>
        [DataMember]
        public string ISBDZone7_4 { get; set; }

        [DataMember]
        public string ISBDZone7_10 { get; set; }

        /// <summary>
        /// IsuMarque is the single mark for this entity, while MarqueList holds id and label pairs
        /// for several marks.
        /// </summary>
        [DataMember]
        public IdLibelle<int> IsuMarque { get; set; }

        [DataMember]
        public IList<IdLibelle<int>> MarqueList { get; set; }

        [DataMember]
        public IList<string> EANsJustes { get; set; }

        [DataMember]
        public Etat Etat { get; set; }

        /// <summary>
        /// Only one nullable tax-included price is carried here, with IdDevise beside it. The
        /// nested price lists of EnregistrementISBDData are not repeated.
        /// </summary>
        [DataMember]
        public decimal? PrixTtc { get; set; }

        [DataMember]
        public int IdDevise { get; set; }

        [DataMember]
        public DateTime? DateParution { get; set; }

        [DataMember]
        public DateTime? DateLeveeEmbargoDiffusion { get; set; }

        [DataMember]
        public QuandQui MiseAJour { get; set; }

        [DataMember]
        public string NoCalipse { get; set; }

        [DataMember]
        public bool ContenuCoffret { get; set; }

        [DataMember]
        public bool HasEvenement { get; set; }

        [DataMember]
        public bool HasFicheDialogue { get; set; }

        /// <summary>
        /// Blocking and non-blocking control actions are tracked separately, and both can be true.
        /// </summary>
        [DataMember]
        public bool HasControleActionBloquant { get; set; }

        [DataMember]
        public bool HasControleActionNonBloquant { get; set; }

        [DataMember]
        public bool IsPoche { get; set; }

        [DataMember]
        public bool HasTableDesMatieres { get; set; }

        [DataMember]
        public bool Has4iereCouverture { get; set; }

        /// <summary>
        /// The member and its enum type share the name RaisonInaccessibilité, including the
        /// accented letter.
        /// </summary>
        [DataMember]
        public RaisonInaccessibilité RaisonInaccessibilité { get; set; }

        [DataMember]
        public bool AccessibiliteCommerciale { get; set; }

        [DataMember]
        public bool IsFiche { get; set; }

        [DataMember]
        public bool IsLinked { get; set; }

        [DataMember]
        public bool IsRedaction { get; set; }

        [DataMember]
        public bool HasFiche { get; set; }

        [DataMember]
        public bool HasONIX { get; set; }

        [DataMember]
        public bool HasFeuilletage { get; set; }

        [DataMember]
        public bool PNB { get; set; }

        /// <summary>
        /// Title block summaries are split into three lists: ensemble, current and contained
        /// titles. GroupesDeTitresValides is a separate flag, and nothing here computes it from the
        /// lists.
        /// </summary>
        [DataMember]
        public IList<BlocTitreSummaryData> BlocTitreEnsembleList { get; set; }

        [DataMember]
        public IList<BlocTitreSummaryData> BlocTitreCourantList { get; set; }

        [DataMember]
        public IList<BlocTitreSummaryData> BlocTitreContenuList { get; set; }

        [DataMember]
        public bool GroupesDeTitresValides { get; set; }

        [DataMember]
        public bool EmbargoResume { get; set; }
        /// <summary>
        /// IdSource and IdFournisseur are bytes here, so their values stay within 0–255, unlike the
        /// Fournisseur type used in other contracts.
        /// </summary>
        [DataMember]
        public byte IdSource { get; set; }

        [DataMember]
        public byte IdFournisseur { get; set; }
    }
}
