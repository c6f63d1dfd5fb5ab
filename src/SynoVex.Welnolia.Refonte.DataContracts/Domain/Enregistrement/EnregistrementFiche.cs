/*
 * Data contract pairing a record id with its category id. ServerCreate builds one with IdCategorie
 * left at 0, while the public two-argument constructor sets both. In either case the record id
 * cannot change afterward.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class EnregistrementFiche : DomainBase
    {
        [DataMember]
        public int IdEnregistrement { get; private set; }

        [DataMember]
        public short IdCategorie { get; set; }

        #region ServerCreate
        public static EnregistrementFiche ServerCreate(int idEnregistrement)
        {
            return new EnregistrementFiche(idEnregistrement);
        }

        private EnregistrementFiche(int idEnregistrement)
        {
            IdEnregistrement = idEnregistrement;
        }

        public EnregistrementFiche(int idEnregistrement, short idCategorie)
        {
            IdEnregistrement = idEnregistrement;
            IdCategorie = idCategorie;
        }
        #endregion
    }
}
