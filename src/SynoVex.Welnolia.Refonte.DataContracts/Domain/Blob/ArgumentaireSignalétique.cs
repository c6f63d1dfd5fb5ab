/*
 * Carries the signalétique of one argumentaire blob: the shared SignalétiqueBase header, plus its
 * id, its XML content and the image data of its digital copy. All of these are serialized as data
 * members, and instances come only from ServerCreate because the constructor is private.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob {
    using SynoVex.Welnolia.Refonte.Constants.Blob;
    using SynoVex.Welnolia.Refonte.Constants.Systeme;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
    using System.Runtime.Serialization;
    using System.Xml.Linq;

    [DataContract]
    public class ArgumentaireSignalétique : SignalétiqueBase {
        #region Membres

        /// <summary>
        /// Identifiant de l'argumentaire
        /// Identifiant du contenu Blob
        /// </summary>
        [DataMember]
        public int IdArgumentaire { get; private set; }

        #endregion Membres

        [DataMember]
        public XElement Xml { get; set; }

        [DataMember]
        public CouvertureData ImageCopieNumériqueArgumentaire { get; set; }

        #region Méthodes

        /// <summary>
        /// Private, so ServerCreate is the only way code can build one, and IdArgumentaire cannot
        /// change after it is set here.
        /// </summary>
        private ArgumentaireSignalétique(int idArgumentaire) {
            this.IdArgumentaire = idArgumentaire;
        }

        public static ArgumentaireSignalétique ServerCreate(int idArgumentaire) {
            return new ArgumentaireSignalétique(idArgumentaire);
        }

        #endregion Méthodes
    }
}
