/*
 * Extends the parent, code and label base with two flags, a note and a list of linked int ids.
 * Every value is set once by the constructor and has a private setter.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class Genre : IdParentCodeLibelle<int>
    {
        public Genre(int? idParent, int id, string code, string libelle, bool pourGeneral,
            bool pourSpecialite, string note, IEnumerable<int> publicLie)
            : base(idParent, id, code, libelle)
        {
            PourGeneral = pourGeneral;
            PourSpecialite = pourSpecialite;
            Note = note;
            // publicLie is copied into a new list, so later changes to the caller's sequence do
            // not show here. A null argument throws, unlike in Theme, which turns null into an
            // empty list.
            PublicLie = new List<int>(publicLie);
        }

        [DataMember]
        public bool PourGeneral { get; private set; }
        [DataMember]
        public bool PourSpecialite { get; private set; }
        [DataMember]
        public string Note { get; private set; }
        [DataMember]
        public List<int> PublicLie { get; private set; }
    }
}
