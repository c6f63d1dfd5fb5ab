/*
 * Carries the signalétique of one table of contents blob: the SignalétiqueBase header, its id, its
 * XML content and the image data of its digital copy, in the same layout as the argumentaire type.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob {
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Linq;

    [DataContract]
    public class TableDesMatièresSignalétique : SignalétiqueBase {
        #region Membres

        /// <summary>
        /// Identifiant de la table des matières 
        /// Identifiant du contenu Blob
        /// </summary>
        [DataMember]
        public int IdTableDesMatières { get; private set; }

        #endregion Membres

        [DataMember]
        public XElement Xml { get; set; }

        [DataMember]
        public SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.CouvertureData ImageCopieNumériqueTableDesMatières { get; set; }

        #region Méthodes

        /// <summary>
        /// Private, so ServerCreate is the only code path that builds one, and IdTableDesMatières
        /// stays fixed after it is set here.
        /// </summary>
        private TableDesMatièresSignalétique(Int32 idTableDesMatières) {
            this.IdTableDesMatières = idTableDesMatières;
        }

        public static TableDesMatièresSignalétique ServerCreate(int idTableDesMatières) {
            return new TableDesMatièresSignalétique(idTableDesMatières);
        }

        #endregion Méthodes
    }
}
