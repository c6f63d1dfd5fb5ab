/*
 * Describes the image of an argumentaire's digital copy: the image header inherited from
 * ImageSignalétique, plus the ids of the argumentaires it belongs to.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class CopieNumériqueArgumentaireSignalétique : ImageSignalétique {
        
        #region Membres

        /// <summary>
        /// The constructor does not set this list, so it stays null until whoever fills the object
        /// assigns it.
        /// </summary>
        [DataMember]
        public IList<int> _IdArgumentaireList { get; set; }

        #endregion Membres

        #region Méthodes

        private CopieNumériqueArgumentaireSignalétique(Int32 idImage)
            : base(idImage) {
        }

        /// <summary>
        /// Méthode "factory" pour instancier depuis le serveur.
        /// </summary>
        public static CopieNumériqueArgumentaireSignalétique ServerCreate(int idImage) {
            return new CopieNumériqueArgumentaireSignalétique(idImage);
        }

        #endregion Méthodes
    }
}
