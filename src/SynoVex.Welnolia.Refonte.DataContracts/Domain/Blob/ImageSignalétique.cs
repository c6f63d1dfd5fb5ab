/*
 * Base for the cover and digital-copy image types; it adds the image id, width and height on top
 * of the SignalétiqueBase header.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob {
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class ImageSignalétique : SignalétiqueBase {
        #region Membres

        /// <summary>
        /// Identifiant de l'image
        /// Identifiant du contenu Blob
        /// </summary>
        [DataMember]
        public int IdImage { get; private set; }
        [DataMember]
        public int _Width { get; set; }
        [DataMember]
        public int _Height { get; set; }

        #endregion Membres

        #region Constructeurs

        /// <summary>
        /// Protected, so only derived types can create instances. IdImage is set here, and its
        /// private setter keeps it fixed afterwards.
        /// </summary>
        protected ImageSignalétique(Int32 idImage) {
            this.IdImage = idImage;
        }

        #endregion Constructeurs
    }
}
