/*
 * Carries one record as a single row of a result list for a data contract serializer. The
 * constructor passes the record id and the record entity type to EntiteReferenceLibelle, so the
 * row is keyed like EnregistrementSummaryData's reference. Besides the pre-built text columns, it
 * holds raw id arrays, cover data, flags and creation and update times. Every property other than
 * the id has a public setter and is filled after construction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement
{
    /// <summary>
    /// Flat search-result row; most multi-valued fields are sent as pre-built strings, not lists.
    /// </summary>
    [DataContract]
    public class EnregistrementListData : EntiteReferenceLibelle
    {
        /// <summary>
        /// The id goes only into the base reference; this class declares no id property of its own,
        /// so readers take it from the base.
        /// </summary>
        public EnregistrementListData(int idEnregistrement)
           : base(Constants.Global.TypeEntite.IdEnregistrement, idEnregistrement) { }

        [DataMember]
        public String NoCalipse { get; set; }

        [DataMember]
        public OeuvreListData OeuvreListData { get; set; }

        [DataMember]
        public string Titre { get; set; }

        [DataMember]
        public string Auteurs { get; set; }

        [DataMember]
        public string Marques { get; set; }

        [DataMember]
        public string Series { get; set; }

        [DataMember]
        public string ISSN { get; set; }

        [DataMember]
        public string NumerosPartie { get; set; }

        [DataMember]
        public string EANs { get; set; }

        [DataMember]
        public string ISBNs { get; set; }

        [DataMember]
        public string ISBN13s { get; set; }

        /// <summary>
        /// Unlike the text columns, genre, public and theme come as raw id arrays, so a client
        /// resolves their labels itself; each may be null when nothing fills it.
        /// </summary>
        [DataMember]
        public int[] IdGenre { get; set; }

        [DataMember]
        public int[] IdPublic { get; set; }

        [DataMember]
        public int[] IdTheme { get; set; }

        [DataMember]
        public IList<LienDewey> Dewey { get; set; }

        /// <summary>
        /// A plain int, so a row with no value still serializes 0 here.
        /// </summary>
        [DataMember]
        public int IdClilFel { get; set; }

        /// <summary>
        /// Sent as the Etat enum even though the name suggests an id.
        /// </summary>
        [DataMember]
        public Etat IdEtat { get; set; }

        [DataMember]
        public string DatesParution { get; set; }

        /// <summary>
        /// A string rather than a DateTime, so its format is set by whatever fills it.
        /// </summary>
        [DataMember]
        public string DateLivraisonPrevue { get; set; }

        [DataMember]
        public string Disponibilites { get; set; }

        [DataMember]
        public string Distributeurs { get; set; }

        [DataMember]
        public string CodesDistributeur { get; set; }

        [DataMember]
        public string IdUtilisateurSuiviPar { get; set; }

        [DataMember]
        public string Prix { get; set; }

        /// <summary>
        /// Nullable, so a row with no availability sends null, while the Disponibilites string
        /// above carries the text form.
        /// </summary>
        [DataMember]
        public byte? IdDisponibilite { get; set; }

        [DataMember]
        public bool EmpecherAccessibilite { get; set; }

        /// <summary>
        /// Read together with EmpecherAccessibilite, as in EnregistrementData.
        /// </summary>
        [DataMember]
        public RaisonInaccessibilité RaisonInaccessibilité { get; set; }

        /// <summary>
        /// The wire name stays IdFichierTelecharge while the property is named IdFormatFichier;
        /// renaming either side breaks older clients.
        /// </summary>
        [DataMember(Name = "IdFichierTelecharge")]
        public short? IdFormatFichier { get; set; }

        [DataMember]
        public bool HasCouverture { get; set; }

        [DataMember]
        public bool HasArgumentaire { get; set; }

        [DataMember]
        public bool HasTableDesMatieres { get; set; }

        [DataMember]
        public bool ContenuCoffret { get; set; }

        [DataMember]
        public bool HasFeuilletage { get; set; }

        [DataMember]
        public bool PNB { get; set; }

        [DataMember]
        public bool InLotArticle { get; set; }

        [DataMember]
        public bool InPanierOuvert { get; set; }

        [DataMember]
        public bool LivreEnMain { get; set; }

        [DataMember]
        public IList<CouvertureData> ImageCouvertureList { get; set; }

        [DataMember]
        public IList<EntiteReferenceLibelle> MarqueIds { get; set; }

        /// <summary>
        /// QuandCreation is a plain DateTime and always has a value, whereas QuandMiseAJour may be
        /// null.
        /// </summary>
        [DataMember]
        public DateTime QuandCreation { get; set; }

        [DataMember]
        public DateTime? QuandMiseAJour { get; set; }

        /// <summary>
        /// Plain byte, so 0 is sent when nothing sets it.
        /// </summary>
        [DataMember]
        public byte IdNiveauCompletude { get; set; }

        /// <summary>
        /// A single cover kept apart from ImageCouvertureList.
        /// </summary>
        [DataMember]
        public CouvertureData ImageCouvertureDetaché { get; set; }

        /// <summary>
        /// IdSource and IdFournisseur are plain bytes that send 0 when unset; EnregistrementData
        /// carries a Source object instead of this byte.
        /// </summary>
        [DataMember]
        public byte IdSource { get; set; }

        [DataMember]
        public byte IdFournisseur { get; set; }
    }
}
