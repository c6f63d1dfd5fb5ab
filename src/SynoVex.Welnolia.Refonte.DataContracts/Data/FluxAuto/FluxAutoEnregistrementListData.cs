/*
 * Describes one record entry keyed by IdIsu, with its linked record, brand and lot ids, its EAN
 * strings, covers, availability, title, authors, price and several boolean flags, all exposed as
 * data contract members. Unlike FluxAutoData, it derives from EntiteReferenceLibelle, and its
 * constructor hands that base both an entity-type constant and the id. Auteurs, Prix, Marques,
 * Distributeurs, Series and DatesParution are each a single string, so any joining or formatting
 * happens in the code that fills them.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto
{
    [DataContract]
    public class FluxAutoEnregistrementListData : EntiteReferenceLibelle
    {
        [DataMember]
        public int IdIsu { get; set; }

        /// <summary>
        /// Nullable: null means no value was set, so readers must check HasValue before using it.
        /// </summary>
        [DataMember]
        public int? IdEnregistrementLie { get; set; }

        [DataMember]
        public int? IdMarque { get; set; }

        [DataMember]
        public int? IdLot { get; set; }

        [DataMember]
        public string EanNatif { get; set; }

        [DataMember]
        public string EANs { get; set; }

        [DataMember]
        public IList<CouvertureData> ImageCouvertureList { get; set; }

        [DataMember]
        public byte? IdDisponibilite { get; set; }

        [DataMember]
        public string DatesParution { get; set; }

        [DataMember]
        public bool HasArgumentaire { get; set; }

        [DataMember]
        public bool HasTableDesMatieres { get; set; }

        [DataMember]
        public string Titre { get; set; }

        [DataMember]
        public string Auteurs { get; set; }

        [DataMember]
        public string Prix { get; set; }

        [DataMember]
        public string Marques { get; set; }

        [DataMember]
        public int IdUtilisateurCreation { get; set; }

        [DataMember]
        public int? IdUtilisateurSuiviPar { get; set; }

        [DataMember]
        public byte IdFlux { get; set; }

        [DataMember]
        public string Distributeurs { get; set; }

        [DataMember]
        public string Series { get; set; }

        [DataMember]
        public string ISSN { get; set; }

        [DataMember]
        public bool FicheOuLienSupprime { get; set; }
        
        [DataMember]
        public DateTime? QuandScan { get; set; }

        [DataMember]
        public short? IdFormatFichier { get; set; }

        [DataMember]
        public bool EmpecherAccessibilite { get; set; }

        /// <summary>
        /// The property and its type share the same accented name, which C# allows; in member
        /// access the name resolves to the property or the type depending on context.
        /// </summary>
        [DataMember]
        public RaisonInaccessibilité RaisonInaccessibilité { get; set; }
        /// <summary>
        /// Passes Constants.Global.TypeEntite.IdIsu and the id to the base constructor, then also
        /// stores the id in IdIsu; what the base does with its two arguments is defined in
        /// EntiteReferenceLibelle.
        /// </summary>
        public FluxAutoEnregistrementListData(int id) : base(Constants.Global.TypeEntite.IdIsu, id)
        {
            IdIsu = id;
        }
    }
}
