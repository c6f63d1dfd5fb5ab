/*
 * Rebuilds the shared lookup caches from the data context. Each table is read in rank order (or by
 * id or code where noted) and projected to id/label pairs. The pairs are stored both as an ordered
 * list and as a dictionary keyed by id, or wrapped in LibelleData for enum-typed tables. Fields
 * are replaced one after another, so a query or duplicate-key failure leaves the earlier fields
 * reloaded and the later ones unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class GlobalDataService
	{
		/// <summary>Loads the shared lookup tables (blobs, civilities, currencies, states, languages, localities, sources, statuses, entity types, suppliers, file extensions).</summary>
		public void ReloadAll(RefonteDataContext rdc)
		{
			// OrderBy runs in the database; AsEnumerable then switches to memory, so the enum cast
			// and IdLibelle.New run client-side instead of being translated into SQL.
			m_CategorieBlobData = LibelleData.New(rdc.Blob_CategorieBlob.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New((CategorieBlob)t.Id, t.Libelle)));
			m_TypeBlobData = LibelleData.New(rdc.Blob_TypeBlob.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New((TypeBlob)t.Id, t.Libelle)));
			civiliteList = rdc.Global_Civilite.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			// The dictionary is built from the list, so the lookup and the ordered list hold the
			// same entries; ToDictionary throws ArgumentException on a duplicate id.
			civiliteDictionary = civiliteList.ToDictionary(x => x.Id, x => x.Libelle);
			deviseAndCodeList = rdc.Global_Devise.OrderBy(t => t.Rang).AsEnumerable().Select(t => new IdCodeLibelle<int>(t.Id, t.Code, t.LibelleFr)).ToList();
			// Unlike the label dictionaries, this one maps each id to the whole id/code/label
			// entry, so callers can read the currency code as well as its label.
			deviseAndCodeDictionary = deviseAndCodeList.ToDictionary(x => x.Id);
			etatData = LibelleData.New(rdc.Global_Etat.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New((Etat)t.Id, t.LibelleFr)));
			// The language table holds only its code, which is its label.
			langueList = rdc.Global_Langue.OrderBy(t => t.Code).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.Code)).ToList();
			langueDictionary = langueList.ToDictionary(x => x.Id, x => x.Libelle);
			// Materialised once and reused for both the locality and nationality lists, so the
			// table is queried a single time; ThenBy orders localities of equal rank by label.
			var localites = rdc.Global_Localite.OrderBy(t => t.Rang).ThenBy(t => t.LibelleFr).ToList();
			localiteList = localites.Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			localiteDictionary = localiteList.ToDictionary(x => x.Id, x => x.Libelle);
			// Nationalities are the localities that name their inhabitants.
			nationaliteList = localites.Where(t => !string.IsNullOrEmpty(t.LibelleInhabitantFr)).Select(t => IdLibelle.New(t.Id, t.LibelleInhabitantFr)).ToList();
			// A locality with a null or empty inhabitant label gets no nationality entry, so this
			// dictionary can hold fewer ids than localiteDictionary.
			nationaliteDictionary = nationaliteList.ToDictionary(x => x.Id, x => x.Libelle);
			// Ordered by id rather than rank, like the entity types and file extensions below.
			niveauLiaisonObvoLioList = rdc.Global_NiveauLiaisonObvoLio.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			niveauLiaisonObvoLioDictionary = niveauLiaisonObvoLioList.ToDictionary(x => x.Id, x => x.Libelle);
			prixLitteraireList = rdc.Global_PrixLitteraire.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			prixLitteraireDictionary = prixLitteraireList.ToDictionary(x => x.Id, x => x.Libelle);
			prixLitteraireCodeList = rdc.Global_PrixLitteraireCode.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			prixLitteraireCodeDictionary = prixLitteraireCodeList.ToDictionary(x => x.Id, x => x.Libelle);
			// No table holds the two matching states: labels written here.
			rapprochementList = new List<IdLibelle<byte>> { IdLibelle.New(Rapprochement.IdNonRapproche, "Non rapproché"), IdLibelle.New(Rapprochement.IdRapproche, "Rapproché") };
			rapprochementDictionary = rapprochementList.ToDictionary(x => x.Id, x => x.Libelle);
			sexeList = rdc.Global_Sexe.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			sexeDictionary = sexeList.ToDictionary(x => x.Id, x => x.Libelle);
			sourceList = rdc.Global_Source.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			sourceDictionary = sourceList.ToDictionary(x => x.Id, x => x.Libelle);
			statutData = LibelleData.New(rdc.Global_Statut.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New((Statut)t.Id, t.LibelleFr)));
			typeEntiteList = rdc.Global_TypeEntite.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			typeEntiteDictionary = typeEntiteList.ToDictionary(x => x.Id, x => x.Libelle);
			// Suppliers come from the system schema and use its Libelle column, not LibelleFr.
			fournisseurList = rdc.Systeme_Fournisseur.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.Libelle)).ToList();
			fournisseurDictionary = fournisseurList.ToDictionary(x => x.Id, x => x.Libelle);
			// The extension table holds only its code, which is its label.
			extensionsList = rdc.Global_ExtensionsFichiers.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.Code)).ToList();
			extensionsListDictionary = extensionsList.ToDictionary(x => x.Id, x => x.Libelle);
		}
	}
}
