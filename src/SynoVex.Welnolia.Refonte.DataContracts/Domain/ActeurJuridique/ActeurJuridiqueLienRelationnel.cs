/*
 * Pairs a legal actor id with its set of relational links; in code, instances come from
 * ServerCreate, which fixes IdActeurJuridique, the only value set at creation.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique
{
    [DataContract]
    public class ActeurJuridiqueLienRelationnel : DomainBase
    {
        [DataMember]
        public int IdActeurJuridique { get; private set; }

        /// <summary>
        /// Left null by the constructor until a caller assigns a collection.
        /// </summary>
        [DataMember]
        public ICollection<LienRelationnel> LienRelationnelSet { get; set; }


        //.............................................................................
        // Server
        public static ActeurJuridiqueLienRelationnel ServerCreate(int idActeurJuridique)
        {
            return new ActeurJuridiqueLienRelationnel(idActeurJuridique);
        }

        private ActeurJuridiqueLienRelationnel(int idActeurJuridique)
        {
            IdActeurJuridique = idActeurJuridique;
        }
    }
}
