/*
 * Serializable record of a genre and its links, each link holding a public code and id. CopyTo
 * overwrites all four fields of a target with this instance's values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.TableClose
{
    [DataContract]
    public class GenreLiaisonPublicData
    {
        [DataContract]
        public class LiaisonData
        {
            [DataMember]
            public string CodePublic { get; set; }

            [DataMember]
            public int IdPublic { get; set; }
        }

        [DataMember]
        public int IdGenre { get; set; }

        [DataMember]
        public string CodeGenre { get; set; }

        [DataMember]
        public string LibelleGenre { get; set; }

        [DataMember]
        public IList<LiaisonData> Liaisons { get; set; }

        public void CopyTo(GenreLiaisonPublicData dst)
        {
            dst.IdGenre = IdGenre;
            dst.CodeGenre = CodeGenre;
            dst.LibelleGenre = LibelleGenre;
            // Builds new LiaisonData objects in a new list, so later edits to either side's links
            // do not reach the other; a null list stays null.
            dst.Liaisons = Liaisons == null ? null : Liaisons.Select(l => new LiaisonData {IdPublic = l.IdPublic, CodePublic = l.CodePublic}).ToList();
        }
    }
}
