/*
 * Rule linking a theme id and genre conditions to a DeweyLH id, with a CumulerPublic value carried
 * as a short.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Indexation
{
    [DataContract]
    public class DeweyLHCalcul
    {
        public DeweyLHCalcul(int idTheme, string idGenre, string idsGenreSauf, short idDeweyLH, short cumulerPublic)
        {
            IdTheme = idTheme;
            IdDeweyLH = idDeweyLH;
            CumulerPublic = cumulerPublic;
            // Genre ids arrive as comma-separated text. "3,,7" yields [3, 7] because empty entries
            // are dropped, and an empty string yields an empty list. A non-numeric item makes
            // int.Parse throw FormatException, and a null string throws NullReferenceException.
            IdsGenre = idGenre.Split(",".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries).Select(s => int.Parse(s)).ToList();
            IdsGenreSauf = idsGenreSauf.Split(",".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries).Select(s => int.Parse(s)).ToList();           
        }
        [DataMember]
        public int IdTheme { get; set; }

        [DataMember]
        public List<int> IdsGenre { get; set; }

        [DataMember]
        public List<int> IdsGenreSauf { get; set; }

        [DataMember]
        public short IdDeweyLH { get; set; }

        [DataMember]
        public short CumulerPublic { get; set; }
    }
}
