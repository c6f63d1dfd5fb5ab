/*
 * Reference lists shared across the application, each an IList of id and label pairs. The id type
 * differs per list: byte, short or int for table keys, and the enums CategorieBlob, TypeBlob, Etat
 * and Statut where values map to constants. DeviseAndCodeList is the only list here that also
 * carries a code. None has an initializer, so any list not filled by the sender is null after
 * deserialization.
 */
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Global
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdLibelle<CategorieBlob>> CategorieBlobList { get; set; }
        [DataMember]
        public IList<IdLibelle<TypeBlob>> TypeBlobList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> CiviliteList { get; set; }
        [DataMember]
        public IList<IdCodeLibelle<int>> DeviseAndCodeList { get; set; }
        /// <summary>
        /// Keyed by the Etat enum, the same type used as IdEtat in the Matiere and Oeuvre batch
        /// edit requests.
        /// </summary>
        [DataMember]
        public IList<IdLibelle<Etat>> EtatList { get; set; }
        [DataMember]
        public IList<IdLibelle<short>> LangueList { get; set; }
        [DataMember]
        public IList<IdLibelle<int>> LocaliteList { get; set; }
        [DataMember]
        public IList<IdLibelle<int>> NationaliteList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> NiveauLiaisonObvoLioList { get; set; }
        /// <summary>
        /// Two separate lists: this one is keyed by short, while PrixLitteraireCodeList below is
        /// keyed by byte. Their ids are not interchangeable.
        /// </summary>
        [DataMember]
        public IList<IdLibelle<short>> PrixLitteraireList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> PrixLitteraireCodeList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> RapprochementList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> SexeList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> SourceList { get; set; }
        [DataMember]
        public IList<IdLibelle<Statut>> StatutList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> TypeEntiteList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> FournisseurList { get; set; }
        [DataMember]
        public IList<IdLibelle<byte>> ExtensionsList { get; set; }
    }
}
