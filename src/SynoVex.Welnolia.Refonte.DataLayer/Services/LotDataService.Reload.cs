/*
 * Rebuilds the cached lot reference data from one data context: categories, states, types, poles,
 * flows with their per-category day counts, and editor user names. Each table is read once,
 * ordered by Rang where order matters, and each id-to-label dictionary is built from the matching
 * list, so both hold the same entries. Later steps reuse earlier results, so the order of the
 * assignments matters.
 */
using System;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using LotCategorie = SynoVex.Welnolia.Refonte.Constants.Lot.Categorie;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class LotDataService : LotTableData
    {
        /// <summary>Reloads the lot reference tables from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            // Categories keep their code as well as their label; the list and dictionary below
            // come from m_Categorie rather than from a second query.
            m_Categorie = new CodeLibelleData<byte>(rdc.Lot_Categorie.ToList().Select(c => IdCodeLibelle.New(c.IdCategorie, c.Code, c.LibelleFr)));
            categorieList = m_Categorie.List.Select(c => IdLibelle.New(c.Id, c.Libelle)).ToList();
            // ToDictionary throws if two rows share an id, which stops the reload partway with the
            // earlier fields already replaced.
            categorieDictionary = categorieList.ToDictionary(x => x.Id, x => x.Libelle);
            etatList = rdc.Lot_Etat.OrderBy(e => e.Rang).ToList().Select(e => IdLibelle.New(e.Id, e.LibelleFr)).ToList();
            etatDictionary = etatList.ToDictionary(x => x.Id, x => x.Libelle);
            // Types are fetched once and then filtered in memory for the document and article
            // lists.
            var types = rdc.Lot_Type.OrderBy(t => t.Rang).ToList();
            typeLotList = types.Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeDictionary = typeLotList.ToDictionary(x => x.Id, x => x.Libelle);
            typeLotDocumentList = types.Where(t => t.IdCategorie == LotCategorie.IdDocument).Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeLotArticleList = types.Where(t => t.IdCategorie == LotCategorie.IdArticle).Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            // book lots are taken to be the basket-article category (a guess: no "livre" category is declared)
            typeLotLivreList = types.Where(t => t.IdCategorie == LotCategorie.IdArticlePanier).Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            var poles = rdc.Systeme_Pole.OrderBy(p => p.Rang).ToList();
            poleRedacteurList = poles.Where(p => p.IdTypePole == TypePole.IdRedacteur).Select(p => IdLibelle.New(p.Id, p.Libelle)).ToList();
            poleScanList = poles.Where(p => p.IdTypePole == TypePole.IdScan).Select(p => IdLibelle.New(p.Id, p.Libelle)).ToList();
            poleSaisieList = poles.Where(p => p.IdTypePole == TypePole.IdSaisie).Select(p => IdLibelle.New(p.Id, p.Libelle)).ToList();
            poleDictionary = poles.ToDictionary(p => p.Id, p => p.Libelle);
            fluxList = rdc.Lot_Flux.OrderBy(f => f.Rang).ToList().Select(f => IdLibelle.New(f.Id, f.LibelleFr)).ToList();
            fluxDictionary = fluxList.ToDictionary(x => x.Id, x => x.Libelle);
            // Each tuple holds flux id, category id and day count; no dictionary is built, so
            // repeated pairs are kept as they are.
            fluxCategorieList = rdc.Lot_Flux_Categorie.ToList().Select(fc => ValueTuple.Create(fc.IdFlux, fc.IdCategorie, fc.NbJours)).ToList();
            // Needs poleRedacteurList from above; users with no pole are skipped before
            // IdPole.Value is read.
            var redacteurs = rdc.Systeme_Utilisateur.Where(u => u.IdPole != null && poleRedacteurList.Select(p => p.Id).Contains(u.IdPole.Value)).ToList();
            utilisateurRedacteurListDictionary = redacteurs.ToDictionary(u => u.Id, u => u.UserName);
        }
    }
}
