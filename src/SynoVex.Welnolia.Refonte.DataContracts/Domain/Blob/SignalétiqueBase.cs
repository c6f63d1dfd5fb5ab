/*
 * Common serialized header for the argumentaire, table of contents and image signalétique types:
 * blob category, _Fournisseur, send time, _Ean, size, character count, lot and linked records. No
 * constructor is declared, so each member starts at its default, and the lists and strings start
 * null.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using SynoVex.Welnolia.Refonte.Constants.Blob;
    using SynoVex.Welnolia.Refonte.Constants.Systeme;

    [DataContract]
    public class SignalétiqueBase {
        #region Classes

        /// <summary>
        /// One record linked to the blob: its IdEan and _Ean text, a start date, its marques as
        /// id/label pairs, _NoCalipse and the record itself as an id/label pair.
        /// </summary>
        [DataContract]
        public class EnregistrementLié {
            [DataMember]
            public Int32 IdEan { get; set; }
            [DataMember]
            public String _Ean { get; set; }
            [DataMember]
            public DateTime _DateDébut { get; set; }
            [DataMember]
            public IList<IdLibelle<Int32>> _MarqueList { get; set; }
            [DataMember]
            public String _NoCalipse { get; set; }
            [DataMember]
            public IdLibelle<Int32> _Enregistrement { get; set; }
        }

        #endregion Classes

        #region Membres

        [DataMember]
        public CategorieBlob CategorieBlob { get; set; }
        [DataMember]
        public SynoVex.Welnolia.Refonte.Constants.Systeme.Fournisseur _Fournisseur { get; set; }
        [DataMember]
        public DateTime _QuandEnvoi { get; set; }
        [DataMember]
        public String _Ean { get; set; }
        [DataMember]
        public IdLibelle<int?> _Valise { get; set; }
        [DataMember]
        public IdLibelle<int?> _Fichier { get; set; }
        [DataMember]
        public Int32 _Size { get; set; }
        [DataMember]
        public Int32? _NbSigne { get; set; }
        [DataMember]
        public Int32? _IdLot { get; set; }
        [DataMember]
        public Int32? _IdIsu { get; set; }
        /// <summary>
        /// Each entry is an EnregistrementLié; the list is null until it is assigned.
        /// </summary>
        [DataMember]
        public IList<EnregistrementLié> EnregistrementLiéList { get; set; }

        #endregion Membres
    }
}
