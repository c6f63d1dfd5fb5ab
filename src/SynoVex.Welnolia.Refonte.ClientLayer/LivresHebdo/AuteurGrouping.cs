/*
 * Partitions records into one group per first-listed author, ordered by the author's authority
 * form under French collation. Records with no author are collected into a single leading group
 * whose authority form is empty. Each record falls into exactly one group, and each group
 * dispatches a visitor to its AuteurGrouping overload.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
	public class AuteurGrouping : Grouping
	{

		#region Fields

		private readonly AuteurData m_AuteurData;

		#endregion Fields

		private class AuteurData
		{
			public readonly int IdAuteur;
			public readonly byte IdCategorie;
			public readonly string FormeAutorite;

			public AuteurData ( int idAuteur, byte idCategorie, string formeAutorite )
			{
				IdAuteur = idAuteur;
				IdCategorie = idCategorie;
				FormeAutorite = formeAutorite;
			}

			public override bool Equals ( object obj )
			{
				var auteurData = obj as AuteurData;
				if ( auteurData == null ) { return false; }

				// Identity is the author id alone, so two entries with the same id but a different
				// category or authority form count as one key.
				return auteurData.IdAuteur == IdAuteur;
			}

			public override int GetHashCode ()
			{
				return IdAuteur.GetHashCode ();
			}
		}

		private static readonly AuteurData s_NoAuteurDataDefault = new AuteurData ( 0, 0, "" );

		public string FormeAutorite { get { return m_AuteurData.FormeAutorite; } }

		public override void Visit ( IGroupingBaseVisitor visitor )
		{
			visitor.Visit ( this );
		}

		private AuteurGrouping ( AuteurData auteurData, SortParams sortParams, int groupIndex,
			IEnumerable<EnregistrementISBDData> isbdDataEnumerable )
			: base ( sortParams, groupIndex, isbdDataEnumerable )
		{
			this.m_AuteurData = auteurData;
		}

		public static IEnumerable<GroupingBase> Process ( SortParams sortParams, int groupIndex, IEnumerable<EnregistrementISBDData> isbdDataEnumerable )
		{
			Dictionary<AuteurData, IList<EnregistrementISBDData>> atpByAtuser = new Dictionary<AuteurData, IList<EnregistrementISBDData>>();
			IList<EnregistrementISBDData> dataNoAtp = new List<EnregistrementISBDData> ();
			foreach ( EnregistrementISBDData isbdData in isbdDataEnumerable )
			{
				// Only the first author decides the group; any later authors are ignored.
				EnregistrementData.LocalAuteurData atp = isbdData.Auteurs.FirstOrDefault ();
				if ( atp == null )
				{
					dataNoAtp.Add ( isbdData );
					continue;
				}

				AuteurData auteurData = new AuteurData ( atp.IdAuteur, atp.IdCategorie, atp.FormeAutorite );
				IList<EnregistrementISBDData> refs;
				if ( !atpByAtuser.TryGetValue ( auteurData, out refs ) )
				{
					// The stored key is the first AuteurData seen for that id, so its
					// FormeAutorite is the one used for sorting and for display.
					atpByAtuser[auteurData] = refs = new List<EnregistrementISBDData> ();
				}

				refs.Add ( isbdData );
			}

			var eds = atpByAtuser.Keys.ToList();
			eds.Sort ( ( auteurData1, auteursData2 ) => FrenchCulture.Comparer.Compare ( auteurData1.FormeAutorite, auteursData2.FormeAutorite ) );

			var result = new List<GroupingBase>();
			// The no-author group goes before all the sorted author groups and is omitted when it
			// is empty.
			if ( dataNoAtp.Count > 0 )
			{
				result.Add ( new AuteurGrouping ( s_NoAuteurDataDefault, sortParams, groupIndex, dataNoAtp ) );
			}
			foreach ( var ed in eds )
			{
				result.Add ( new AuteurGrouping ( ed, sortParams, groupIndex, atpByAtuser[ed] ));
			}
			return result;
		}

	}
}
