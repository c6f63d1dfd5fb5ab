/*
 * Indexing data of one work: theme, genre, audience and lexicon id lists, Dewey links and
 * headings. IdOeuvre is set through ServerCreate. The constructor does not create the lists, so
 * each stays null until filled.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre
{
    [DataContract]
    public class IndexationData : DomainBase
    {
        [DataMember]
        public int IdOeuvre { get; private set; }

        [DataMember]
        public IList<int> Theme { get; set; }

        [DataMember]
        public IList<int> Genre { get; set; }

        /// <summary>
        /// Dewey and Vedettes hold structured rows rather than bare ids, unlike the other lists.
        /// </summary>
        [DataMember]
        public IList<LienDewey> Dewey { get; set; }

        [DataMember]
        public IList<int> Public { get; set; }

        [DataMember]
        public IList<int> Lexiques { get; set; }

        [DataMember]
        public IList<VedetteData> Vedettes { get; set; }

        public static IndexationData ServerCreate(int idOeuvre)
        {
            return new IndexationData(idOeuvre);
        }

        private IndexationData(int idOeuvre)
        {
            IdOeuvre = idOeuvre;
        }
    }
}
