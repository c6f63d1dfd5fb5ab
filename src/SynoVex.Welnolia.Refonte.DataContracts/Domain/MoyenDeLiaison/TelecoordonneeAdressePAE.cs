/*
 * Plain holder for an optional IdTelecoordonnee, a Valeur and an Indicatif; unlike the types
 * around it, it has no DataContract attribute.
 */
namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison {
    using System;

    public class TelecoordonneeAdressePAE {
        #region Membres

        public Int32? IdTelecoordonnee { get; set; }
        public String Valeur { get; set; }
        public String Indicatif { get; set; }

        #endregion Membres
    }
}
