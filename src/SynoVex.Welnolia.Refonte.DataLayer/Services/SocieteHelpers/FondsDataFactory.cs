/*
 * Gathers everything reachable from one legal actor id and assembles it into a tree. That includes
 * the brands it owns, the collection series linked to those brands or owned directly (with their
 * sub-collection descendants), and the records linked to any of them. The static GetFondsData
 * creates a single-use instance whose private fields carry state from step to step. Three
 * gathering passes fill id lists and temporary per-brand and per-series sets. Two build passes
 * then turn these into FondsSerieData and FondsMarqueData nodes, and a final step wraps them in
 * one FondsActeurJuridiqueData root. Nodes are shared by reference, so a series or record reached
 * by two paths is the same object in both lists.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Serie;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.SocieteHelpers
{
    /// <summary>
    /// Méthodes statiques exposant des méthodes de récupération des fonds d'un acteur juridique.
    /// </summary>
    public class FondsDataFactory
    {
        /// <summary>
        /// Per-brand accumulator filled during the brand pass. IdSerieSet holds the series shown
        /// directly under the brand, and IdEnregistrementSet holds the records reached through the
        /// brand's editorial roots. Both sets stay null until their first item is added, and the
        /// build step treats null as having no children.
        /// </summary>
        private class MarqueTmpData
        {
            public int IdMarque { get; set; }

            public HashSet<int> IdSerieSet { get; set; }

            public HashSet<int> IdEnregistrementSet { get; set; }
        }

        /// <summary>
        /// Per-series accumulator. IdSerieSet holds the sub-collection targets of this series, and
        /// IdEnregistrementSet holds the records linked to it. As with MarqueTmpData, a null set
        /// means none, and IdSerie matches the dictionary key.
        /// </summary>
        private class SerieTmpData
        {
            public int IdSerie { get; set; }

            public HashSet<int> IdSerieSet { get; set; }

            public HashSet<int> IdEnregistrementSet { get; set; }
        }

        #region Attributs privés

        private int m_IdActeurJuridique;
        private RefonteDataContext m_RefonteDataContext;

        private List<int> m_IdMarqueList;
        private Dictionary<int, MarqueTmpData> m_MarqueTmpDataDictionary;

        /// <summary>
        /// Every series id collected: first those found through brands plus their descendants, then
        /// those appended by the collections pass. It holds no duplicates, which the ToDictionary
        /// and Add calls on m_SerieTmpDataDictionary rely on.
        /// </summary>
        private List<int> m_IdSerieList;
        private Dictionary<int, SerieTmpData> m_SerieTmpDataDictionary;
        /// <summary>
        /// Root-level series: those owned directly by the actor that are not the target of any
        /// sub-collection link found in the collections pass. Series reached through brands are
        /// never in it.
        /// </summary>
        private HashSet<int> m_IdSerieDirectSet;

        /// <summary>
        /// One entry per record id, shared by all three gathering passes. A record linked to
        /// several series or brands keeps the owner from the first row that added it.
        /// </summary>
        private Dictionary<int, FondsEnregistrementData> m_FondsEnregistrementDataDictionary;
        /// <summary>
        /// Records owned by the actor that no known series or brand reaches; they hang directly
        /// under the root.
        /// </summary>
        private List<int> m_IdEnregistrementDirectList;

        /// <summary>
        /// Owner labels keyed by actor id, built in BuildFondsSerieData and read by the two later
        /// build steps.
        /// </summary>
        private Dictionary<int, IdLibelle<int>> m_ActeurJuridiqueDictionary;
        private Dictionary<int, FondsSerieData> m_FondsSerieDataDictionary;
        private Dictionary<int, FondsMarqueData> m_FondsMarqueDataDictionary;

        #endregion

        #region Méthodes publiques statiques

        /// <summary>
        /// Retourne l'acteur juridique et ses fonds.
        /// </summary>
        /// <param name="idActeurJuridique">Identifiant de l'acteur juridique</param>
        /// <param name="rdc">Contexte de données WELNOLIA</param>
        /// <returns>Instance de <see cref="FondsActeurJuridiqueData"/>.</returns>
        public static FondsActeurJuridiqueData GetFondsData(int idActeurJuridique, RefonteDataContext rdc)
        {
            // A new instance is used for each call because the fields are filled once by the
            // pipeline and never reset.
            FondsDataFactory dataFactory = new FondsDataFactory(idActeurJuridique, rdc);
            return dataFactory.GetFondsActeurJuridiqueData();
        }

        #endregion

        #region Constructeurs et méthodes de calcul des fonds

        /// <summary>
        /// Constructeur privé de la classe <see cref="FondsDataFactory"/>.
        /// </summary>
        /// <param name="idActeurJuridique">Identifiant de l'acteur juridique</param>
        /// <param name="rdc">Contexte de données WELNOLIA</param>
        private FondsDataFactory(int idActeurJuridique, RefonteDataContext rdc)
        {
            m_IdActeurJuridique = idActeurJuridique;
            m_RefonteDataContext = rdc;
        }

        /// <summary>
        /// Retourne l'acteur juridique et ses fonds.
        /// </summary>
        /// <returns>Instance de <see cref="FondsActeurJuridiqueData"/>.</returns>
        private FondsActeurJuridiqueData GetFondsActeurJuridiqueData()
        {
            // The order matters. GetFondsThroughCollections skips series already in m_IdSerieList,
            // and GetFondsDirect reads the brand and series keys gathered before it, so each pass
            // depends on the state left by the earlier ones.
            GetFondsThroughMarques();
            GetFondsThroughCollections();
            GetFondsDirect();

            // BuildFondsSerieData must run first. It fills m_ActeurJuridiqueDictionary, including
            // the actor itself, and m_FondsSerieDataDictionary, and both are read by
            // BuildFondsMarqueData.
            BuildFondsSerieData();
            BuildFondsMarqueData();

            return BuildFondsActeurJuridiqueData();
        }

        /// <summary>
        /// Récupère les fonds rattachés par le biais des marques.
        /// </summary>
        private void GetFondsThroughMarques()
        {
            // recherche dans les Marques de l'AJ et stockage des Ids
            m_IdMarqueList = (from sm in m_RefonteDataContext.Societe_Marque
                              where sm.IdActeurJuridiqueProprietaire == m_IdActeurJuridique
                              select sm.Id).ToList();

            // création du Dictionary<IdMarque, MarqueData>
            m_MarqueTmpDataDictionary = m_IdMarqueList.ToDictionary<int, int, MarqueTmpData>
                (
                id => id,
                id => new MarqueTmpData { IdMarque = id }
                );

            // trouve toutes les séries associées aux marques de l'AJ
            var idSerieFromMarqueList =
                (from slm in m_RefonteDataContext.Serie_LiaisonMarque
                 where (slm.Serie_Serie.Serie_Fiche.IdCategorie == Categorie.IdCollection || (slm.Serie_Serie.Serie_Fiche.IdCategorie == null && slm.Serie_Serie.Serie_LiaisonObvoLio.ObvoLio_Serie.IdCategorie == Categorie.IdCollection))
                 && m_IdMarqueList.Contains(slm.IdMarque)
                 select new { slm.IdSerie, slm.IdMarque }).ToList();

            // ajout des séries à la liste Ids Séries
            m_IdSerieList = idSerieFromMarqueList.Select(x => x.IdSerie).Distinct().ToList();

            // trouve les séries associées aux séries
            List<int> newIds = m_IdSerieList;
            // Every sub-collection link found is kept here as a (parent, child) pair, even when
            // the child was already known, so the child lists built below are complete.
            List<KeyValuePair<int, int>> idSerieSerieList = new List<KeyValuePair<int, int>>();
            // Breadth-first walk down sub-collection links; an empty start list skips it. newIds
            // starts as the same list object as m_IdSerieList, but each query is materialised by
            // ToList before m_IdSerieList grows. Example: brand series S1 with links S1→S2 and
            // S2→S3. Pass 1 adds S2, pass 2 adds S3, and pass 3 finds no new child and breaks.
            while (newIds.Count > 0)
            {
                // Only the link type is filtered here, so children are followed whatever their
                // category.
                List<KeyValuePair<int, int>> serieSerieList = (from sl in m_RefonteDataContext.Serie_Liaison
                                                               where newIds.Contains(sl.IdSerie)
                                                               && sl.IdTypeLiaison == TypeLiaison.SousCollection.GetId()
                                                               select new KeyValuePair<int, int>(sl.IdSerie, sl.IdSerieLie)).ToList();

                idSerieSerieList.AddRange(serieSerieList);

                // Garde les nouveaux id uniques
                HashSet<int> newIdsHS = new HashSet<int>(serieSerieList.Select(kv => kv.Value));
                // Removing ids already in m_IdSerieList stops the walk on cycles and keeps that
                // list free of duplicates.
                newIdsHS.ExceptWith(m_IdSerieList); // Exclure les séries déjà connues

                if (newIdsHS.Count == 0)
                    break;

                newIds = newIdsHS.ToList();
                m_IdSerieList.AddRange(newIds);
            }

            // création du Dictionary<IdSerie, SerieData>
            m_SerieTmpDataDictionary = m_IdSerieList.ToDictionary<int, int, SerieTmpData>
                (
                id => id,
                id => new SerieTmpData { IdSerie = id }
                );

            // ajout des liaisons de marques
            HashSet<int> idSerieMarqueSet = new HashSet<int>(m_IdSerieList);// Ids des séries n'étant la cible d'aucune liaison Serie-Serie
            // A series that is also a sub-collection of another found series is shown only under
            // its parent, not directly under the brand. Example: brand M links S1 and S2, and
            // S1→S2. idSerieMarqueSet is then {S1}, so M lists S1 and S1 lists S2.
            idSerieMarqueSet.ExceptWith(idSerieSerieList.Select(kv => kv.Value));

            foreach (int idSerie in idSerieMarqueSet)
            {
                foreach (int idMarque in idSerieFromMarqueList.Where(sfm => sfm.IdSerie == idSerie).Select(sfm => sfm.IdMarque))
                {
                    // This lookup cannot miss, because every pair came from a query restricted to
                    // m_IdMarqueList.
                    MarqueTmpData marqueData = m_MarqueTmpDataDictionary[idMarque];
                    if (marqueData.IdSerieSet == null) { marqueData.IdSerieSet = new HashSet<int>(); }
                    marqueData.IdSerieSet.Add(idSerie);
                }
            }

            // ajout des liaisons de séries
            foreach (KeyValuePair<int, int> kv in idSerieSerieList)
            {
                // kv.Key is always a parent taken from newIds, and all of those are in
                // m_IdSerieList, so the entry exists.
                SerieTmpData serieTmpData = m_SerieTmpDataDictionary[kv.Key];
                if (serieTmpData.IdSerieSet == null) { serieTmpData.IdSerieSet = new HashSet<int>(); }
                serieTmpData.IdSerieSet.Add(kv.Value);
            }

            // trouve tous les enregistrements par les liaisons de séries
            m_FondsEnregistrementDataDictionary = new Dictionary<int, FondsEnregistrementData>();
            // Records whose sheet has no owner are skipped. The stored owner comes from the
            // record's sheet, so it may be an actor other than the one being queried.
            var fondsEnregistrementDataLinqList =
                (from els in m_RefonteDataContext.Enregistrement_LiaisonSerie
                 where m_IdSerieList.Contains(els.IdSerie)
                 && els.Enregistrement_Fiche.IdActeurJuridiqueProprietaire != null
                 select new { els.IdEnregistrement, IdActeurJuridiqueProprietaire = els.Enregistrement_Fiche.IdActeurJuridiqueProprietaire.Value, els.IdSerie }).ToList();

            foreach (var data in fondsEnregistrementDataLinqList)
            {
                int idEnregistrement = data.IdEnregistrement;
                int idSerie = data.IdSerie;

                SerieTmpData serieTmpData = m_SerieTmpDataDictionary[idSerie];

                if (serieTmpData.IdEnregistrementSet == null) { serieTmpData.IdEnregistrementSet = new HashSet<int>(); }
                serieTmpData.IdEnregistrementSet.Add(idEnregistrement);

                // A record linked to two series is added to both series' sets but gets a single
                // shared entry here.
                if (!m_FondsEnregistrementDataDictionary.ContainsKey(idEnregistrement))
                {
                    m_FondsEnregistrementDataDictionary.Add(
                        idEnregistrement,
                        new FondsEnregistrementData()
                        {
                            IdEnregistrement = idEnregistrement,
                            IdActeurJuridiqueProprietaire = data.IdActeurJuridiqueProprietaire
                        });
                }
            }

            // trouve tous les enregistrements par les liaisons de marques
            var fondsEnregistrementDataLinqList2 =
                (from erem in m_RefonteDataContext.Enregistrement_RacineEditorialeMarque
                 where m_IdMarqueList.Contains(erem.IdMarque)
                 join ef in m_RefonteDataContext.Enregistrement_Fiche on erem.IdRacineEditoriale equals ef.IdRacineEditoriale
                 where ef.Enregistrement_LiaisonSerie.All(els => !m_IdSerieList.Contains(els.IdSerie))
                 && ef.IdActeurJuridiqueProprietaire != null
                 select new { ef.IdEnregistrement, IdActeurJuridiqueProprietaire = ef.IdActeurJuridiqueProprietaire.Value, erem.IdMarque }).ToList();

            // The query feeding this loop keeps only records whose series links all point outside
            // m_IdSerieList. A record with no series link passes because All is true on an empty
            // set. A record already placed under a series is therefore not repeated under a brand.
            // The join can yield one row per matching brand.
            foreach (var data in fondsEnregistrementDataLinqList2)
            {
                int idEnregistrement = data.IdEnregistrement;
                int idMarque = data.IdMarque;

                MarqueTmpData marqueTmpData = m_MarqueTmpDataDictionary[idMarque];

                if (marqueTmpData.IdEnregistrementSet == null) { marqueTmpData.IdEnregistrementSet = new HashSet<int>(); }
                marqueTmpData.IdEnregistrementSet.Add(idEnregistrement);

                if (!m_FondsEnregistrementDataDictionary.ContainsKey(idEnregistrement))
                {
                    m_FondsEnregistrementDataDictionary.Add(
                        idEnregistrement,
                        new FondsEnregistrementData()
                        {
                            IdEnregistrement = idEnregistrement,
                            IdActeurJuridiqueProprietaire = data.IdActeurJuridiqueProprietaire
                        });
                }
            }
        }

        /// <summary>
        /// Récupère les fonds rattachés par le biais des collections (séries).
        /// </summary>
        private void GetFondsThroughCollections()
        {
            // ajout des séries aux liaisons directes
            List<int> newIdSerieList =
                (from ss in m_RefonteDataContext.Serie_Serie
                 where (ss.Serie_Fiche.IdCategorie == Categorie.IdCollection || (ss.Serie_Fiche.IdCategorie == null && ss.Serie_LiaisonObvoLio.ObvoLio_Serie.IdCategorie == Categorie.IdCollection))
                 && ss.IdActeurJuridiqueProprietaire == m_IdActeurJuridique
                 && !m_IdSerieList.Contains(ss.Id)
                 select ss.Id).ToList();

            // Same walk as in the brand pass, starting from collection series the actor owns
            // directly that were not reached through brands. newIds again starts as the same
            // object as newIdSerieList.
            List<int> newIds = newIdSerieList;
            List<KeyValuePair<int, int>> idSerieSerieList = new List<KeyValuePair<int, int>>();
            while (newIds.Count > 0)
            {
                List<KeyValuePair<int, int>> serieSerieList = (
                    from sl in m_RefonteDataContext.Serie_Liaison
                    where newIds.Contains(sl.IdSerie) && sl.IdTypeLiaison == TypeLiaison.SousCollection.GetId()
                    select new KeyValuePair<int, int>(sl.IdSerie, sl.IdSerieLie)).ToList();
                // Links pointing to series already known from the brand pass are recorded too, so
                // such a series can also appear as a child of a directly owned series.
                idSerieSerieList.AddRange(serieSerieList);

                // Garde les nouveaux id uniques
                HashSet<int> newIdsHS = new HashSet<int>(serieSerieList.Select(kv => kv.Value));
                newIdsHS.ExceptWith(m_IdSerieList); // Exclure les séries déjà connues
                // Excluding both lists keeps newIdSerieList distinct and prevents revisiting a
                // series found in either pass.
                newIdsHS.ExceptWith(newIdSerieList);

                if (newIdsHS.Count == 0)
                    break;

                newIds = newIdsHS.ToList();
                newIdSerieList.AddRange(newIds);
            }
            // From here on, m_IdSerieList holds every series, and BuildFondsSerieData builds one
            // node for each.
            m_IdSerieList.AddRange(newIdSerieList);

            // création des nouveaux SerieTmpData
            foreach (int id in newIdSerieList) { m_SerieTmpDataDictionary.Add(id, new SerieTmpData() { IdSerie = id }); }

            // ajout des liaisons de séries
            m_IdSerieDirectSet = new HashSet<int>(newIdSerieList);//on part sur l'hypothese que les liaisons de séries sont strictement directes
            // Example: owned series C1 and C2 with link C1→C2. m_IdSerieDirectSet is {C1}, and C2
            // appears only inside C1.
            m_IdSerieDirectSet.ExceptWith(idSerieSerieList.Select(kv => kv.Value));

            foreach (KeyValuePair<int, int> kv in idSerieSerieList)
            {
                // Parent keys all come from newIdSerieList, whose dictionary entries were added
                // just above.
                SerieTmpData serieTmpData = m_SerieTmpDataDictionary[kv.Key];
                if (serieTmpData.IdSerieSet == null) { serieTmpData.IdSerieSet = new HashSet<int>(); }
                serieTmpData.IdSerieSet.Add(kv.Value);
            }

            // trouve tous les enregistrements
            var fondsEnregistrementDataLinqList =
                (from els in m_RefonteDataContext.Enregistrement_LiaisonSerie
                 where newIdSerieList.Contains(els.IdSerie)
                 && els.Enregistrement_Fiche.IdActeurJuridiqueProprietaire != null
                 select new { els.IdEnregistrement, IdActeurJuridiqueProprietaire = els.Enregistrement_Fiche.IdActeurJuridiqueProprietaire.Value, els.IdSerie }).ToList();

            // Only records of the series new to this pass are queried, since records of
            // brand-reached series were gathered already. The ContainsKey check below keeps one
            // entry per record.
            foreach (var data in fondsEnregistrementDataLinqList)
            {
                int idEnregistrement = data.IdEnregistrement;
                int idSerie = data.IdSerie;

                SerieTmpData serieTmpData = m_SerieTmpDataDictionary[idSerie];

                if (serieTmpData.IdEnregistrementSet == null) { serieTmpData.IdEnregistrementSet = new HashSet<int>(); }
                serieTmpData.IdEnregistrementSet.Add(idEnregistrement);

                if (!m_FondsEnregistrementDataDictionary.ContainsKey(idEnregistrement))
                {
                    m_FondsEnregistrementDataDictionary.Add(
                        idEnregistrement,
                        new FondsEnregistrementData()
                        {
                            IdEnregistrement = idEnregistrement,
                            IdActeurJuridiqueProprietaire = data.IdActeurJuridiqueProprietaire
                        });
                }
            }
        }

        /// <summary>
        /// Récupère les fonds rattachés directement.
        /// </summary>
        private void GetFondsDirect()
        {
            // trouve tous les enregistrements directs
            List<int> idMarqueKnownList = m_MarqueTmpDataDictionary.Keys.ToList();
            // Snapshot of the ids known after both passes; these keys equal m_IdMarqueList and
            // m_IdSerieList.
            List<int> idSerieKnownList = m_SerieTmpDataDictionary.Keys.ToList();

            // Selects records owned by the actor that no known series reaches and whose editorial
            // root is linked to no known brand. The query runs only when it is enumerated below.
            IQueryable<FondsEnregistrementData> fondsEnregistrementDataQueryable =
                from ef in m_RefonteDataContext.Enregistrement_Fiche
                where ef.IdActeurJuridiqueProprietaire == m_IdActeurJuridique
                 && ef.Enregistrement_LiaisonSerie.All(els => !idSerieKnownList.Contains(els.IdSerie))
                 && ef.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque.All(erem => !idMarqueKnownList.Contains(erem.IdMarque))
                 && ef.IdActeurJuridiqueProprietaire != null
                select new FondsEnregistrementData()
                {
                    IdEnregistrement = ef.IdEnregistrement,
                    IdActeurJuridiqueProprietaire = ef.IdActeurJuridiqueProprietaire.Value,
                };

            m_IdEnregistrementDirectList = new List<int>();
            // Add throws on an existing key. This relies on the two All filters excluding the
            // records already gathered through series and brands.
            foreach (FondsEnregistrementData fondsEnregistrementData in fondsEnregistrementDataQueryable)
            {
                m_IdEnregistrementDirectList.Add(fondsEnregistrementData.IdEnregistrement);
                m_FondsEnregistrementDataDictionary.Add(fondsEnregistrementData.IdEnregistrement, fondsEnregistrementData);
            }
        }

        /// <summary>
        /// Transforme les données sous forme de <see cref="FondsSerieData"/>.
        /// </summary>
        private void BuildFondsSerieData()
        {
            // An entry is expected for every id in m_IdSerieList, because the indexer in the loop
            // below throws otherwise. Element [1] of each entry is used as the series label.
            IDictionary<int, string[]> issnTitreAutoriteDictionary = SerieDataService.GetIssnTitresAutorites(m_IdSerieList.ToList(), m_RefonteDataContext);

            // Materialised into a dictionary keyed by series id, so the loop below reads each
            // series without a further query.
            var fondsSerieDataLinqQueryable = (from ss in m_RefonteDataContext.Serie_Serie
                                               where m_IdSerieList.Contains(ss.Id)
                                               select new
                                               {
                                                   ss.Id,
                                                   ss.IdActeurJuridiqueProprietaire,
                                                   WelnoliaISSN = ss.Serie_Fiche.ISSN,
                                                   BnFISSN = ss.Serie_LiaisonObvoLio.ObvoLio_Serie.ISSN,
                                                   ss.IdStatut
                                               }).ToDictionary(x => x.Id);

            // emplacement des acteurs juridiques
            List<int> idActeurJuridiqueList = (from sd in fondsSerieDataLinqQueryable.Values
                                               where sd.IdActeurJuridiqueProprietaire != null
                                               select sd.IdActeurJuridiqueProprietaire.Value).Distinct().ToList();
            // The actor itself is added because BuildFondsMarqueData and
            // BuildFondsActeurJuridiqueData look up its label, even when it owns no series.
            if (!idActeurJuridiqueList.Contains(m_IdActeurJuridique))
            { idActeurJuridiqueList.Add(m_IdActeurJuridique); }

            Dictionary<int, string[]> actJurDico = ActeurJuridiqueDataService.GetAJLibelleReferenceActive(idActeurJuridiqueList, m_RefonteDataContext);
            // Only the first element of each returned array is kept, as the label.
            m_ActeurJuridiqueDictionary = actJurDico.ToDictionary(l => l.Key, l => IdLibelle.New(l.Key, l.Value[0]));

            m_FondsSerieDataDictionary = new Dictionary<int, FondsSerieData>();
            // Iterating m_IdSerieList fixes the build order. Children are linked in a second loop
            // because a child may be built after its parent.
            foreach (int idSerie in m_IdSerieList)
            {
                var fondsSerieDataLinqItem = fondsSerieDataLinqQueryable[idSerie];
                string[] issnAutoriteTitre = issnTitreAutoriteDictionary[idSerie];
                string libelleSerie = issnAutoriteTitre[1];

                FondsListData fondsData = new FondsListData()
                {
                    EntiteReferenceLibelle = new EntiteReferenceLibelle(EntiteReference.NewForSerie(idSerie), libelleSerie),
                    Statut = (Statut?)fondsSerieDataLinqItem.IdStatut
                };

                if (fondsSerieDataLinqItem.WelnoliaISSN != null)
                {
                    // Both ISSNs are listed only when they differ. For example, sheet "1234-5678"
                    // with ObvoLio "1234-5678" gives one entry, while sheet "1234-5678" with ObvoLio
                    // "8765-4321" gives two, with the sheet value first.
                    if (fondsSerieDataLinqItem.BnFISSN != null && fondsSerieDataLinqItem.BnFISSN != fondsSerieDataLinqItem.WelnoliaISSN)
                    {
                        fondsData.ISBNISSNList = new string[] { fondsSerieDataLinqItem.WelnoliaISSN, fondsSerieDataLinqItem.BnFISSN };
                    }
                    else
                    {
                        fondsData.ISBNISSNList = new string[] { fondsSerieDataLinqItem.WelnoliaISSN };
                    }
                }
                else if (fondsSerieDataLinqItem.BnFISSN != null)
                {
                    // With no sheet ISSN, the ObvoLio one is used alone. With neither,
                    // ISBNISSNList is left unassigned.
                    fondsData.ISBNISSNList = new string[] { fondsSerieDataLinqItem.BnFISSN };
                }

                int? idActeurJuridiqueProprietaire = fondsSerieDataLinqItem.IdActeurJuridiqueProprietaire;
                // Series without an owner get no ActeurJuridiqueProprietaire. Every owner id seen
                // here was sent to GetAJLibelleReferenceActive above, so the lookup expects a
                // label back for it.
                if (idActeurJuridiqueProprietaire != null)
                {
                    fondsData.ActeurJuridiqueProprietaire = m_ActeurJuridiqueDictionary[idActeurJuridiqueProprietaire.Value];
                }

                FondsSerieData fondsSerieData = new FondsSerieData()
                {
                    FondsListData = fondsData
                };

                m_FondsSerieDataDictionary.Add(idSerie, fondsSerieData);
            }

            // Second pass: every node now exists, so child series and records are resolved from
            // the dictionaries. A FondsSerieData instance is reused wherever its series is a
            // child, so a series with two parents is one shared object.
            foreach (FondsSerieData fondsSerieData in m_FondsSerieDataDictionary.Values)
            {
                // The temporary data is found by the Id of the entity reference built from idSerie
                // in the first loop.
                SerieTmpData serieTmpData = m_SerieTmpDataDictionary[fondsSerieData.FondsListData.EntiteReferenceLibelle.EntiteReference.Id];
                if (serieTmpData.IdSerieSet != null)
                {
                    fondsSerieData.FondsSerieDataCollection = serieTmpData.IdSerieSet.Select(idSerie => m_FondsSerieDataDictionary[idSerie]).ToList();
                }
                if (serieTmpData.IdEnregistrementSet != null)
                {
                    // Every id in IdEnregistrementSet was added to
                    // m_FondsEnregistrementDataDictionary in the same step that filled the set, so
                    // this lookup cannot miss.
                    fondsSerieData.FondsEnregistrementDataCollection = serieTmpData.IdEnregistrementSet.Select(idEnregistrement => m_FondsEnregistrementDataDictionary[idEnregistrement]).ToList();
                }
            }
        }

        /// <summary>
        /// Transforme les données sous forme de <see cref="FondsMarqueData"/>.
        /// </summary>
        private void BuildFondsMarqueData()
        {
            // Statuses and ISBN segment displays are read up front in two queries, keyed by brand
            // id.
            var fondsMarqueDataLinqQueryable = (from sm in m_RefonteDataContext.Societe_Marque
                                                where m_IdMarqueList.Contains(sm.Id)
                                                select new { sm.Id, sm.IdStatut }).ToDictionary(x => x.Id);

            // ToList runs the query before ToLookup groups the rows in memory. A brand without
            // segments gets an empty sequence from the lookup, so its ISBNISSNList is an empty
            // list rather than left unset as for a series with no ISSN.
            var fondsMarqueDataLinqQueryable2 = (from slmsi in m_RefonteDataContext.Societe_LienMarqueSegmentISBN
                                                 where m_IdMarqueList.Contains(slmsi.IdMarque)
                                                 select new { slmsi.IdMarque, slmsi.Velralor_SegmentISBN.Affichage })
                                                .ToList().ToLookup(x => x.IdMarque, x => x.Affichage);



            // Element [0] of each entry is the brand label, and an entry is expected for every
            // brand.
            var libelleReferenceDictionary = MarqueDataService.GetLibelleReferenceActive(m_IdMarqueList, m_RefonteDataContext);

            m_FondsMarqueDataDictionary = new Dictionary<int, FondsMarqueData>();

            // acteur juridique de la fiche
            IdLibelle<int> acteurJuridiqueData = m_ActeurJuridiqueDictionary[m_IdActeurJuridique];

            // Every brand in m_IdMarqueList is owned by the actor, so all of them share the
            // actor's label as owner. BuildFondsSerieData put that label in
            // m_ActeurJuridiqueDictionary even when the actor owns no series.
            foreach (int idMarque in m_IdMarqueList)
            {
                var fondsMarqueDataLinqItem = fondsMarqueDataLinqQueryable[idMarque];
                var fondsMarqueDataLinqItem2 = fondsMarqueDataLinqQueryable2[idMarque].ToList();
                string libelleMarque = libelleReferenceDictionary[idMarque][0];

                FondsListData fondsData = new FondsListData()
                {
                    EntiteReferenceLibelle = new EntiteReferenceLibelle(EntiteReference.NewForMarque(idMarque), libelleMarque),
                    ActeurJuridiqueProprietaire = acteurJuridiqueData,
                    ISBNISSNList = fondsMarqueDataLinqItem2,
                    Statut = (Statut?)fondsMarqueDataLinqItem.IdStatut
                };

                FondsMarqueData fondsMarqueData = new FondsMarqueData()
                {
                    FondsListData = fondsData
                };

                MarqueTmpData marqueTmpData = m_MarqueTmpDataDictionary[idMarque];
                if (marqueTmpData.IdSerieSet != null)
                {
                    // These series ids were gathered in the brand pass, and each has a node in
                    // m_FondsSerieDataDictionary only after BuildFondsSerieData has run.
                    fondsMarqueData.FondsSerieDataCollection = marqueTmpData.IdSerieSet.Select(idSerie => m_FondsSerieDataDictionary[idSerie]).ToList();
                }
                if (marqueTmpData.IdEnregistrementSet != null)
                {
                    fondsMarqueData.FondsEnregistrementDataCollection = marqueTmpData.IdEnregistrementSet.Select(idEnregistrement => m_FondsEnregistrementDataDictionary[idEnregistrement]).ToList();
                }

                m_FondsMarqueDataDictionary.Add(idMarque, fondsMarqueData);
            }
        }

        /// <summary>
        /// Construit le <see cref="FondsActeurJuridiqueData"/> de l'acteur juridique à partir des données.
        /// </summary>
        /// <returns>nouvelle instance de <see cref="FondsActeurJuridiqueData"/>.</returns>
        private FondsActeurJuridiqueData BuildFondsActeurJuridiqueData()
        {
            // The actor's own entry, guaranteed by BuildFondsSerieData. It serves both as the root
            // label and as the root's owner.
            IdLibelle<int> acteurJuridiqueData = m_ActeurJuridiqueDictionary[m_IdActeurJuridique];

            // The root lists brands in query order, then the direct series set, then the direct
            // records. Series and records reached through a brand or a parent series appear only
            // inside those nodes. The status comes from Single, which throws if there is not
            // exactly one actor row with this id.
            return new FondsActeurJuridiqueData()
            {
                FondsListData = new FondsListData()
                {
                    EntiteReferenceLibelle = new EntiteReferenceLibelle(EntiteReference.NewForActeurJuridique(m_IdActeurJuridique), acteurJuridiqueData.Libelle),
                    ActeurJuridiqueProprietaire = acteurJuridiqueData,
                    Statut = (Statut?)m_RefonteDataContext.Societe_ActeurJuridique.Single(saj => saj.Id == m_IdActeurJuridique).IdStatut
                },
                FondsMarqueDataCollection = m_IdMarqueList.Select(idMarque => m_FondsMarqueDataDictionary[idMarque]).ToList(),
                FondsSerieDataCollection = m_IdSerieDirectSet.Select(idSerie => m_FondsSerieDataDictionary[idSerie]).ToList(),
                FondsEnregistrementDataCollection = m_IdEnregistrementDirectList.Select(idEnregistrement => m_FondsEnregistrementDataDictionary[idEnregistrement]).ToList()
            };
        }

        #endregion
    }
}
