/*
 * Builds per-subject search data from the database and joins subject labels into a heading string.
 * The private GetMatiereSearchData creates one MatiereSearchData per id and fills the shared
 * fields from a single Matiere_Autorite query. It then passes each category's ids to that
 * category's filler, and all the fillers write into the same dictionary. A final pass clears the
 * usage type for redirect subjects, after every filler has run.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Text;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class MatiereDataService : MatiereTableData
	{
		public string GetVedetteMatiereLibelle(IEnumerable<int> idsMatiere, RefonteDataContext rdc)
		{
			// Labels are looked up from this result by id, but they are appended in the order of
			// idsMatiere, so duplicate ids repeat their label.
			var listData = GetMatiereListData(idsMatiere, rdc);
			
			StringBuilder builder = new StringBuilder();
			// The flag puts the separator only between labels: ids 5 and 9 with labels A and B
			// give "A -- B", and a single id gives just its label.
			bool first = true;
			foreach (var id in idsMatiere)
			{
				if (first)
					first = false;
				else
					builder.Append(" -- ");
				builder.Append(listData[id].Libelle);
			}

			return builder.ToString();
		}

		public static Dictionary<int, MatiereSearchData> GetMatiereSearchData(int[] uniqueIdsMatiere, RefonteDataContext rdc)
		{
			// The public entry point always requests search-engine data.
			return GetMatiereSearchData(uniqueIdsMatiere, true, rdc);
		}

		private static Dictionary<int, MatiereSearchData> GetMatiereSearchData(IEnumerable<int> uniqueIdsMatiere, bool forSearchEngine, RefonteDataContext rdc)
		{
			// ToDictionary throws on duplicate ids, so the ids must be unique. An id with no
			// matching row keeps its freshly constructed defaults.
			var returnObj = uniqueIdsMatiere.ToDictionary(id => id, id => new MatiereSearchData(id));

			// An empty id list returns an empty dictionary without querying.
			if (returnObj.Count > 0)
			{
				// HasEnregistrements is true when any of the six linked relations has at least one
				// row.
				var autorites = (from mm in rdc.Matiere_Autorite
						where uniqueIdsMatiere.Contains(mm.Id)
						select new { mm.Id, mm.IdCategorie, mm.HasGenreForme, mm.IdTypeEmploi, mm.IdTypeSubGeo, mm.RenvoiEquivalence, mm.RenvoiOrientation, HasEnregistrements = mm.Enregistrement_LiaisonMatiere.Any() | mm.LiaisonMatiere_Matiere2.Any() | mm.LiaisonMatiere_Matiere3.Any() | mm.LiaisonMatiere_Matiere4.Any() | mm.LiaisonMatiere_Matiere5.Any() | mm.LiaisonMatiere_Matiere6.Any() }).ToArray();
				foreach (var mm in autorites)
				{
					var matiereSearchData = returnObj[mm.Id];
					matiereSearchData.hasEnregistrements = mm.HasEnregistrements;
					var data = matiereSearchData.listData;
					data.IdTypeEmploi = mm.IdTypeEmploi;
					data.IdTypeSubGeo = mm.IdTypeSubGeo;
					data.RenvoiEquivalence = mm.RenvoiEquivalence;
					data.RenvoiOrientation = mm.RenvoiOrientation;
					data.HasGenreForme = mm.HasGenreForme;
					data.IdCategorie = mm.IdCategorie;
					// The main category is also recorded in the subdivision category list.
					data.IdCategorieSubDiv.Add(data.IdCategorie);
					data.IdFournisseur = 1;
				}

				{
					// Each block selects one category's ids for its filler. An id whose category
					// matches none of these gets only the common fields set above.
					var ids = autorites.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdNomPersonne).Select(mm => mm.Id).ToArray();
					FillMatiereSearchDataPP(returnObj, ids, forSearchEngine, rdc);
				}
				{
					var ids = autorites.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdCollectivite).Select(mm => mm.Id).ToArray();
					FillMatiereSearchDataCL(returnObj, ids, forSearchEngine, rdc);
				}
				{
					var ids = autorites.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdOeuvre).Select(mm => mm.Id).ToArray();
					FillMatiereSearchDataOEU(returnObj, ids, forSearchEngine, rdc);
				}
				{
					var ids = autorites.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdSerie).Select(mm => mm.Id).ToArray();
					FillMatiereSearchDataSER(returnObj, ids, forSearchEngine, rdc);
				}
				{
					var ids = autorites.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdNomGeographique).Select(mm => mm.Id).ToArray();
					FillMatiereSearchDataGEO(returnObj, ids, forSearchEngine, rdc);
				}
				{
					var ids = autorites.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdNomCommun).Select(mm => mm.Id).ToArray();
					FillMatiereSearchDataNC(returnObj, ids, forSearchEngine, rdc);
				}
				{
					var ids = autorites.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdGenreForme).Select(mm => mm.Id).ToArray();
					FillMatiereSearchDataGF(returnObj, ids, forSearchEngine, rdc);
				}
				{
					var ids = autorites.Where(mm => mm.IdCategorie == Constants.Matiere.Categorie.IdChronologique).Select(mm => mm.Id).ToArray();
					FillMatiereSearchDataCHR(returnObj, ids, forSearchEngine, rdc);
				}

				// This runs after the fillers. A nullable flag compared with true treats null as
				// false, so only subjects with an orientation or equivalence redirect lose
				// IdTypeEmploi.
				foreach (var mm in autorites)
				{
					var listData = returnObj[mm.Id].listData;
					if (listData.RenvoiOrientation == true || listData.RenvoiEquivalence == true)
						listData.IdTypeEmploi = null;
				}
			}

			return returnObj;
		}

	}
}
