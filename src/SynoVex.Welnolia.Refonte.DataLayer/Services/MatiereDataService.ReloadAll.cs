/*
 * Reloads the subject reference data: categories ordered by Rang, the authority, usage and
 * geographic subdivision types ordered by id, and seven management block lists ordered by id. Each
 * type list gets a dictionary from id to label built from the list itself, so every dictionary key
 * matches an entry of its list; the block lists get no dictionary.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService
    {
        /// <summary>Loads the subject categories, authority, usage and geographic subdivision types and the management blocks of each subject family.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            // AsEnumerable keeps the ordering in the database query and moves the IdLibelle
            // projection into memory.
            categorieList = rdc.Matiere_Categorie.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            // ToDictionary throws on a repeated id, which stops the reload partway with the
            // earlier fields already replaced.
            categorieDictionary = categorieList.ToDictionary(x => x.Id, x => x.Libelle);
            // Type tables are ordered by id, unlike the categories, which use Rang.
            typeAutoriteList = rdc.Matiere_TypeAutorite.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeAutoriteDictionary = typeAutoriteList.ToDictionary(x => x.Id, x => x.Libelle);
            typeEmploiList = rdc.Matiere_TypeEmploi.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeEmploiDictionary = typeEmploiList.ToDictionary(x => x.Id, x => x.Libelle);
            typeSubGeoList = rdc.Matiere_TypeSubGeo.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeSubGeoDictionary = typeSubGeoList.ToDictionary(x => x.Id, x => x.Libelle);
            // Block lists are ordered by id and kept as lists only.
            m_BlockGestionAutoriteList = rdc.Matiere_AutoriteBlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_BlockGestionChronologiqueList = rdc.Matiere_ChronologiqueBlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_BlockGestionGeographiqueList = rdc.Matiere_GeographiqueBlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_BlockGestionNomCommunList = rdc.Matiere_NomCommunBlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_BlockGestionGenreFormeList = rdc.Matiere_GenreFormeBlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_BlockGestionOeuvreList = rdc.Matiere_OeuvreBlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_BlockGestionSerieList = rdc.Matiere_SerieBlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
        }
    }
}
