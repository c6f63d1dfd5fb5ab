using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Global;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Xml.Linq;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	/// <summary>
	/// Global service
	/// </summary>
	public partial class GlobalDataService : GlobalTableData
	{

		/// <summary>
		/// Return table list content wrapped into a <see cref="TableData"/> object
		/// </summary>
		/// <returns></returns> 
		public TableData GetTableData()
		{
			return new TableData {
				CategorieBlobList = CategorieBlobData.List,
				TypeBlobList = TypeBlobData.List,
				CiviliteList = CiviliteList,
				DeviseAndCodeList = DeviseAndCodeList,
				EtatList = EtatData.List,
				LangueList = LangueList,
				LocaliteList = LocaliteList,
				NationaliteList = NationaliteList,
				NiveauLiaisonObvoLioList = NiveauLiaisonObvoLioList,
				PrixLitteraireList = PrixLitteraireList,
				PrixLitteraireCodeList = PrixLitteraireCodeList,
				RapprochementList = RapprochementList,
				SexeList = SexeList,
				SourceList = SourceList,
				StatutList = StatutData.List,
				TypeEntiteList = TypeEntiteList,
				FournisseurList = FournisseurList,
				ExtensionsList = ExtensionsList
			};
		}

		internal GlobalDataService()
		{
		}


		/// <summary>
		/// Deserialise XML representation of automha.idLangue field into
		/// a <see cref="List{Int16}"/>
		/// </summary>
		/// <param name="xml"></param>
		/// <returns> </returns>
		/// <exception cref="InvalidOperationException"></exception>
		/// <returns><c>null</c> is <paramref name="xml"/> is null unless <paramref name="emptyListForNull"/> has a true value</returns>
		public static List<Int16> IdLanguesXmlToList(XElement xml, bool? emptyListForNull)
		{
			if (xml == null) {
				if (emptyListForNull == true)
					return new List<Int16>();
				return null;
			}
			// Only a root named "l" is accepted, matching what IdLanguesListToXml writes; any
			// other root throws rather than yielding an empty list.
			if (xml.Name.ToString() != "l")
				throw new InvalidOperationException(string.Format("Unknown IdLangue root element \"{0}\"", xml.Name.ToString()));
			var list = new List<Int16>();
			foreach (var element in xml.Elements("i")) {
				// Int16.Parse throws on a non-numeric or out-of-range "i" value, so one bad
				// element fails the whole field.
				var id = Int16.Parse(element.Value);
				list.Add(id);
			}
			// Only an explicit false turns an empty "l" into null; a null flag keeps the empty
			// list. Example: <l/> gives null for false, an empty list for true or null.
			if (list.Count == 0 && emptyListForNull == false)
				return null;
			return list;
		}

		/// <summary>
		/// Serialize <paramref name="idLangues"/> each into <i>"i"</i> element where value is the Id
		/// of the <see cref="Langue"/>in a root element
		/// named "<i>l</i>".<br/>
		/// Langue id with value 0 will be skipped.
		/// </summary>
		/// <remarks>
		/// If <paramref name="idLangues"/> is null or is empty (have no element)<br/>
		///		If <paramref name="nullForEmptyList"/> is <c>true, <c>null</c> is returned<br/>
		///		else an empty <see cref="XElement"/> with root <i>l</i> is returned  
		/// </remarks>
		/// <param name="idLangues"></param>
		/// <param name="nullForEmptyList"> </param>
		/// <returns></returns>
		public static XElement IdLanguesListToXml(IList<Int16> idLangues, bool nullForEmptyList)
		{
			if (idLangues == null)
				return null;
			// The non-short-circuit & evaluates both sides, which is harmless here since neither
			// side has side effects.
			if (idLangues.Count == 0 & nullForEmptyList)
				return null;
			var root = new XElement("l");
			foreach (var id in idLangues) {
				// Zero ids are dropped, so a list like {0, 3} writes only <i>3</i> and reads back
				// as {3}.
				if (id != 0)
					root.Add(new XElement("i", id));
			}
			// A list of only zeros ends up as empty as an empty list, so it follows the same
			// nullForEmptyList rule.
			if (!root.HasElements & nullForEmptyList)
				return null;
			return root;
		}

		/// <summary>
		/// Converts automha idLangue field contenfield XML into a string like "FRE, ENG, ITA"
		/// </summary>
		/// <param name="idLangues">idLangues XML field content - might be null</param>
		/// <returns><c>null</c> if idLangue is null</returns>
		public string IdLanguesToString(XElement idLangues)
		{
			// Passing false means an empty "l" element is treated like a null field.
			return StringUtils.IdsToString(IdLanguesXmlToList(idLangues, false), langueDictionary, ", ");
		}

		/// <summary>
		/// Same conversion as IdLanguesToString, but one language name per entry instead of a
		/// joined string.
		/// </summary>
		public IList<String> IdLanguesToStrings(XElement idLangues)
		{
			return StringUtils.IdsToStrings(IdLanguesXmlToList(idLangues, false), langueDictionary);

		}

	}
}
