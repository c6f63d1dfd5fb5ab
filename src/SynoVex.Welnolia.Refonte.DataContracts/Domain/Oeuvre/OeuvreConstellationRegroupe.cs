/*
 * Lists the works grouped under one OPP work, each with a TitreDependant flag, and carries a
 * server-filled dictionary of their list data keyed by an int id. IdOeuvreOpp is set only by the
 * private constructor behind ServerCreate or by deserialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre
{
    [DataContract]
    public class OeuvreConstellationRegroupe : DomainBase
    {
        [DataMember]
        public int IdOeuvreOpp { get; private set; }

        [DataMember]
        public IList<LocalRegroupeData> OeuvreRegroupéeList { get; set; }

        [DataMember]
        public IDictionary<int, OeuvreListData> _OeuvreListDataDict { get; set; }

        /// <summary>
        /// Nulls only the dictionary; OeuvreRegroupéeList is kept as the content of the update.
        /// </summary>
        public override void PrepareForUpdate()
        {
            _OeuvreListDataDict = null;
        }

        public static OeuvreConstellationRegroupe ServerCreate(int idOeuvre)
        {
            return new OeuvreConstellationRegroupe(idOeuvre);
        }

        private OeuvreConstellationRegroupe(int idOeuvreOpp)
        {
            IdOeuvreOpp = idOeuvreOpp;
        }

        [DataContract]
        public class LocalRegroupeData
        {
            [DataMember]
            public int IdOeuvreRegroupée { get; set; }

            [DataMember]
            public bool TitreDependant { get; set; }

            public LocalRegroupeData()
            {
            }
        }
    }
}
