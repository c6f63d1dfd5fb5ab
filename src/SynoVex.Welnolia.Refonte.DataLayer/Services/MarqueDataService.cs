/*
 * Reads brand (Marque) data through a RefonteDataContext: label forms of the reference appellation
 * with an empty DateFin, all long forms, scope, address and ISBN segment data, and full list or
 * edit views of one brand. Most lookups are static, take a collection of brand ids, query in
 * chunks bounded by m_MaxLINQContainsCount and return a dictionary keyed by brand id. Label
 * lookups pass a factory that wraps Marque.NoCalipse(id) in «» as the fallback text for an id. The
 * two instance methods, GetMarqueListData and GetMarqueData, combine these static lookups with the
 * injected services. IsPerimetreWelnolia matches an EAN against the ISBN segment prefixes linked
 * to brands.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
  public partial class MarqueDataService
  {
    /// <summary>
    /// Upper bound on how many ids go into one idsChunk.Contains list. LINQ to SQL turns such a
    /// Contains into a SQL IN with one parameter per id, so bigger id sets are split into several
    /// queries.
    /// </summary>
    private const int m_MaxLINQContainsCount = 1024;

    /// <summary>
    /// Passed to StringUtils.Join when GetMarqueListData builds its segment display text.
    /// </summary>
    internal const int MaxSegmentsToShow = 4;

    private readonly GlobalDataService m_GlobalDataService;
    private readonly SocieteDataService m_SocieteDataService;
    private readonly MoyenDeLiaisonDataService m_MoyenDeLiaisonDataService;
    private readonly ContactDataService m_ContactDataService;
    private readonly CommercialisationDataService m_CommercialisationDataService;

    /// <summary>
    /// Passed by GetMarqueData to CommonDataUtils.SetBlockGestionDataList. Being volatile, each
    /// read sees the latest reference written to the field.
    /// </summary>
    private volatile IList<IdLibelle<short>> m_BlockGestionList;

    /// <summary>
    /// Keeps the collaborating services that GetMarqueData delegates to for links, contacts,
    /// commercialisations, localities and label types. The static methods use none of them.
    /// </summary>
    internal MarqueDataService(
      GlobalDataService globalDataService,
      SocieteDataService societeDataService,
      MoyenDeLiaisonDataService moyenDeLiaisonDataService,
      ContactDataService contactDataService,
      CommercialisationDataService commercialisationDataService)
    {
      m_GlobalDataService = globalDataService;
      m_SocieteDataService = societeDataService;
      m_MoyenDeLiaisonDataService = moyenDeLiaisonDataService;
      m_ContactDataService = contactDataService;
      m_CommercialisationDataService = commercialisationDataService;
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException if the batch result lacks idMarque.
    /// </summary>
    public static string GetFormeLongueReferenceActive(int idMarque, RefonteDataContext rdc)
    {
      return GetFormeLongueReferenceActive(new[] { idMarque }, rdc)[idMarque];
    }

    
    /// <summary>
    /// Calls the ICollection&lt;int&gt; overload, since an int array is an ICollection&lt;int&gt;,
    /// and indexes the result for the single id.
    /// </summary>
    internal static string GetFormeNormeeReferenceActive(int idMarque, RefonteDataContext rdc)
    {
      return GetFormeNormeeReferenceActive(new[] { idMarque }, rdc)[idMarque];
    }

    /// <summary>
    /// Each value is a two-element array: index 0 holds the long form and index 1 the classement
    /// form. The fallback repeats the «NoCalipse» text in both slots.
    /// </summary>
    public static IDictionary<int, string[]> GetLibelleReferenceActive(ICollection<int> idsMarques, RefonteDataContext rdc)
    {
      Dictionary<int, string[]> result = GetLibelleReferenceActiveIf(idsMarques, rdc);
      result.EnsureKeysExist(idsMarques, id => new[] {"«" + Marque.NoCalipse(id) + "»", "«" + Marque.NoCalipse(id) + "»"});
      return result;
    }

    /// <summary>
    /// Returns only the ids that have a reference label on an appellation with an empty DateFin;
    /// GetLibelleReferenceActive adds the fallbacks afterwards.
    /// </summary>
    private static Dictionary<int, string[]> GetLibelleReferenceActiveIf(ICollection<int> idsMarques, RefonteDataContext rdc)
    {
      Dictionary<int, string[]> result = new Dictionary<int, string[]>(idsMarques.Count);
      foreach (int[] idsChunk in idsMarques.AsChunks(m_MaxLINQContainsCount))
      {
        var query =
          from lm in rdc.Societe_LibelleMarque
          where idsChunk.Contains(lm.Societe_AppellationMarque.IdMarque)
          where lm.Societe_AppellationMarque.DateFin == ""
          where lm.IdTypeLibelle == Constants.Societe.TypeLibelle.IdReference
          select new
                   {
                     lm.Societe_AppellationMarque.IdMarque,
                     lm.Societe_AppellationMarque.FormeClassement,
                     lm.FormeLongue
                   };

        foreach (var q in query)
        {
          // Add throws ArgumentException if a brand has two matching rows, whether in one chunk or
          // across chunks that repeat an id. Callers therefore rely on at most one reference label
          // per brand on such an appellation.
          result.Add(q.IdMarque, new[] { q.FormeLongue, q.FormeClassement });
        }
      }
      return result;
    }

    /// <summary>
    /// Résultat non exhaustif !
    /// Return le dictionnaire idsMarques -> Forme longue
    /// </summary>
    public static IDictionary<int, string> GetFormeLongueReferenceActive(IEnumerable<int> idsMarques, RefonteDataContext rdc)
    {
      // No capacity is preset because an IEnumerable has no count. The sequence is enumerated once
      // by AsChunks and again by EnsureKeysExist.
      Dictionary<int, string> result = new Dictionary<int, string>();
      foreach (int[] idsChunk in idsMarques.AsChunks(m_MaxLINQContainsCount))
      {
        var query =
          from lm in rdc.Societe_LibelleMarque
          where idsChunk.Contains(lm.Societe_AppellationMarque.IdMarque)
          where lm.Societe_AppellationMarque.DateFin == ""
          where lm.IdTypeLibelle == Constants.Societe.TypeLibelle.IdReference
          select new
          {
            lm.Societe_AppellationMarque.IdMarque,
            lm.FormeLongue
          };

        foreach (var q in query)
        {
          // Add throws on a second matching row for the same brand.
          result.Add(q.IdMarque, q.FormeLongue);
        }
      }
      // The fallback factory gives «NoCalipse» text for a brand with no matching row.
      result.EnsureKeysExist(idsMarques, id => "«" + Marque.NoCalipse(id) + "»");
      return result;
    }

    /// <summary>
    /// Résultat non exhaustif !
    /// Return le dictionnaire idsMarques -> (Forme normee, forme longue, forme classement)
    /// </summary>
    public static IDictionary<int, Tuple<string, string, string>> GetFormeNormeeLongueClassementReferenceActive(ICollection<int> idsMarques, RefonteDataContext rdc)
    {
      // The tuple order is (FormeNormee, FormeLongue, FormeClassement); FormeClassement comes from
      // the appellation, not the label.
      Dictionary<int, Tuple<string, string, string>> result = new Dictionary<int, Tuple<string, string, string>>(idsMarques.Count);
      foreach (int[] idsChunk in idsMarques.AsChunks(m_MaxLINQContainsCount))
      {
        var query =
            from lm in rdc.Societe_LibelleMarque
            where idsChunk.Contains(lm.Societe_AppellationMarque.IdMarque)
            where lm.Societe_AppellationMarque.DateFin == ""
            where lm.IdTypeLibelle == Constants.Societe.TypeLibelle.IdReference
            select new
                   {
                     lm.Societe_AppellationMarque.IdMarque,
                     Formes = Tuple.Create(lm.FormeNormee, lm.FormeLongue, lm.Societe_AppellationMarque.FormeClassement)
                   };

        foreach (var q in query)
        {
          result.Add(q.IdMarque, q.Formes);
        }
      }
      // The fallback puts the same «NoCalipse» text in all three tuple slots.
      result.EnsureKeysExist(idsMarques, id => Tuple.Create("«"+Marque.NoCalipse(id)+"»", "«" + Marque.NoCalipse(id) + "»", "«" + Marque.NoCalipse(id) + "»"));
      return result;
    }

    /// <summary>
    /// Résultat non exhaustif !
    /// Return le dictionnaire idsMarques -> Forme normee
    /// </summary>
    public static IDictionary<int, string> GetFormeNormeeReferenceActive(ICollection<int> idsMarques, RefonteDataContext rdc)
    {
      // Same filters as the long-form lookup, but it projects FormeNormee.
      Dictionary<int, string> result = new Dictionary<int, string>(idsMarques.Count);
      foreach (int[] idsChunk in idsMarques.AsChunks(m_MaxLINQContainsCount))
      {
        var query =
          from lm in rdc.Societe_LibelleMarque
          where idsChunk.Contains(lm.Societe_AppellationMarque.IdMarque)
          where lm.Societe_AppellationMarque.DateFin == ""
          where lm.IdTypeLibelle == Constants.Societe.TypeLibelle.IdReference
          select new
          {
            lm.Societe_AppellationMarque.IdMarque,
            lm.FormeNormee
          };

        foreach (var q in query)
        {
          result.Add(q.IdMarque, q.FormeNormee);
        }
      }
      result.EnsureKeysExist(idsMarques, id => "«" + Marque.NoCalipse(id) + "»");
      return result;
    }

    /// <summary>
    /// Unlike the reference lookups, this one has no DateFin or label-type filter. Each list
    /// therefore holds the long forms of every label of every appellation of the brand.
    /// </summary>
    public static Dictionary<int, List<string>> GetFormesLongues(List<int> idsMarque, RefonteDataContext rdc)
    {
      // Splits a long list and recurses, one call per slice. Example with 2500 ids: the first call
      // takes ids 0–1023, the loop then takes 1024–2047 at index 1024 and 2048–2499 at index 2048,
      // and stops at 3072. No slice exceeds the limit, so no recursion goes deeper.
      if(idsMarque.Count > m_MaxLINQContainsCount)
      {
        // On contourne un problème de taille de requête
        Dictionary<int, List<string>> result = GetFormesLongues(idsMarque.Take(m_MaxLINQContainsCount).ToList(), rdc);
        for (int index = m_MaxLINQContainsCount; index < idsMarque.Count; index += m_MaxLINQContainsCount)
        {
          foreach (KeyValuePair<int, List<string>> kvp in GetFormesLongues(idsMarque.Skip(index).Take(m_MaxLINQContainsCount).ToList(), rdc))
          {
            // Indexer assignment rather than Add, so an id that shows up in two slices keeps the
            // list from the later slice instead of throwing.
            result[kvp.Key] = kvp.Value;
          }
        }
        return result;
      }

      // Init pour chaque marque
      var res = idsMarque.ToDictionary(id => id, id => new List<string>());

      var query =
        from lm in rdc.Societe_LibelleMarque
        where idsMarque.Contains(lm.Societe_AppellationMarque.IdMarque)
        select
        new
          {
            lm.Societe_AppellationMarque.IdMarque,
            lm.FormeLongue
          };
      foreach (var q in query)
      {
        int id = q.IdMarque;
        string formeLongue = q.FormeLongue;
        res[id].Add(formeLongue);
      }

      // Only the lists' contents change here, not the key set, so modifying them while enumerating
      // Keys is allowed.
      foreach (int id in res.Keys)
      {
        List<string> formes = res[id];
        if(formes.Count == 0)
          formes.Add("«" + Marque.NoCalipse(id) + "»");
      }

      return res;
    }

    /// <summary>
    /// No chunking here, so the whole list goes into one Contains. Ids with no Societe_Marque row
    /// are absent from the result, and a repeated row id makes ToDictionary throw.
    /// </summary>
    public static Dictionary<int, PerimetreData> GetPerimetre(List<int> idsMarque, RefonteDataContext rdc)
    {
      // Le périmetre et la nationalité
      var query = from sm in rdc.Societe_Marque
                  where idsMarque.Contains(sm.Id)
                  select
                   new
                   {
                     sm.Id,
                     sm.PerimetreWelnolia,
                     sm.Societe_ActeurJuridique.IdLocaliteNationalite,
                     sm.CoordonneesPersonnelles
                   };

      // IdNationalite comes from the owning legal actor's IdLocaliteNationalite, reached through
      // the Societe_ActeurJuridique association.
      return query.ToDictionary(p => p.Id,
        p => new PerimetreData { PerimetreWelnolia = p.PerimetreWelnolia, IdNationalite = p.IdLocaliteNationalite, CoordonneesPersonnelles = p.CoordonneesPersonnelles});
    }

    /// <summary>
    /// Returns each brand's MoyenDeLiaison_Adressable entity keyed by brand id. Ids with no brand
    /// row are absent.
    /// </summary>
    public static Dictionary<int, MoyenDeLiaison_Adressable> GetAdresse(List<int> idsMarque, RefonteDataContext rdc)
    {
      // L'adresse
      var query = from sm in rdc.Societe_Marque
                  where idsMarque.Contains(sm.Id)
                  select
                   new
                   {
                     sm.Id,
                     sm.MoyenDeLiaison_Adressable
                   };

      return query.ToDictionary(p => p.Id, p => p.MoyenDeLiaison_Adressable);
    }

    /// <summary>
    /// Builds a MarqueData that holds only the id and CnufEditeur. Ids with no brand row are
    /// absent.
    /// </summary>
    public static Dictionary<int, MarqueData> GetMarquesData(List<int> idsMarque, RefonteDataContext rdc)
    {
      var query = from sm in rdc.Societe_Marque
                  where idsMarque.Contains(sm.Id)
                  select
                   new
                   {
                     sm.Id,
                     MData =
                    new MarqueData(sm.Id)
                    {
                      CnufEditeur = sm.CnufEditeur,
                    }
                   };

      return query.ToDictionary(p => p.Id, p => p.MData);

    }


    /// <summary>
    /// Return le dictionnaire idsMarque --> codes ou affichages
    /// </summary>
    public static Dictionary<int, IList<string>> GetSegmentsISBN(List<int> idsMarque, bool affichage, RefonteDataContext rdc, bool onlyAgenceInternationale = false)
    {
      // Every requested id is seeded with an empty list, so a brand with no segment still yields a
      // key, and the indexer at the end of the loop never misses.
      Dictionary<int, IList<string>> resultDictionary = new Dictionary<int, IList<string>>(idsMarque.Count);
      foreach (int idMarque in idsMarque)
      {
        resultDictionary[idMarque] = new List<string>();
      }
      var query = rdc.Societe_LienMarqueSegmentISBN.Where(slmsi => idsMarque.Contains(slmsi.IdMarque));
      // With onlyAgenceInternationale, only links flagged EnvoyerAgenceInternationale whose
      // sequence has a nonzero PourVELRALOR are kept.
      if (onlyAgenceInternationale)
      {
        query = query.Where(slmsi => slmsi.Velralor_SegmentISBN.Velralor_SequenceISBN.PourVELRALOR != 0 && slmsi.EnvoyerAgenceInternationale); 
      }

      // Sorting by segment code in the query makes each brand's list come out in code order,
      // because rows are appended in the order they arrive.
      var resultQuery = query.OrderBy(slmsi => slmsi.Velralor_SegmentISBN.Code)
                       .Select(slmsi =>
                               new
                               {
                                 slmsi.IdMarque,
                                 slmsi.Velralor_SegmentISBN.Code,
                                 slmsi.Velralor_SegmentISBN.Affichage
                               });
      foreach (var q in resultQuery)
      {
        int id = q.IdMarque;
        // The affichage flag picks the display text or the raw code for every entry.
        string v = affichage ? q.Affichage : q.Code;
        resultDictionary[id].Add(v);
      }

      return resultDictionary;
    }

    /// <summary>
    /// Return le dictionnaire idsMarque --> codes ou affichages
    /// </summary>
    public static Dictionary<int, IList<string>> GetSegmentsISBNAttribues(List<int> idsMarque, bool affichage, RefonteDataContext rdc)
    {
      // Seeded like GetSegmentsISBN, but with no ordering, so list order follows the database's
      // row order.
      Dictionary<int, IList<string>> resultDictionary = new Dictionary<int, IList<string>>(idsMarque.Count);
      foreach (int idMarque in idsMarque)
      {
        resultDictionary[idMarque] = new List<string>();
      }

      // Attributed segments are reached through a brand label and its appellation, so the brand id
      // is two associations away. A segment attributed to several labels of the same brand appears
      // once per label.
      var resultQuery = rdc.Velralor_AttributionSegmentISBN.Where(aasi => idsMarque.Contains(aasi.Societe_LibelleMarque.Societe_AppellationMarque.IdMarque))
                       .Select(aasi =>
                               new
                               {
                                 aasi.Societe_LibelleMarque.Societe_AppellationMarque.IdMarque,
                                 aasi.Velralor_SegmentISBN.Code,
                                 aasi.Velralor_SegmentISBN.Affichage
                               });
      foreach (var q in resultQuery)
      {
        int id = q.IdMarque;
        string v = affichage ? q.Affichage : q.Code;
        resultDictionary[id].Add(v);
      }

      return resultDictionary;
    }

    /// <summary>
    /// The result is built in layers: NoCalipse, follower and CnufEditeur first, then a «NoCalipse»
    /// Libelle. If the brand row is missing, it returns early with just these fields.
    /// </summary>
    internal SocieteListData GetMarqueListData(int idMarque, RefonteDataContext rdc)
    {
      SocieteListData data = new SocieteListData(TypeEntite.IdMarque, idMarque);
      data.NoCalipse = Marque.NoCalipse(idMarque);

      // FirstOrDefault on a nullable projection gives null both when the brand has no follower and
      // when the brand does not exist.
      int? idUtilisateurSuiviPar = (from x in rdc.Societe_Marque where x.Id == idMarque select x.IdUtilisateurSuiviPar).FirstOrDefault();
      data.IdUtilisateurSuiviPar = idUtilisateurSuiviPar;

      string idUtilisateurSuiviParLibelle;
      // "Aucun" is shown when no follower is set. If the user id matches no Systeme_Utilisateur
      // row, the label stays null.
      if(idUtilisateurSuiviPar == null)
      {
        idUtilisateurSuiviParLibelle = "Aucun";
      }
      else
      {
        idUtilisateurSuiviParLibelle = (from x in rdc.Systeme_Utilisateur where x.Id == idUtilisateurSuiviPar select x.UserName).FirstOrDefault();
      }
      data.CnufEditeur = (from x in rdc.Societe_Marque where x.Id == idMarque select x.CnufEditeur).FirstOrDefault();

      data.IdUtilisateurSuiviParLibelle = idUtilisateurSuiviParLibelle;

      data.Libelle = "«" + data.NoCalipse + "»";
      // SingleOrDefault throws if two brand rows share the id.
      Societe_Marque dbEntity = rdc.Societe_Marque.SingleOrDefault(x => x.Id == idMarque);
      if(dbEntity == null)
      {
        return data;
      }

      // Forme longue
      string formeLongue = (from slm in rdc.Societe_LibelleMarque
                            where slm.Societe_AppellationMarque.IdMarque == idMarque
                                  &&
                                  slm.Societe_AppellationMarque.DateFin == ""
                                  &&
                                  slm.IdTypeLibelle == Constants.Societe.TypeLibelle.IdReference
                            select slm.FormeLongue).FirstOrDefault();
      // The reference long form replaces the placeholder only when one exists. With several
      // matches, FirstOrDefault takes whichever the database returns first.
      if (formeLongue != null)
      {
        data.Libelle = formeLongue;
      }

      // The stored ids go through int before being cast to the Etat and Statut enums.
      data.Etat = (Etat)(int)dbEntity.IdEtat;
      data.Statut = (Statut)(int)dbEntity.IdStatut;

      // Only display texts are fetched, with no agency filter, and they are joined with
      // MaxSegmentsToShow as the limit argument.
      IList<string> segments = GetSegmentsISBN(new List<int>() { idMarque }, true, rdc, false)[idMarque];
      data.SegmentsISBN = StringUtils.Join(segments.ToArray(), MaxSegmentsToShow);

      return data;
    }

    /// <summary>
    /// Retourne un MarqueData complet pour l'edition
    /// </summary>
    internal MarqueData GetMarqueData(int idMarque, RefonteDataContext rdc)
    {
      // Returns null for an unknown id instead of a partly filled object.
      var dbEntity = rdc.Societe_Marque.SingleOrDefault(x => x.Id == idMarque);
      if (dbEntity == null)
      {
        return null;
      }

      MarqueData result = new MarqueData(idMarque);
      CommonDataUtils.SetCreationMiseAJour(result, dbEntity);
      CommonDataUtils.SetGestionData(result, dbEntity, rdc.Societe_HistoriqueMarque, smh => smh.IdMarque == idMarque);
      // Uses the current m_BlockGestionList reference together with the brand's
      // Societe_GestionMarque rows.
      CommonDataUtils.SetBlockGestionDataList(result, m_BlockGestionList, rdc.Societe_GestionMarque, sgm => sgm.IdMarque == idMarque);

      result.Commentaire = dbEntity.Commentaire;
      result.CommentaireEditorial = dbEntity.CommentaireEditorial;

      result.NoBtlf = dbEntity.NoBtlf;
      result.NoBtlf_New = dbEntity.NoBtlf_New;
      result.AnnonceurLH = dbEntity.AnnonceurLH;
      result.Predictible = dbEntity.Predictible;

      result.RecenseWelnolia = dbEntity.RecenseWelnoliaCalculated;
      result.PerimetreWelnolia = dbEntity.PerimetreWelnolia;

      result.LieuDePublication = dbEntity.LieuDePublication;

      result.CnufEditeur = dbEntity.CnufEditeur;

      // Product and specialty ids are ordered by the rank of the linked product or specialty, not
      // by link order.
      var idProduitQueryableEnumerable = rdc.Societe_SegmentationProduitMarque.Where(sspm => sspm.IdMarque == idMarque).OrderBy(sspm => sspm.Societe_Produit.Rang).Select(sspm => sspm.IdProduit);
      result.IdProduitList = idProduitQueryableEnumerable.ToList();

      var idSpecialiteQueryable = rdc.Societe_SpecialiteMarque.Where(ssm => ssm.IdMarque == idMarque).OrderBy(ssm => ssm.Societe_Specialite.Rang).Select(ssm => ssm.IdSpecialite);
      result.IdSpecialiteList = idSpecialiteQueryable.ToList();

      // Extra
      result.NoCalipse = dbEntity.NoCalipse();
      result.Ingres_so_irefsocie = dbEntity.Ingres_so_irefsocie;


      // Utilisateur
      result.IdUtilisateurSuiviPar = dbEntity.IdUtilisateurSuiviPar;
      // Same follower rule as GetMarqueListData: "Aucun" when unset, otherwise the UserName, or
      // null if no user matches.
      result.IdUtilisateurSuiviParLibelle = result.IdUtilisateurSuiviPar == null ? "Aucun" : (from x in rdc.Systeme_Utilisateur where x.Id == result.IdUtilisateurSuiviPar select x.UserName).FirstOrDefault();

      // Moyen de liasion
      result.MoyenDeLiaisonData = m_MoyenDeLiaisonDataService.GetMoyenDeLiaisonData(dbEntity, rdc);
      result.CoordonnéesPersonnelles = dbEntity.CoordonneesPersonnelles;

      //-- Les contacts
      result.LienContactData = m_ContactDataService.GetLienContactData(EntiteReference.NewForMarque(result.IdMarque), rdc);

      //-- Les commercialisations
      result.CommercialisationParData = m_CommercialisationDataService.GetCommercialisationParData(dbEntity, rdc);

      // AJ liés
      int idActeurJuridique = dbEntity.IdActeurJuridiqueProprietaire;
      // Takes element 0 of the label array for the owning legal actor; the indexer throws if the
      // id is missing from the returned dictionary.
      string acteurJuridiqueProprietaire = ActeurJuridiqueDataService.GetAJLibelleReferenceActive(new List<int>(1) { idActeurJuridique }, rdc)[idActeurJuridique][0];
      result.ActeurJuridiqueProprietaire = IdLibelle.New(idActeurJuridique, acteurJuridiqueProprietaire);
      result.IdCategorieJuridiqueActeurJuridiqueProprietaire = dbEntity.Societe_ActeurJuridique.IdCategorieJuridique;

      // AJ depts editoriaux
      if(dbEntity.IdDepartementEditorial != null)
      {
        // Only brands with a departement editorial get DepartementEditorial set; otherwise the
        // field keeps its default.
        int idActeurJuridiqueDepartementEditorial = dbEntity.IdDepartementEditorial.Value;
        string departementEditorial = ActeurJuridiqueDataService.GetDELibelleReferenceActive(new List<int>(1) { idActeurJuridiqueDepartementEditorial }, rdc)[idActeurJuridiqueDepartementEditorial][0];
        result.DepartementEditorial = IdLibelle.New(idActeurJuridiqueDepartementEditorial, departementEditorial);
      }

      
      // Appellation et libelle
      var q = from slm in rdc.Societe_LibelleMarque
              where slm.Societe_AppellationMarque.IdMarque == idMarque
              orderby slm.Societe_AppellationMarque.DateFin descending, slm.Societe_AppellationMarque.DateDebut descending
              select new { Societe_LibelleMarque = slm, slm.Societe_AppellationMarque };

      // currentIdAppellationMarque starts at -1 so the first row always opens a new
      // AppellationData.
      AppellationData currentAppellation = null;
      int currentIdAppellationMarque = -1;
      string historiqueFormeLongueActive = null;

      foreach (var x in q)
      {
        Societe_AppellationMarque appellationMarque = x.Societe_AppellationMarque;
        Societe_LibelleMarque libelleMarque = x.Societe_LibelleMarque;

        // Rows are grouped into one AppellationData only while consecutive rows share an
        // appellation Id. A new Id starts a new entry, so grouping depends on the date ordering
        // keeping each appellation's labels together. For example, rows for appellations 7, 7, 3
        // give two entries, holding two labels and one label.
        if (currentIdAppellationMarque != appellationMarque.Id)
        {
          currentIdAppellationMarque = appellationMarque.Id;
          currentAppellation = new AppellationData();
          result.Appellations.Add(currentAppellation);
          currentAppellation.DateDebut = DateUtils.ToDisplayDateString(appellationMarque.DateDebut, false);
          currentAppellation.DateFin = DateUtils.ToDisplayDateString(appellationMarque.DateFin, false);
          currentAppellation.FormeClassement = appellationMarque.FormeClassement;
        }

        DataContracts.Data.Societe.LibelleData libelleData = new DataContracts.Data.Societe.LibelleData();
        currentAppellation.Libelles.Add(libelleData);
        libelleData.TypeLibelle = m_SocieteDataService.GetTypeLibelle(libelleMarque.IdTypeLibelle);
        libelleData.FormeLongue = libelleMarque.FormeLongue;
        libelleData.FormeNormee = libelleMarque.FormeNormee;
        libelleData.Pays = m_GlobalDataService.GetLocaliteIf(libelleMarque.IdLocalitePays);

        // Records the long form of a reference label on an appellation with an empty DateFin. If
        // several rows match, the last one in query order wins. The result becomes
        // EntiteReferenceLibelle.Libelle, or the «NoCalipse» text when none matched.
        if (appellationMarque.DateFin == "" && libelleMarque.IdTypeLibelle == Constants.Societe.TypeLibelle.IdReference)
        {
          historiqueFormeLongueActive = libelleMarque.FormeLongue;
        }
      }

      // Libellé
      result.EntiteReferenceLibelle.Libelle = historiqueFormeLongueActive ?? ("«" + result.NoCalipse + "»");

      // Segments ouvrage
      List<int> idMarques = new List<int>(1) { idMarque };
      // Three segment views of the same brand: all segments, agency-flagged segments, and segments
      // attributed through its labels, each as display text.
      result.SegmentsISBN = GetSegmentsISBN(idMarques, true, rdc)[idMarque];
      result.SegmentsISBNAI = GetSegmentsISBN(idMarques, true, rdc, true)[idMarque];
      result.SegmentsISBNAttribues = GetSegmentsISBNAttribues(idMarques, true, rdc)[idMarque];

      return result;
    }

    public static bool IsPerimetreWelnolia(string ean, RefonteDataContext rdc)
    {
      // Any EAN not starting with 978 or 979 counts as in scope, before its length is checked. A
      // null ean throws NullReferenceException here.
      if (!ean.StartsWith("978") && !ean.StartsWith("979"))
      {
        return true;
      }
      // Only 13-character Bookland EANs reach the database lookup.
      if (ean.Length != 13)
      {
        return true;
      }

      // A segment code covers every EAN between the code padded with zeros and the code padded
      // with nines, which for digit strings means EANs that start with the code. Example: code
      // 978271 gives the range 9782710000000 to 9782719999999, so 9782712345678 matches. One
      // PerimetreWelnolia value is collected per matching brand.
      var isPerimetreWelnoliaList = rdc.Societe_Marque.Where(m => m.Societe_LienMarqueSegmentISBN.Any(ls => string.Compare(ean, ls.Velralor_SegmentISBN.Code.PadRight(13, '0')) >= 0 && string.Compare(ean, ls.Velralor_SegmentISBN.Code.PadRight(13, '9')) <= 0)).Select(m => m.PerimetreWelnolia).ToList();

      // An EAN that no brand segment covers counts as in scope, and so does one where at least one
      // matching brand is in scope. It is out of scope only when every matching brand has
      // PerimetreWelnolia false.
      return isPerimetreWelnoliaList.Count == 0 || isPerimetreWelnoliaList.Any(p => p);
    }

  }
}
