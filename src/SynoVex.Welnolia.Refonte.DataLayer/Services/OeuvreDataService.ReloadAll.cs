/*
 * Reloads the work reference data: categories and types with code and label, and genres and media
 * as id-label pairs, all ordered by Rang; then the management blocks, ordered by id. Each list
 * except the blocks gets a dictionary built from it.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class OeuvreDataService
    {
        /// <summary>Loads the work categories, genres, types and media and the management blocks from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            categorieAndCodeList = rdc.Oeuvre_Categorie.OrderBy(t => t.Rang).AsEnumerable().Select(t => new IdCodeLibelle<byte>(t.Id, t.Code, t.LibelleFr)).ToList();
            // Here the dictionary values are the whole IdCodeLibelle, so a lookup by id gives both
            // the code and the label, unlike the label-only dictionaries.
            categorieAndCodeDictionary = categorieAndCodeList.ToDictionary(x => x.Id);
            genreList = rdc.Oeuvre_Genre.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            genreDictionary = genreList.ToDictionary(x => x.Id, x => x.Libelle);
            typeAndCodeList = rdc.Oeuvre_Type.OrderBy(t => t.Rang).AsEnumerable().Select(t => new IdCodeLibelle<byte>(t.Id, t.Code, t.LibelleFr)).ToList();
            typeAndCodeDictionary = typeAndCodeList.ToDictionary(x => x.Id);
            mediaList = rdc.Oeuvre_Media.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            mediaDictionary = mediaList.ToDictionary(x => x.Id, x => x.Libelle);
            m_BlockGestionList = rdc.Oeuvre_BlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
        }
    }
}
