/*
 * Represents a cover image's signalétique as its own type; it adds no member to ImageSignalétique
 * and is built only through ServerCreate.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob {
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class CouvertureSignalétique : ImageSignalétique {
        #region Méthodes

        /// <summary>
        /// Forwards idImage to the protected base constructor, which sets IdImage once.
        /// </summary>
        private CouvertureSignalétique(Int32 idImage)
            : base(idImage) {
        }

        /// <summary>
        /// Méthode "factory" pour instancier depuis le serveur.
        /// </summary>
        public static CouvertureSignalétique ServerCreate(int idImage) {
            return new CouvertureSignalétique(idImage);
        }

        #endregion Méthodes
    }
}
