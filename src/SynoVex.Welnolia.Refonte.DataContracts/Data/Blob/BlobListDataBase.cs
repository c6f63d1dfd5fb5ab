/*
 * Serializable list row for a blob entry. The base type carries the entity type, id and label, and
 * this class adds a category, a supplier, a send time and optional references for transfer.
 */
using System;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Blob
{
    [DataContract]
    public class BlobListDataBase : EntiteReferenceLibelle
    {
        public BlobListDataBase(byte idTypeEntite, int id, string libelle) : base(idTypeEntite, id, libelle)
        {
        }

        [DataMember]
        public CategorieBlob CategorieBlob { get; set; }
        [DataMember]
        public Fournisseur Fournisseur { get; set; }
        [DataMember]
        public DateTime QuandEnvoi { get; set; }
        /// <summary>
        /// Valise and Fichier are id-label pairs whose id may be null; both stay null until a
        /// caller sets them.
        /// </summary>
        [DataMember]
        public IdLibelle<int?> Valise { get; set; }
        [DataMember]
        public IdLibelle<int?> Fichier { get; set; }
        [DataMember]
        public int? IdLot { get; set; }
        [DataMember]
        public int? IdIsu { get; set; }
    }
}
