/*
 * Copies the general reference tables from one service contract. Some lists are wrapped into
 * LibelleData lookups. Every other list is kept as received and is also indexed by Id into a
 * dictionary, which usually holds the label and sometimes the whole entry.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Global
{
	/// <summary>
	/// Client-side copy of the general reference tables (languages, places, states, sources ...).
	/// </summary>
	public class InstanceData : GlobalTableData
	{
		internal InstanceData()
		{
		}

		internal void Load(DataContracts.Global.TableData tableData)
		{
			// Wrapped through LibelleData.New instead of being kept as a list with a separate
			// dictionary.
			m_CategorieBlobData = LibelleData.New(tableData.CategorieBlobList);
			m_TypeBlobData = LibelleData.New(tableData.TypeBlobList);
			civiliteList = tableData.CiviliteList;
			// ToDictionary throws ArgumentException on a duplicate Id and ArgumentNullException on
			// a null list, and either exception aborts the whole load of every domain.
			civiliteDictionary = civiliteList.ToDictionary(x => x.Id, x => x.Libelle);
			deviseAndCodeList = tableData.DeviseAndCodeList;
			// Maps each Id to the whole entry rather than only its label, so callers can reach the
			// code as well.
			deviseAndCodeDictionary = deviseAndCodeList.ToDictionary(x => x.Id, x => x);
			etatData = LibelleData.New(tableData.EtatList);
			langueList = tableData.LangueList;
			langueDictionary = langueList.ToDictionary(x => x.Id, x => x.Libelle);
			localiteList = tableData.LocaliteList;
			localiteDictionary = localiteList.ToDictionary(x => x.Id, x => x.Libelle);
			nationaliteList = tableData.NationaliteList;
			nationaliteDictionary = nationaliteList.ToDictionary(x => x.Id, x => x.Libelle);
			niveauLiaisonObvoLioList = tableData.NiveauLiaisonObvoLioList;
			niveauLiaisonObvoLioDictionary = niveauLiaisonObvoLioList.ToDictionary(x => x.Id, x => x.Libelle);
			prixLitteraireList = tableData.PrixLitteraireList;
			prixLitteraireDictionary = prixLitteraireList.ToDictionary(x => x.Id, x => x.Libelle);
			prixLitteraireCodeList = tableData.PrixLitteraireCodeList;
			prixLitteraireCodeDictionary = prixLitteraireCodeList.ToDictionary(x => x.Id, x => x.Libelle);
			rapprochementList = tableData.RapprochementList;
			rapprochementDictionary = rapprochementList.ToDictionary(x => x.Id, x => x.Libelle);
			sexeList = tableData.SexeList;
			sexeDictionary = sexeList.ToDictionary(x => x.Id, x => x.Libelle);
			sourceList = tableData.SourceList;
			sourceDictionary = sourceList.ToDictionary(x => x.Id, x => x.Libelle);
			statutData = LibelleData.New(tableData.StatutList);
			typeEntiteList = tableData.TypeEntiteList;
			typeEntiteDictionary = typeEntiteList.ToDictionary(x => x.Id, x => x.Libelle);
			fournisseurList = tableData.FournisseurList;
			fournisseurDictionary = fournisseurList.ToDictionary(x => x.Id, x => x.Libelle);
			extensionsList = tableData.ExtensionsList;
			extensionsListDictionary = extensionsList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
