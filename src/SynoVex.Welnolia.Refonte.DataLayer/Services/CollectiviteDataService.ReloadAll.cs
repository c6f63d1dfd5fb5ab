/*
 * Refills the collectivity service's genre and qualifier-type lists, sorted by Rang, each with an
 * Id-to-label dictionary built from the new list. It also reloads the management blocks, sorted by
 * Id. ToDictionary throws if two rows share an Id.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class CollectiviteDataService
	{
		/// <summary>Loads the collectivity lookup tables and management blocks from the database.</summary>
		public void ReloadAll(RefonteDataContext rdc)
		{
			genreList = rdc.Collectivite_Genre.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			genreDictionary = genreList.ToDictionary(x => x.Id, x => x.Libelle);
			typeQualificatifList = rdc.Collectivite_TypeQualificatif.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
			typeQualificatifDictionary = typeQualificatifList.ToDictionary(x => x.Id, x => x.Libelle);
			m_BlockGestionList = rdc.Collectivite_BlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
		}
	}
}
