/*
 * Data contract holding the Etat of one record. ServerCreate fixes the record id, and Etat keeps
 * its default value until it is set.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class EnregistrementGestion : DomainBase
    {
        [DataMember]
        public int IdEnregistrement { get; private set; }

        [DataMember]
        public Etat Etat { get; set; }

        #region ServerCreate
        public static EnregistrementGestion ServerCreate(int idEnregistrement)
        {
            return new EnregistrementGestion(idEnregistrement);
        }

        private EnregistrementGestion(int idEnregistrement)
        {
            IdEnregistrement = idEnregistrement;
        }
        #endregion
    }
}
