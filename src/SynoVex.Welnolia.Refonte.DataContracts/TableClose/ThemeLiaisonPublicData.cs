/*
 * Serializable record of a theme and its links, each holding a public code and id, with CopyTo
 * overwriting all four fields of a target.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.TableClose
{
	[DataContract]
	public class ThemeLiaisonPublicData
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
		public int IdTheme { get; set; }
        [DataMember]
        public string CodeTheme { get; set; }

		[DataMember]
		public string LibelleTheme { get; set; }

		[DataMember]
		public IList<LiaisonData> Liaisons { get; set; }

		public void CopyTo(ThemeLiaisonPublicData dst)
		{
			dst.IdTheme = IdTheme;
            dst.CodeTheme = CodeTheme;
			dst.LibelleTheme = LibelleTheme;
            // Both link values are copied into new objects in a new list, so edits to the target's
            // links leave the source unchanged; null stays null.
            dst.Liaisons = Liaisons == null ? null : Liaisons.Select(l => new LiaisonData { IdPublic = l.IdPublic, CodePublic = l.CodePublic}).ToList();
        }
	}
}
