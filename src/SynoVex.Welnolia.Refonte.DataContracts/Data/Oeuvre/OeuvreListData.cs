/*
 * Summarizes one work for list display as an entity reference of type IdOeuvre. It adds number,
 * title, authors, category, type, genres, state, medium, first and last publication dates, source,
 * status and supplier.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre
{
    [DataContract]
    public class OeuvreListData : EntiteReferenceLibelle
    {
        /// <summary>
        /// The id is kept only in the base reference, with no label; this class has no separate id
        /// property.
        /// </summary>
        public OeuvreListData(int idOeuvre)
            : base(Constants.Global.TypeEntite.IdOeuvre, idOeuvre, null)
        { }

        [DataMember]
        public String NoCalipse { get; set; }
        [DataMember]
        public String Titre { get; set; }
        [DataMember]
        public String Auteurs { get; set; }
        [DataMember]
        public Byte IdCategorie { get; set; }
        [DataMember]
        public Byte IdType { get; set; }
        [DataMember]
        public String Genres { get; set; }
        [DataMember]
        public Etat IdEtat { get; set; }
        [DataMember]
        public Int16 IdMedia { get; set; }
        /// <summary>
        /// Both publication dates are strings, so no date parsing or ordering is done here.
        /// </summary>
        [DataMember]
        public String Date1erePublication { get; set; }
        [DataMember]
        public String DateFinPublication { get; set; }
        [DataMember]
        public Byte IdSource { get; set; }
        [DataMember]
        public Statut Statut { get; set; }
        [DataMember]
        public Byte IdFournisseur { get; set; }
    }
}
