/*
 * Builds display rows for a set of record ids and returns them in a dictionary keyed by record id,
 * filling each EnregistrementListData from many tables. Ids are handled chunk by chunk. Within a
 * chunk, rows found in Cache_Enregistrement with a valid status are deserialized and used as they
 * are, except that any oeuvre data they carry is reloaded. Each remaining id gets a default row
 * with empty strings. A fixed run of queries (fiche, format, oeuvre, brands, series, EANs, ISBNs,
 * classifications, distribution and prices, covers) then overwrites fields of that row through
 * result[id], so the row must exist before any of those steps runs for that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
  public partial class EnregistrementDataService : EnregistrementTableData
  {
    /// <summary>
    /// skipCache set to true ignores Cache_Enregistrement and rebuilds every row; it is also passed
    /// to the title factory. rdc is used for every query and service call, and the same context is
    /// shared by all of them. Cache rows are only read here, never written.
    /// </summary>
    public Dictionary<int, EnregistrementListData> GetEnregistrementListData(IEnumerable<int> idsEnregistrement, RefonteDataContext rdc, bool skipCache, int? idlot = null)
    {
      // Shared across all chunks, so rows from earlier chunks stay in the returned dictionary.
      var result = new Dictionary<int, EnregistrementListData>();
      // Ids are processed in chunks, with 1000 passed to AsChunks, so each Contains filter below
      // works on one chunk's id list.
      foreach (var ids in idsEnregistrement.AsChunks(1000))
      {
        // The HashSet drops duplicate ids in the chunk. It then tracks which ids still need
        // building once cached rows are removed.
        var idsRestants = new HashSet<int>(ids);
        // An empty chunk ends the whole call at once and returns what has been built so far; it
        // does not move on to the next chunk.
        if (idsRestants.Count == 0)
          return result;
        var idsToDo = idsRestants.ToList();

        // utilise le cache
        if (!skipCache)
        {
          // Only rows whose status equals Constants.Cache.Statut.IdValid count as cache hits. Any
          // other row is treated as absent and rebuilt below.
          var CachedDatas = rdc.Cache_Enregistrement.Where(celd => idsToDo.Contains(celd.IdEnregistrement) && celd.IdStatut == Constants.Cache.Statut.IdValid);
          var mapIdEnregistrementToIdOeuvreCache = new Dictionary<int, int>();
          foreach (var cachedData in CachedDatas)
          {
            var idEnregistrement = cachedData.IdEnregistrement;
            idsRestants.Remove(idEnregistrement);
            // The cached row is stored whole. If an id has several valid cache rows, the one
            // enumerated last overwrites the others in result.
            var enregistrementListData = SerializationHelper.ConvertFromBinary<EnregistrementListData>(cachedData.Data);
            result[idEnregistrement] = enregistrementListData;
            // The oeuvre id is taken from the cached NoCalipse by cutting off the three-character
            // "OEU" prefix: "OEU4521" gives 4521. A NoCalipse without a numeric tail would make
            // Convert.ToInt32 throw.
            if (enregistrementListData.OeuvreListData != null)
              mapIdEnregistrementToIdOeuvreCache[idEnregistrement] = Convert.ToInt32(enregistrementListData.OeuvreListData.NoCalipse.Substring("OEU".Length));
          }

          // OeuvreListData
          var oeuvreDictionaryCache = oeuvreDataService.GetOeuvreListData(mapIdEnregistrementToIdOeuvreCache.Values, rdc, false);
          // Cached oeuvre data is replaced with fresh data from oeuvreDataService, fetched in one
          // call for all cached rows of the chunk. The indexer below relies on every requested
          // oeuvre id being present in the returned dictionary.
          foreach (var kvp in mapIdEnregistrementToIdOeuvreCache)
          {
            var idEnregistrement = kvp.Key;
            var idOeuvre = kvp.Value;
            var enregistrementListData = result[idEnregistrement];
            var oeuvreListData = oeuvreDictionaryCache[idOeuvre];
            enregistrementListData.OeuvreListData = oeuvreListData;
          }

          // If the cache covered the whole chunk, every database step below is skipped for it.
          if (idsRestants.Count == 0)
            continue;
          // From here on, idsToDo holds only the ids not served from the cache. With skipCache
          // set, it still holds the whole chunk.
          idsToDo = idsRestants.ToList();
        }

        // Titre et Auteurs
        var m_EnregistrementTitrailleFactory = new EnregistrementTitrailleFactory(idsToDo, false, m_MentionsCalculeesFactory, rdc, skipCache);
        m_EnregistrementTitrailleFactory.NeedListTitre = true;
        m_EnregistrementTitrailleFactory.NeedAccesAuteurs = true;
        m_EnregistrementTitrailleFactory.Generate();

        // initialisation
        foreach (var idEnregistrement in idsToDo)
        {
          var enrListData = new EnregistrementListData(idEnregistrement);
          // ListTitre is read with the indexer, so every id in idsToDo must have a title from the
          // factory. The title also serves as Libelle.
          enrListData.Titre = m_EnregistrementTitrailleFactory.ListTitre[idEnregistrement];
          enrListData.Libelle = enrListData.Titre;

          List<EnregistrementData.LocalAuteurData> localAuteurs;
          // A record without authors leaves localAuteurs null, and that null is what
          // ToAuteurString receives.
          m_EnregistrementTitrailleFactory.AccesAuteurs.TryGetValue(idEnregistrement, out localAuteurs);
          enrListData.Auteurs = OeuvreTitrailleFactory.ToAuteurString(localAuteurs);

          // The text columns start empty so that records with no matching rows in the later
          // queries show "" rather than null. IdUtilisateurSuiviPar only turns into "Aucun" for
          // records reached by the brand step.
          enrListData.Marques = "";
          enrListData.Series = "";
          enrListData.ISSN = "";
          enrListData.NumerosPartie = "";
          enrListData.EANs = "";
          enrListData.ISBNs = "";
          enrListData.ISBN13s = "";
          enrListData.DatesParution = "";
          enrListData.DateLivraisonPrevue = "";
          enrListData.Disponibilites = "";
          enrListData.Distributeurs = "";
          enrListData.CodesDistributeur = "";
          enrListData.IdUtilisateurSuiviPar = "";
          enrListData.Prix = "";
          // Provisional number computed with ContenuCoffret false. The fiche loop recomputes it
          // with the real flag for each record that has a fiche row.
          enrListData.NoCalipse = Enregistrement.NoCalipse(idEnregistrement, false);

          // Creating the row here is what lets every later step write through result[id] without a
          // missing-key error. The later queries filter on idsToDo, so the ids they return are all
          // in result.
          result[idEnregistrement] = enrListData;
        }

        // Enregistrement_Fiche
        var idsCategorieArticle = new byte[] { Constants.Lot.Categorie.IdArticle, Constants.Lot.Categorie.IdArticlePanier };
        var queryEnregistrement_Fiche = from ef in rdc.Enregistrement_Fiche
                                        where idsToDo.Contains(ef.IdEnregistrement)
                                        select ef;
        // The open-basket and article-lot flags are each computed twice: once for the record's own
        // Enregistrement_Enregistrement link and once for any row of its
        // Enregistrement_Enregistrement collection. A basket counts as open while its
        // QuandValidationCCRE is null. A lot counts when its category is IdArticle or
        // IdArticlePanier.
        var enregistrementsData = from ef in queryEnregistrement_Fiche
                                  select new
                                  {
                                    ef.IdEnregistrement,
                                    ef.IdEtat,
                                    ef.ContenuCoffret,
                                    ef.EmpecherAccessibilite,
                                    RaisonInaccessibilité = ef.GetRaisonInaccessibilité(),
                                    ef.LivreEnMain,
                                    InPanierOuvert = ef.IdEnregistrementEnregistrement_Enregistrement.IdPanier != null && ef.IdEnregistrementEnregistrement_Enregistrement.Lot_Panier.QuandValidationCCRE == null,
                                    IsuInPanierOuvert = ef.Enregistrement_Enregistrement.Any(e => e.IdPanier != null && e.Lot_Panier.QuandValidationCCRE == null),
                                    InLotArticle = ef.IdEnregistrementEnregistrement_Enregistrement.IdLot != null && idsCategorieArticle.Contains(ef.IdEnregistrementEnregistrement_Enregistrement.Lot_Lot.IdCategorie),
                                    IsuInLotArticle = ef.Enregistrement_Enregistrement.Any(e => idsCategorieArticle.Contains(e.Lot_Lot.IdCategorie)),
                                    ef.IdNiveauCompletude,
                                    ef.QuandCreation,
                                    ef.QuandMiseAJour,
                                    ef.PNB,
                                    ef.IdSource,
                                    ef.IdFournisseur,
                                    DateLivraisonPrevue = (DateTime?)ef.IdEnregistrementEnregistrement_Enregistrement.Enregistrement_Redaction.QuandLivraisonPrevu, // dans le C# précédent, la DateTime n'est pas nullable même si la valeur sql l'est et on pouvait avoir des erreurs de cast avec les valeurs NULL
                                    DateParution = (DateTime?)ef.IdEnregistrementEnregistrement_Enregistrement.Enregistrement_Redaction.DateParution, // dans le C# précédent, la DateTime n'est pas nullable même si la valeur sql l'est et on pouvait avoir des erreurs de cast avec les valeurs NULL
                                  };

        foreach (var e in enregistrementsData)
        {
          var idEnregistrement = e.IdEnregistrement;
          var enregistrementListData = result[idEnregistrement];
          // IdEtat is stored as a number in the fiche and cast straight to the Etat enum.
          enregistrementListData.IdEtat = (Etat)e.IdEtat;
          enregistrementListData.ContenuCoffret = e.ContenuCoffret;
          // Replaces the provisional number from the initialization loop with one that takes
          // ContenuCoffret into account.
          enregistrementListData.NoCalipse = Enregistrement.NoCalipse(idEnregistrement,e.ContenuCoffret);
          // Reset to null here. The format step just below sets it only for records that
          // GetIdFormatFichier returns.
          enregistrementListData.IdFormatFichier = null;
          enregistrementListData.EmpecherAccessibilite = e.EmpecherAccessibilite;
          enregistrementListData.RaisonInaccessibilité = e.RaisonInaccessibilité;
          enregistrementListData.LivreEnMain = e.LivreEnMain;
          // A record is flagged if either it or any record in its Enregistrement_Enregistrement
          // collection is in an open basket. The same OR applies to article lots on the next line.
          enregistrementListData.InPanierOuvert = e.InPanierOuvert || e.IsuInPanierOuvert;
          enregistrementListData.InLotArticle = e.InLotArticle || e.IsuInLotArticle;
          enregistrementListData.IdNiveauCompletude = e.IdNiveauCompletude;
          enregistrementListData.QuandCreation = e.QuandCreation;
          enregistrementListData.QuandMiseAJour = e.QuandMiseAJour;
          enregistrementListData.PNB = e.PNB;
          enregistrementListData.IdSource = e.IdSource;
          enregistrementListData.IdFournisseur = e.IdFournisseur;
          // Fallback dates from Enregistrement_Redaction. DatesParution is overwritten in the
          // distribution step for records that have distributions in the IdPaysMarche market, so
          // this value remains only for records without such distributions.
          enregistrementListData.DatesParution = e.DateParution.ToDisplayDate();
          enregistrementListData.DateLivraisonPrevue = e.DateLivraisonPrevue.ToDisplayDate();
        }

        // The lookup through mapIdEnregistrementToIdFormat[kvp.Key] yields the same value as
        // kvp.Value.
        var mapIdEnregistrementToIdFormat = GetIdFormatFichier(idsToDo, rdc);
        foreach (var kvp in mapIdEnregistrementToIdFormat)
        {
          result[kvp.Key].IdFormatFichier = mapIdEnregistrementToIdFormat[kvp.Key];
        }

        // OeuvreListData

        var querymapIdEnregistrementToIdOeuvre = from ef in rdc.Enregistrement_Fiche
                                                 where idsToDo.Contains(ef.IdEnregistrement) && ef.Enregistrement_RacineEditoriale.IdOeuvre != null
                                                 select new
                                                 {
                                                   IdEnregistrement = ef.IdEnregistrement,
                                                   IdOeuvre = ef.Enregistrement_RacineEditoriale.IdOeuvre.Value
                                                 };
        // Only fiches whose editorial root has a non-null IdOeuvre are mapped, so records without
        // an oeuvre keep OeuvreListData unset. ToDictionary throws if one IdEnregistrement appears
        // twice.
        var mapIdEnregistrementToIdOeuvre = querymapIdEnregistrementToIdOeuvre.ToDictionary(x => x.IdEnregistrement, x => x.IdOeuvre);

        // A single call covers all oeuvres of the chunk. As in the cache branch, every requested
        // oeuvre id must come back, or the indexer below throws.
        var oeuvreDictionary = oeuvreDataService.GetOeuvreListData(mapIdEnregistrementToIdOeuvre.Values, rdc, false);
        foreach (var kvp in mapIdEnregistrementToIdOeuvre)
        {
          var idEnregistrement = kvp.Key;
          var idOeuvre = kvp.Value;
          var enregistrementListData = result[idEnregistrement];
          var oeuvreListData = oeuvreDictionary[idOeuvre];
          enregistrementListData.OeuvreListData = oeuvreListData;
        }

        // MarqueIds
        var idsEditeursAndMarques = from ef in rdc.Enregistrement_Fiche
                                    where idsToDo.Contains(ef.IdEnregistrement)
                                    select new
                                      {
                                        ef.IdEnregistrement,
                                        ef.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeMarque
                                      };

        // Materialized once because the list is walked twice: first to collect brand ids, then per
        // record.
        var listIdEnregistrementToIdEditeurAndIdMarque = idsEditeursAndMarques.ToList();
        // Distinct brand ids across the whole chunk, so the reference-form lookup runs once rather
        // than once per record.
        var idsMarque = listIdEnregistrementToIdEditeurAndIdMarque.SelectMany(x => x.Enregistrement_RacineEditorialeMarque).OrderBy(x => x.Rang).Select(x => x.IdMarque).Distinct().ToList();
        // Every brand id reached through a record must have an entry in fmlrDictionary, because
        // the loop reads it with the indexer.
        var fmlrDictionary = MarqueDataService.GetFormeLongueReferenceActive(idsMarque, rdc);
        foreach (var x in listIdEnregistrementToIdEditeurAndIdMarque)
        {
          var idEnregistrement = x.IdEnregistrement;
          var listIdsMarque = x.Enregistrement_RacineEditorialeMarque.OrderBy(y => y.Rang).Select(y => y.IdMarque);
          var enregistrementListData = result[idEnregistrement];
          var count = 0;
          // Every record that reaches this loop starts at "Aucun", replacing the empty string from
          // initialization. It keeps "Aucun" when it has no brand or when its first brand gives no
          // follow-up user id.
          enregistrementListData.IdUtilisateurSuiviPar = "Aucun";
          foreach (var idMarque in listIdsMarque)
          {
            // Brands are visited in Rang order, and MarqueIds receives all of them, not just the
            // ones shown in Marques.
            string fml = fmlrDictionary[idMarque];

            if (enregistrementListData.MarqueIds == null)
              enregistrementListData.MarqueIds = new List<EntiteReferenceLibelle>();
            // The list is created only on the first brand, so a record with no brand keeps
            // MarqueIds null.
            enregistrementListData.MarqueIds.Add(new EntiteReferenceLibelle(new EntiteReference(7, idMarque), fml));

            // Only the first-ranked brand supplies the displayed name and the follow-up user. With
            // three brands A, B, C, Marques reads "A, ..." and MarqueIds holds three entries.
            if (count == 0)
            {
              enregistrementListData.Marques = fml;

              // Runs one lookup per record with a brand, plus one user query when an id is found.
              // If no Systeme_Utilisateur row matches, FirstOrDefault sets the field to null
              // rather than "Aucun".
              int? idsuivipar = GetEnregistrementMarqueIdUtilisateurSuiviPar(idMarque, rdc);
              if (idsuivipar != null)
                enregistrementListData.IdUtilisateurSuiviPar = (from u in rdc.Systeme_Utilisateur where ((int?)u.Id) == idsuivipar select u.UserName).FirstOrDefault();
            }
            else if (count == 1)
            {
              // A second brand only adds the ellipsis; the count keeps rising, but further brands
              // change nothing in the text.
              enregistrementListData.Marques += ", ...";
            }

            count++;
          }
        }

        // Series,NumerosPartie et ISSN
        var querySeries = rdc.Enregistrement_LiaisonSerie
          .Where(els => idsToDo.Contains(els.IdEnregistrement) && (els.Rang < 3))
          .OrderBy(els => els.IdEnregistrement)
          .ThenBy(els=>els.Rang)
          .Select(els => new
            {
              els.IdEnregistrement,
              els.IdSerie,
              els.NumeroPartie
            })
          .AsEnumerable();

        // The Rang filter and the sort run in SQL; AsEnumerable makes the grouping happen in
        // memory. ToLookup keeps the source order inside each group, so each record's series stay
        // in rank order.
        var resquerySeriesDictionary = querySeries.ToLookup(x => x.IdEnregistrement);

        // ISSN and title data are fetched only for the first two series of each record. That is
        // enough, because the loop below breaks on the third series before looking it up.
        var issnTitreDictionary = SerieDataService.GetIssnTitresAutorites(new HashSet<int>(resquerySeriesDictionary.SelectMany(perIdEnregistrement => perIdEnregistrement.Take(2), (perIdEnregistrement, x) => x.IdSerie)), rdc);
        {
          // The three builders are shared by all records and cleared after each one.
          var sbSeries = new StringBuilder();
          var sbNumerosPartie = new StringBuilder();
          var sbISSN = new StringBuilder();
          foreach (var resquerySeries in resquerySeriesDictionary)
          {
            var idEnregistrement = resquerySeries.Key;
            var ed = result[idEnregistrement];

            var count = 0;

            foreach (var serie in resquerySeries)
            {
              // Three series rows yield "A, B, ...": the first is written as is, the second is
              // preceded by ", ", and the third adds the ellipsis and ends the loop. The same
              // pattern is applied in step to the series, part-number and ISSN texts, so the three
              // stay aligned.
              if (count == 2)
              {
                sbSeries.Append(", ...");
                sbNumerosPartie.Append(", ...");
                sbISSN.Append(", ...");
                break;
              }
              else if (count == 1)
              {
                sbSeries.Append(", ");
                sbNumerosPartie.Append(", ");
                sbISSN.Append(", ");
              }

              // The series text uses entry [1] of the ISSN/title pair and the ISSN text uses entry
              // [0].
              sbSeries.Append(issnTitreDictionary[serie.IdSerie][1]);
              sbNumerosPartie.Append(serie.NumeroPartie);
              sbISSN.Append(issnTitreDictionary[serie.IdSerie][0]);
              count++;
            }

            ed.Series = sbSeries.ToString();
            ed.NumerosPartie = sbNumerosPartie.ToString();
            ed.ISSN = sbISSN.ToString();
            // Without clearing, the next record's texts would start with this record's values.
            sbSeries.Clear();
            sbNumerosPartie.Clear();
            sbISSN.Clear();
          }
        }

        // EANS
        var queryEAN = (from ean in rdc.Enregistrement_EAN
                        where idsToDo.Contains(ean.IdEnregistrement)
                        orderby ean.IdEnregistrement, ean.Rang
                        select ean).ToList();
        // EANs are sorted by record and rank in SQL and grouped in memory. Each record's EANs
        // therefore reach IdsToString in rank order, with limit 2 and the ", ..." suffix.
        foreach (var keyvalue in from ean in queryEAN
                                 group ean by ean.IdEnregistrement into perId
                                 select perId)
        {
          var id = keyvalue.Key;
          // Records with no EAN row keep the empty string set at initialization. The same holds
          // for ISBNs and ISBN13s below.
          result[id].EANs = StringUtils.IdsToString(keyvalue, (ean => ToDisplayEAN_ISBN(ean.EAN, ean.Type)), 2, ", ...");
        }

        // ISBNS
        var queryISBN = (from isbn in rdc.Enregistrement_ISBN
                         where idsToDo.Contains(isbn.IdEnregistrement)
                         orderby isbn.IdEnregistrement, isbn.Rang
                         select isbn).ToList();

        foreach (var keyvalue in from isbn in queryISBN
                                 group isbn by isbn.IdEnregistrement into perId
                                 select perId)
        {
          var id = keyvalue.Key;
          result[id].ISBNs = StringUtils.IdsToString(keyvalue, (isbn => ToDisplayEAN_ISBN(isbn.ISBN, isbn.Type)), 2, ", ...");
        }

        // ISBN13s
        var dictionary = GetISBN13Dictionary(idsToDo, rdc);
        // GetISBN13Dictionary already gives the display strings, so the projection returns each
        // value unchanged.
        foreach (var keyvalue in dictionary)
        {
          result[keyvalue.Key].ISBN13s = StringUtils.IdsToString(keyvalue.Value, (isbn => isbn), 2, ", ...");
        }

        // IdGenre
        var dicolq = (from lg in rdc.Enregistrement_LiaisonGenre
                      where idsToDo.Contains(lg.IdEnregistrement)
                      orderby lg.IdEnregistrement, lg.IdGenre
                      select lg).ToList();

        // Genre, public and theme ids are stored as arrays sorted by id. Records with no rows are
        // not touched, so these arrays stay unset for them.
        foreach (var keyvalue in from genre in dicolq
                                 group genre by genre.IdEnregistrement into perId
                                 select perId)
        {
          var id = keyvalue.Key;
          // The grouping is done on the materialized list, and the ids keep the sort order of the
          // SQL query.
          result[id].IdGenre = (from x in keyvalue select x.IdGenre).ToArray();
        }

        // IdPublic
        var dicolqP = (from lp in rdc.Enregistrement_LiaisonPublic
                       where idsToDo.Contains(lp.IdEnregistrement)
                       orderby lp.IdEnregistrement, lp.IdPublic
                       select lp).ToList();

        foreach (var keyvalue in from publc in dicolqP
                                 group publc by publc.IdEnregistrement into perId
                                 select perId)
        {
          var id = keyvalue.Key;
          result[id].IdPublic = (from x in keyvalue select x.IdPublic).ToArray();
        }

        // IdTheme
        var dicolqT = (from lt in rdc.Enregistrement_LiaisonTheme
                       where idsToDo.Contains(lt.IdEnregistrement)
                       orderby lt.IdEnregistrement, lt.IdTheme
                       select lt).ToList();

        foreach (var keyvalue in from theme in dicolqT
                                 group theme by theme.IdEnregistrement into perId
                                 select perId)
        {
          var id = keyvalue.Key;
          result[id].IdTheme = (from x in keyvalue select x.IdTheme).ToArray();
        }

        // Dewey
        var dicolqD = (from p in rdc.Enregistrement_LiaisonDewey where idsToDo.Contains(p.IdEnregistrement) select p);
        // Typing the key selector as an Expression makes GroupBy bind to the IQueryable overload,
        // so the grouping and the LienDewey projection form part of the query sent through rdc.
        var dicolqDkeyselector = (Expression<Func<Enregistrement_LiaisonDewey, int>>)(p => p.IdEnregistrement);

        // Each group pairs Rang with the built LienDewey so the links can be sorted by rank after
        // loading.
        foreach (var keyvalue in dicolqD.GroupBy(dicolqDkeyselector, p => new
                                                 {
                                                   p.Rang,
                                                   LienDewey = new LienDewey()
                                                   {
                                                     IdDewey = p.IdDewey,
                                                     CodePaysLitterature = p.CodePaysLitterature,
                                                     IdNotationGeographique = p.IdNotationGeographique,
                                                     OeuvreOuCritique = LienDeweyHelpers.LienDeweyUtils.OCFromDb(p.OeuvreOuCritique)
                                                   }
                                                 }))
        {
          var id = keyvalue.Key;
          // Sorted by Rang in memory, because the grouped query sets no order.
          result[id].Dewey = keyvalue.OrderBy(x => x.Rang).Select(x => x.LienDewey).ToArray();
        }

        // IdClilFel
        var queryCLIL = indexationDataService.GetClilFel(idsToDo, rdc);
        foreach (var tpl in queryCLIL)
        {
          // Item1 of each tuple is the record id and Item3 the CLIL entry. When Item3 is null,
          // IdClilFel stays as it was.
          int idEnregistrement = tpl.Item1;
          var clil = tpl.Item3;
          if (clil != null)
            result[idEnregistrement].IdClilFel = clil.Id;
        }

        {
          // Only distributions of markets whose IdPays equals IdPaysMarche are read. They are
          // ordered by record and then by EAN rank, and that order drives every list built below,
          // including which distribution comes first.
          var idsDistribution = (from distribution in rdc.Enregistrement_Distribution
                                 where idsToDo.Contains(distribution.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement) && distribution.Enregistrement_Marche.IdPays == IdPaysMarche
                                 orderby
                                   distribution.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement,
                                   distribution.Enregistrement_Marche.Enregistrement_EAN.Rang
                                 select new
                                 {
                                   distribution.Enregistrement_Marche.Enregistrement_EAN.IdEnregistrement,
                                   distribution.Id,
                                   distribution.CodeDistributeur,
                                   distribution.IdDisponibilite,
                                   distribution.IdDistributeur,
                                   distribution.Enregistrement_Marche.DateParution,
                                   distribution.Enregistrement_Marche.IdDevise
                                 }).ToList();

          // Distinct non-null distributor ids, so the labels are looked up in one call for the
          // chunk.
          var distributeurKeys = idsDistribution.Where(d => d.IdDistributeur != null).Select(d => (int)d.IdDistributeur).Distinct().ToList();
          var distributeurDictionary = ActeurJuridiqueDataService.GetDCLibelleReferenceActive(distributeurKeys, rdc);
          // The distribution ids found above limit the price query to those distributions.
          var idsDistribution_ = idsDistribution.Select(x => x.Id).ToList();

          var queryPrix = from prix in rdc.Enregistrement_Prix
                          where idsDistribution_.Contains(prix.IdDistribution)
                          select new { prix.IdDistribution, prix.PrixTTC };

          // Groups the prices by distribution id. A distribution with several price rows keeps all
          // of them in the order they were read.
          var prixDictionary = new Dictionary<int, IList<decimal>>();
          foreach (var q in queryPrix)
          {
            IList<decimal> list;
            if (!prixDictionary.TryGetValue(q.IdDistribution, out list))
            {
              list = new List<decimal>();
              prixDictionary.Add(q.IdDistribution, list);
            }

            list.Add(q.PrixTTC);
          }

          // Only records that have at least one distribution in the market enter this loop. All
          // others keep the values set earlier.
          foreach (var enregistrementDistribution in idsDistribution.GroupBy(distribution => distribution.IdEnregistrement))
          {
            var idEnregistrement = enregistrementDistribution.Key;
            var enregistrementListData = result[idEnregistrement];

            // Replaces the fiche date set earlier with the market publication dates, skipping
            // distributions that have none.
            enregistrementListData.DatesParution = StringUtils.IdsToString(from distribution in enregistrementDistribution
                                                                           where distribution.DateParution != null
                                                                           select (DateTime)distribution.DateParution,
              dateParution => dateParution.ToDisplayDateList(), 2, ", ...");

            // One availability label per distribution, using the limit of 2 and the ", ..."
            // suffix.
            enregistrementListData.Disponibilites = StringUtils.IdsToString(enregistrementDistribution,
              distribution => GetDisponibiliteLibelle(distribution.IdDisponibilite), 2, ", ...");

            // IdDisponibilite comes from the first distribution in EAN-rank order.
            var fd = enregistrementDistribution.FirstOrDefault();
            enregistrementListData.IdDisponibilite = fd != null ? fd.IdDisponibilite : (byte?)null;

            // Distributions without a distributor are skipped. Entry [0] of the looked-up value is
            // the displayed label.
            enregistrementListData.Distributeurs = StringUtils.IdsToString(from distribution in enregistrementDistribution
                                                                           where distribution.IdDistributeur != null
                                                                           select (int)distribution.IdDistributeur, idDistributeur => distributeurDictionary[idDistributeur][0], 2, ", ...");

            // Distributor codes use a different IdsToString overload, taking only the ", "
            // separator and no limit.
            enregistrementListData.CodesDistributeur = StringUtils.IdsToString(from distribution in enregistrementDistribution
                                                                               select distribution.CodeDistributeur,
              codeDistributeur => codeDistributeur.ToString(), ", ");


            {
              // count is shared by all distributions of the record, so the limit of two applies to
              // the record as a whole. Once it reaches 2, the loops still run but add nothing.
              var sb = new StringBuilder();
              var count = 0;
              // Prices are read only for distributions that have a publication date, and at most
              // two are shown, joined with ", ". A dated distribution with no price row is
              // skipped.
              foreach (var distribution in enregistrementDistribution.Where(d => d.DateParution != null))
              {
                IList<decimal> prixList;
                if (!prixDictionary.TryGetValue(distribution.Id, out prixList))
                  continue;
                foreach(var prix in prixList)
                {
                  if(count < 2)
                  {
                    if(sb.Length>0)
                      sb.Append(", ");
                    // Each price is formatted with its own distribution's currency. Two prices in
                    // different currencies can therefore appear side by side.
                    sb.Append(globalDataService.ToDisplayPrix(prix,distribution.IdDevise));
                    count++;
                  }
                }
              }

              // Written even when empty, so a record whose dated distributions have no price ends
              // with Prix "".
              result[idEnregistrement].Prix = sb.ToString();
            }
          }
        }

        #region ImageCouverture, HasFeuilletage, HasArgumentaire, HasTableDesMatieres
        // Cover data is read for every uncached record, including records that the distribution
        // step skipped.
        var queryEnregistrement_Fiche_for_ImageCouverture = from ef in rdc.Enregistrement_Fiche
                                                            where idsToDo.Contains(ef.IdEnregistrement)
                                                            select ef;
        // The record's EANs are projected next to the fiche so the image, argument and contents
        // checks below can walk them.
        var queryEnregistrement_Fiche_and_EANs = from ee in queryEnregistrement_Fiche_for_ImageCouverture select new { ee, eans = ee.Enregistrement_EAN };

        // ImageCouvertureList holds images linked to the EANs whose blob type is Couverture, in
        // EAN rank order. ImageCouvertureDetaché is the earliest-sent Blob_Image in category
        // Couverture or QuatriemeCouverture whose Ean matches any of the record's EANs, or null if
        // there is none. HasFeuilletage is true when the fiche or any row of
        // IdEnregistrementEnregistrement_Fiche has an Enregistrement_LivreEnLigne.
        var couvertures = from item in queryEnregistrement_Fiche_and_EANs
                     select new
                     {
                       item.ee.IdEnregistrement,
                       ImageCouvertureList = (from eean in item.eans.OrderBy(r => r.Rang)
                                              from ei in eean.Enregistrement_Image
                                              where ei.Blob_Image.IdTypeBlob == TypeBlob.Couverture.GetId()
                                              select new CouvertureData()
                                              {
                                                Id = ei.Blob_Image.Id,
                                                Fournisseur = (Fournisseur)ei.Blob_Image.IdFournisseur,
                                                QuandEnvoi = ei.Blob_Image.QuandEnvoi
                                              }).ToList(),
                       HasArgumentaire = item.eans.Any(z => z.Enregistrement_Argumentaire.Any()),
                       HasTableDesMatieres = item.eans.Any(z => z.Enregistrement_TableDesMatieres.Any()),
                       HasFeuilletage = item.ee.Enregistrement_LivreEnLigne != null || item.ee.IdEnregistrementEnregistrement_Fiche.Any(f => f.Enregistrement_LivreEnLigne != null),
                       ImageCouvertureDetaché = (from bi in rdc.Blob_Image
                                                 where (bi.IdCategorie == CategorieBlob.Couverture.GetId() || bi.IdCategorie == CategorieBlob.QuatriemeCouverture.GetId()) && item.eans.Select(ean => ean.EAN).Contains(bi.Ean)
                                                 orderby bi.QuandEnvoi
                                                 select new CouvertureData()
                                                 {
                                                   Id = bi.Id,
                                                   Fournisseur = (Fournisseur)bi.IdFournisseur,
                                                   QuandEnvoi = bi.QuandEnvoi
                                                 }).FirstOrDefault()
                     };

        // Each record gets its cover and content flags here.
        foreach (var i in couvertures)
        {
          var id = i.IdEnregistrement;
          var enregistrementListData = result[id];

          // HasCouverture depends only on the linked images. A record that has only a detached
          // image still gets false.
          enregistrementListData.HasCouverture = i.ImageCouvertureList.Count > 0;
          enregistrementListData.ImageCouvertureList = i.ImageCouvertureList;
          enregistrementListData.HasArgumentaire = i.HasArgumentaire;
          enregistrementListData.HasTableDesMatieres = i.HasTableDesMatieres;
          enregistrementListData.HasFeuilletage = i.HasFeuilletage;
          enregistrementListData.ImageCouvertureDetaché = i.ImageCouvertureDetaché;
        }
        #endregion
      }

      // Holds rows for the processed ids: cached rows with refreshed oeuvre data, and freshly
      // built rows for the rest.
      return result;

    }
  }
}
