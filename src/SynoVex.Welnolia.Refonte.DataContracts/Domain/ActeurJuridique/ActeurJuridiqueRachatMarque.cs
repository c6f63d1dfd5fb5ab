/*
 * Identifies a brand buyback by legal actor id and brand id, both fixed at creation; with only an
 * internal constructor, code outside this assembly gets instances through deserialization.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique
{
    [DataContract]
    public class ActeurJuridiqueRachatMarque : DomainBase
    {
        //.............................................................................
        // Propriétés
        [DataMember]
        public int IdActeurJuridique { get; private set; }

        [DataMember]
        public int IdMarque { get; private set; }

        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        [DataMember]
        public string Password { get; set; }

        //.............................................................................
        // Internal

        internal ActeurJuridiqueRachatMarque(int idActeurJuridique, int idMarque)
        {
            IdActeurJuridique = idActeurJuridique;
            IdMarque = idMarque;
        }
    }
}
