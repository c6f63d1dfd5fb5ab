/*
 * Describes an entry in a parent and child tree of codes and labels, adding flags and four link
 * lists to IdParentCodeLibelle. All state is fixed by the constructor and the setters are private.
 * After construction, only deserialization or edits to the lists themselves change it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class Theme : IdParentCodeLibelle<int>
    {
        public Theme(int? idParent, int id, string code, string libelle,
            bool indexation, bool scolaire, IEnumerable<string> liaisonDewey,
            IEnumerable<string> liaisonGenre, IEnumerable<int> liaisonPublic,
            IEnumerable<int> themeLie, bool necessiteRameau, bool necessiteLexique,
            bool necessiteDewey)
            : base(idParent, id, code, libelle)
        {
            Indexation = indexation;
            Scolaire = scolaire;
            // Each link argument may be null and then becomes an empty list, so none of the four
            // lists is null after construction. A non-null sequence is copied: an array of two
            // codes gives a new two-element List that does not follow later changes to the array.
            LiaisonDewey = liaisonDewey == null ? new List<string>() :
                new List<string>(liaisonDewey);
            LiaisonGenre = liaisonGenre == null ? new List<string>() :
                new List<string>(liaisonGenre);
            LiaisonPublic = liaisonPublic == null ? new List<int>() :
                new List<int>(liaisonPublic);
            ThemeLie = themeLie == null ? new List<int>() :
                new List<int>(themeLie);
            NecessiteRameau = necessiteRameau;
            NecessiteLexique = necessiteLexique;
            NecessiteDewey = necessiteDewey;
        }

        [DataMember]
        public bool Indexation { get; private set; }
        [DataMember]
        public bool Scolaire { get; private set; }
        [DataMember]
        public List<string> LiaisonDewey { get; private set; }
        [DataMember]
        public List<string> LiaisonGenre { get; private set; }
        [DataMember]
        public List<int> LiaisonPublic { get; private set; }
        [DataMember]
        public List<int> ThemeLie { get; private set; }

        /// <summary>
        /// The three Necessite flags are plain booleans taken from the constructor; nothing in this
        /// type checks them against the link lists.
        /// </summary>
        [DataMember]
        public bool NecessiteRameau { get; private set; }

        [DataMember]
        public bool NecessiteLexique { get; private set; }

        [DataMember]
        public bool NecessiteDewey { get; private set; }

    }
}
