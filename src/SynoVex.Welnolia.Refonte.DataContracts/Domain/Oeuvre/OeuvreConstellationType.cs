/*
 * Type settings of one work: its type byte, an optional master work id and a list of genre ids,
 * with IdOeuvre fixed through ServerCreate.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre
{
    [DataContract]
    public class OeuvreConstellationType : DomainBase
    {
        [DataMember]
        public int IdOeuvre { get; private set; }

        /// <summary>
        /// Null when no master work is referenced.
        /// </summary>
        [DataMember]
        public int? IdOeuvreMaitre { get; set; }

        [DataMember]
        public byte IdType { get; set; }

        [DataMember]
        public IList<short> IdsGenreOeuvre { get; set; }

        public static OeuvreConstellationType ServerCreate(int idOeuvre)
        {
            return new OeuvreConstellationType(idOeuvre);
        }

        private OeuvreConstellationType(int idOeuvre)
        {
            IdOeuvre = idOeuvre;
        }
    }
}
