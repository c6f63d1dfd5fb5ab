/*
 * Rebuilds the inherited indexation lookup fields from a TableData snapshot. Each table list is
 * kept as received, with dictionaries keyed by Id and, for several tables, by Code, and these
 * dictionaries point at the same items as the list. Calcul lists are stored without a dictionary.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Indexation
{
	public class InstanceData : IndexationTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(TableData tableData)
		{
			// A null snapshot leaves every field holding its previous contents.
			if (tableData == null)
				return;

			// Fields are replaced one by one, so if a ToDictionary call throws, earlier fields
			// already hold the new data and later ones still hold the old.
			deweyLHList = tableData.DeweyLHList;
			deweyLHDictionary = deweyLHList.ToDictionary(x => x.Id, x => x);
			deweyLHCalculList = tableData.DeweyLHCalculList;
			deweyList = tableData.DeweyList;
			deweyDictionary = deweyList.ToDictionary(x => x.Id, x => x);
			// Dewey entries are indexed by Code as well as Id; a repeated Code throws
			// ArgumentException just as a repeated Id does.
			deweyIndiceDictionary = deweyList.ToDictionary(x => x.Code, x => x);
			notationGeographiqueList = tableData.NotationGeographiqueList;
			notationGeographiqueDictionary = notationGeographiqueList.ToDictionary(x => x.Id, x => x);
			genreList = tableData.GenreList;
			genreDictionary = genreList.ToDictionary(x => x.Id, x => x);
			genreCodeDictionary = genreList.ToDictionary(x => x.Code, x => x);
			publicList = tableData.PublicList;
			publicDictionary = publicList.ToDictionary(x => x.Id, x => x);
			publicCodeDictionary = publicList.ToDictionary(x => x.Code, x => x);
			themeList = tableData.ThemeList;
			themeDictionary = themeList.ToDictionary(x => x.Id, x => x);
			themeCodeDictionary = themeList.ToDictionary(x => x.Code, x => x);
			lexiqueMotCleList = tableData.LexiqueMotCleList;
			lexiqueMotCleDictionary = lexiqueMotCleList.ToDictionary(x => x.Id, x => x);
			lexiqueChampSemantiqueList = tableData.LexiqueChampSemantiqueList;
			lexiqueChampSemantiqueDictionary = lexiqueChampSemantiqueList.ToDictionary(x => x.Id, x => x);
			clilList = tableData.CLILList;
			clilDictionary = clilList.ToDictionary(x => x.Id, x => x);
			clilCodeDictionary = clilList.ToDictionary(x => x.Code, x => x);
			clilCalculList = tableData.CLILCalculList;
			themaList = tableData.ThemaList;
			themaDictionary = themaList.ToDictionary(x => x.Id, x => x);
			themaCodeDictionary = themaList.ToDictionary(x => x.Code, x => x);
			themaCalculList = tableData.ThemaCalculList;
			qualificatifList = tableData.QualificatifList;
			qualificatifDictionary = qualificatifList.ToDictionary(x => x.Id, x => x);
			qualificatifCodeDictionary = qualificatifList.ToDictionary(x => x.Code, x => x);
			qualificatifCalculList = tableData.QualificatifCalculList;
		}
	}
}
