/*
 * Holds one honorary distinction of an author: an optional stored Id, a name and an optional
 * distinction id; the public constructor leaves Id null.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur
{
    [DataContract]
    // DistinctionHonorifique details part of a AuteurInformation
    public class AuteurDistinction
    {
        [DataMember]
        public int? Id { get; private set; }

        [DataMember]
        public string Nom { get; set; }

        [DataMember]
        public short? IdDistinctionHonorifique { get; set; }

        public AuteurDistinction()
        {
            Id = null;
            Nom = string.Empty;
            IdDistinctionHonorifique = null;
        }

        //.............................................................................
        // Server
        public static AuteurDistinction ServerCreate(int id)
        {
            return new AuteurDistinction(id);
        }

        /// <summary>
        /// Chains to the public constructor first, so the name and distinction defaults are set
        /// before Id is assigned; in code this is the only route to a non-null Id.
        /// </summary>
        private AuteurDistinction(int id) : this()
        {
            Id = id;
        }
    }
}
