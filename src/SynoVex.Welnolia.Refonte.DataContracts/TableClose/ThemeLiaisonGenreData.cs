/*
 * Serializable record of a theme and the genre codes linked to it, with CopyTo overwriting all
 * four fields of a target.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.TableClose
{
	[DataContract]
	public class ThemeLiaisonGenreData
	{
		[DataContract]
		public class LiaisonData
		{
			[DataMember]
			public string CodeGenre { get; set; }
		}

		[DataMember]
		public int IdTheme { get; set; }
        [DataMember]
        public string CodeTheme { get; set; }

		[DataMember]
		public string LibelleTheme { get; set; }

		[DataMember]
		public IList<LiaisonData> Liaisons { get; set; }

		public void CopyTo(ThemeLiaisonGenreData dst)
		{
			dst.IdTheme = IdTheme;
            dst.CodeTheme = CodeTheme;
			dst.LibelleTheme = LibelleTheme;
            // Each link is copied into a new object inside a new list, so the target shares no
            // link instance with the source; a null list stays null.
            dst.Liaisons = Liaisons == null ? null : Liaisons.Select(l => new LiaisonData {CodeGenre = l.CodeGenre}).ToList();
        }
	}
}
