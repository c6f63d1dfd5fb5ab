/*
 * Represents one ISU row in a lot listing as an entity reference plus the data a list shows. That
 * data covers EANs, covers, availability, publication dates as text, title, authors, price,
 * brands, series and follow-up users. It also has flags for the content present and accessibility
 * settings. Most text members hold preformatted strings rather than parsed values.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ImportONIX;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Lot
{
    [DataContract]
    public class LotIsuListData : EntiteReferenceLibelle
    {
        /// <summary>
        /// The id goes to the base as an entity reference of type IdEnregistrement with no label
        /// and is also copied into IdIsu; IdIsu has a public setter, so the two can later diverge.
        /// </summary>
        public LotIsuListData(Int32 id) : base(Constants.Global.TypeEntite.IdEnregistrement, id, null)
        {
            IdIsu = id;
        }

        [DataMember]
        public Int32 IdIsu { get; set; }
        /// <summary>
        /// Optional links; null means no linked record, brand or lot is set for this row.
        /// </summary>
        [DataMember]
        public Int32? IdEnregistrementLie { get; set; }
        [DataMember]
        public Int32? IdMarque { get; set; }
        [DataMember]
        public Int32? IdLot { get; set; }
        [DataMember]
        public String EanNatif { get; set; }
        /// <summary>
        /// EanNatif holds one EAN, while EANs holds several in a single string; no format is
        /// imposed here.
        /// </summary>
        [DataMember]
        public String EANs { get; set; }
        /// <summary>
        /// Fully qualified to use the Enregistrement CouvertureData type; nothing here creates the
        /// list, so it may be null.
        /// </summary>
        [DataMember]
        public IList<DataContracts.Data.Enregistrement.CouvertureData> ImageCouvertureList { get; set; }
        [DataMember]
        public Byte? IdDisponibilite { get; set; }
        [DataMember]
        public string DatesParution { get; set; }
        [DataMember]
        public Boolean HasArgumentaire { get; set; }
        /// <summary>
        /// HasTableDesMatieres and HasTDM are two separate flags with no link between them in this
        /// class, so each must be set on its own.
        /// </summary>
        [DataMember]
        public Boolean HasTableDesMatieres { get; set; }
        [DataMember]
        public String Titre { get; set; }
        [DataMember]
        public String Auteurs { get; set; }
        [DataMember]
        public String Prix { get; set; }
        [DataMember]
        public Boolean HasTDM { get; set; }
        [DataMember]
        public Boolean HasCouverture { get; set; }
        [DataMember]
        public Boolean HasCommunication { get; set; }
        [DataMember]
        public String Marques { get; set; }
        [DataMember]
        public Int32 IdUtilisateurCreation { get; set; }
        [DataMember]
        public Int32? IdUtilisateurSuiviPar { get; set; }
        [DataMember]
        public Byte IdFlux { get; set; }
        [DataMember]
        public String Distributeurs { get; set; }
        [DataMember]
        public String Series { get; set; }
        [DataMember]
        public String ISSN { get; set; }
        [DataMember]
        public Boolean FicheOuLienSupprime { get; set; }
        [DataMember]
        public DateTime? QuandScan { get; set; }
        /// <summary>
        /// Nullable here, whereas FeuilletageData.IdFormatFichier is a plain Int16, so a null needs
        /// handling when copying between them.
        /// </summary>
        [DataMember]
        public Int16? IdFormatFichier { get; set; }
        [DataMember]
        public Boolean EmpecherAccessibilite { get; set; }
        /// <summary>
        /// The property and its type share the same accented name, and since no Name is given, the
        /// serialized member name keeps the accent too.
        /// </summary>
        [DataMember]
        public RaisonInaccessibilité RaisonInaccessibilité { get; set; }
        /// <summary>
        /// Kept as a string, unlike the DateTime? delivery dates on LotData and LotListData.
        /// </summary>
        [DataMember]
        public String QuandLivraisonPrevu { get; set; }
        [DataMember]
        public Boolean IsScanDirect { get; set; }
    }
}
