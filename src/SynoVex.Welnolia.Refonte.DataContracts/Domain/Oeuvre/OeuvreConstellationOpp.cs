/*
 * Lists the OPP entries tied to one work, each with a TitreDependant flag. IdOeuvre comes from
 * ServerCreate, and OppDataCollection starts null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre
{
    [DataContract]
    public class OeuvreConstellationOpp : DomainBase
    {
        [DataMember]
        public int IdOeuvre { get; private set; }

        [DataMember]
        public ICollection<LocalOppData> OppDataCollection { get; set; }

        public static OeuvreConstellationOpp ServerCreate(int idOeuvre)
        {
            return new OeuvreConstellationOpp(idOeuvre);
        }

        private OeuvreConstellationOpp(int idOeuvre)
        {
            IdOeuvre = idOeuvre;
        }

        [DataContract]
        public class LocalOppData
        {
            [DataMember]
            public int IdOpp { get; set; }

            [DataMember]
            public bool TitreDependant { get; set; }

            /// <summary>
            /// An explicit public parameterless constructor, so callers can build rows directly
            /// even though the outer class hides its own constructor.
            /// </summary>
            public LocalOppData()
            {
            }
        }
    }
}
