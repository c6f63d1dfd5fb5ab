/*
 * Carries serializable data for one IdDepartementCommercial, with a nested
 * ActivitéDépartementCommercial object and plain flags. Instances come only from ServerCreate, so
 * the id is set once.
 */
using SynoVex.Welnolia.Refonte.Constants.Societe;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique
{
    [DataContract]
    public class DepartementCommercialSignaletique : DomainBase
    {
        [DataMember]
        public int IdDepartementCommercial { get; private set; }
        [DataMember]
        public bool Predictible { get; set; }
        [DataMember]
        public bool _AjIsNationaliteCanada { get; set; }

        [DataMember]
        public string NoBtlf { get; set; }

        [DataMember]
        public ActivitéDépartementCommercial ActivitéDépartementCommercial { get; set; }

        /// <summary>
        /// The only way to construct one; all other members, including
        /// ActivitéDépartementCommercial, start null or false.
        /// </summary>
        public static DepartementCommercialSignaletique ServerCreate(int idDepartementCommercial)
        {
            return new DepartementCommercialSignaletique(idDepartementCommercial);
        }

        private DepartementCommercialSignaletique(int idDepartementCommercial)
        {
            this.IdDepartementCommercial = idDepartementCommercial;
        }
    }
}
