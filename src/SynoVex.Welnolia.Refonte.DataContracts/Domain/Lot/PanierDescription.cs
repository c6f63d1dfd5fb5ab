/*
 * Describes one basket: its id, two flags, and the Isus list of DescriptionListData rows.
 * Instances come from ServerCreate, whose private constructor is the only code besides
 * deserialization that sets IdPanier.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot
{
    [DataContract]
    public class PanierDescription
    {
        [DataMember]
        public int IdPanier
        {
            get;
            private set;
        }

        [DataMember]
        public bool Closed
        {
            get;
            set;
        }

        [DataMember]
        public bool HaveDescription
        {
            get;
            set;
        }

        [DataMember]
        public List<DescriptionListData> Isus { get; set; }

        public static PanierDescription ServerCreate(int idPanier)
        {
            return new PanierDescription(idPanier);
        }

        private PanierDescription(int idPanier)
        {
            IdPanier = idPanier;
        }
    }
}
