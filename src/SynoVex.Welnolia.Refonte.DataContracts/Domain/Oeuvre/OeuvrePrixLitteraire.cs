/*
 * Literary prize entry for a work. It adds to PrixLitteraireObtenu a public empty constructor and
 * ServerCreate, which passes the id to the base constructor.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre
{
    [DataContract]
    public class OeuvrePrixLitteraire : PrixLitteraireObtenu
    {
        public OeuvrePrixLitteraire()
        {
        }

        public static OeuvrePrixLitteraire ServerCreate(int id)
        {
            return new OeuvrePrixLitteraire(id);
        }

        private OeuvrePrixLitteraire(int id) : base(id)
        {
        }
    }
}
