/*
 * Describes the image of a table of contents' digital copy: the header from ImageSignalétique,
 * plus the ids of the tables of contents linked to it.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob {
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class CopieNumériqueTableDesMatièresSignalétique : ImageSignalétique {
        #region Membres

        /// <summary>
        /// The constructor does not set this list, so it stays null until it is assigned.
        /// </summary>
        [DataMember]
        public IList<int> _IdTableDesMatièresList { get; set; }

        #endregion Membres

        #region Méthodes

        /// <summary>
        /// Private, so ServerCreate is the only factory, and it passes idImage straight to the base
        /// constructor.
        /// </summary>
        private CopieNumériqueTableDesMatièresSignalétique(Int32 idImage)
            : base(idImage) {
        }

        /// <summary>
        /// Méthode "factory" pour instancier depuis le serveur.
        /// </summary>
        public static CopieNumériqueTableDesMatièresSignalétique ServerCreate(int idImage) {
            return new CopieNumériqueTableDesMatièresSignalétique(idImage);
        }

        #endregion Méthodes
    }
}
