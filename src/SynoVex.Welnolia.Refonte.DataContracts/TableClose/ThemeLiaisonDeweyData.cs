/*
 * Serializable record of a theme and the Dewey codes linked to it, with CopyTo overwriting a
 * target's fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.TableClose
{
	[DataContract]
	public class ThemeLiaisonDeweyData
	{
		[DataContract]
		public class LiaisonData
		{
			/// <summary>
			/// A field rather than a property; the data contract serializer handles both the same
			/// way.
			/// </summary>
			[DataMember]
			public string CodeDewey;
		}

		[DataMember]
		public int IdTheme { get; set; }
        [DataMember]
        public string CodeTheme { get; set; }

		[DataMember]
		public string LibelleTheme { get; set; }

		[DataMember]
		public IList<LiaisonData> Liaisons { get; set; }

		public void CopyTo(ThemeLiaisonDeweyData dst)
		{
			dst.IdTheme = IdTheme;
            dst.CodeTheme = CodeTheme;
			dst.LibelleTheme = LibelleTheme;
            // Each link is copied into a new object and list, so the target shares no link
            // instance with the source; null stays null.
            dst.Liaisons = Liaisons == null ? null : Liaisons.Select(l => new LiaisonData { CodeDewey = l.CodeDewey}).ToList();
        }
	}
}
