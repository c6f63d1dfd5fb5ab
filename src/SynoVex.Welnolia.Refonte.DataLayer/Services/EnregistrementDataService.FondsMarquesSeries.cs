/*
 * Builds display data for records from the data context: per-record fonds rows (title, ISBN list,
 * owner), ordered brand labels with an optional CNUF suffix, ordered series links with part
 * numbers, and ordered EAN strings. GetFondsListData fills a per-chunk dictionary keyed by record
 * id from several lookups, then flattens it. Both brand methods go through GetMarqueList.
 * GetMarqueList prefers the record's own brand link form, then the active reference form, then a
 * fallback string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
   public partial class EnregistrementDataService : EnregistrementTableData
   {
      /// <summary>
      /// Yields one FondsListData per input id. A field stays at its default when its lookup has
      /// nothing for that id. A repeated id within a chunk makes ToDictionary throw.
      /// </summary>
      public IList<FondsListData> GetFondsListData(IEnumerable<int> idsEnregistrement, RefonteDataContext rdc)
      {
         List<FondsListData> fLDs = new List<FondsListData>();
         // Chunking keeps each database Contains list at 512 ids or fewer, so 1200 ids are
         // processed as chunks of 512, 512 and 176.
         foreach (int[] idChunk in idsEnregistrement.AsChunks(512))
         {
            Dictionary<int, FondsListData> fondsDict = idChunk.ToDictionary((int id) => id, (int id) => new FondsListData());
            EnregistrementTitrailleFactory titF = new EnregistrementTitrailleFactory(
               idChunk, false, m_MentionsCalculeesFactory, rdc, false) { NeedTitrailleNative = true };
            // Every generation flag is passed as false. Only NeedTitrailleNative, set above, asks
            // for output, and TitrailleNative is the only result read here.
            titF.Generate(false, false, false, false, false, false, false, false, false, false, false, false, false);
            foreach (var kvp in titF.TitrailleNative)
            {
               EntiteReference entity = EntiteReference.NewForEnregistrement(kvp.Key);
               // Item1 of the native title entry becomes the label shown for the record.
               fondsDict[kvp.Key].EntiteReferenceLibelle = new EntiteReferenceLibelle(entity, kvp.Value.Item1);
            }
            foreach (var kvp in GetISBN13Dictionary(idChunk, rdc))
            {
               fondsDict[kvp.Key].ISBNISSNList = kvp.Value;
            }
            // Records with a null owner are filtered out here, so their
            // ActeurJuridiqueProprietaire is left unset.
            var proprietaireQuery = from ef in rdc.Enregistrement_Fiche
                    where idChunk.Contains(ef.IdEnregistrement)
                    where ef.IdActeurJuridiqueProprietaire != null
                    select new {ef.IdEnregistrement, IdActeurJuridiqueProprietaire = ef.IdActeurJuridiqueProprietaire.Value};
            var proprietaires = proprietaireQuery.ToList();
            // Each owner's label is the first element of the list returned for its id. The indexer
            // in the loop below expects an entry for every owner id queried.
            Dictionary<int, IdLibelle<int>> aj_lib_ref_act_list_dict = 
               ActeurJuridiqueDataService.GetAJLibelleReferenceActive(
                  proprietaires.Select((proprietaire) => proprietaire.IdActeurJuridiqueProprietaire).ToList(), rdc)
                  .ToDictionary((kv) => kv.Key, (kv) => IdLibelle.New(kv.Key, kv.Value[0]));
            foreach (var proprietaire in proprietaires)
            {
               fondsDict[proprietaire.IdEnregistrement].ActeurJuridiqueProprietaire = aj_lib_ref_act_list_dict[proprietaire.IdActeurJuridiqueProprietaire];
            }
            fLDs.AddRange(fondsDict.Values);
         }
         return fLDs;
      }

      /// <summary>
      /// Brands hang off the record's editorial root, so with no root the result is an empty list.
      /// Otherwise brands are listed in Rang order.
      /// </summary>
      public static IList<IdLibelle<int>> GetMarqueList(Enregistrement_Fiche dbFiche, RefonteDataContext rdc)
      {
         if (!dbFiche.IdRacineEditoriale.HasValue)
         {
            return new List<IdLibelle<int>>();
         }
         List<int> idMarqueList = (from erem in rdc.Enregistrement_RacineEditorialeMarque
                                   where erem.IdRacineEditoriale == dbFiche.IdRacineEditoriale.Value
                                   orderby erem.Rang
                                   select erem.IdMarque).ToList();
         // Forms from the record's own brand links take priority. Only brand ids without such a
         // link are sent to the reference query. A brand linked twice would make ToDictionary
         // throw.
         var idMarqueToFormeLongueNative = dbFiche.Enregistrement_LiaisonMarque.ToDictionary(
            (elm) => elm.IdMarque, (elm) => elm.FormeNominale);
         var idMarqueToFormeLongueReference = MarqueDataService.GetFormeLongueReferenceActive(
            idMarqueList.Except(idMarqueToFormeLongueNative.Keys), rdc);
         // For ids [5, 9] with a link form only for 5: brand 5 uses that form. Brand 9 uses its
         // active reference form, or, if it has none, the guillemet-wrapped NoCalipse value.
         return idMarqueList.Select(idMarque => IdLibelle.New(
            idMarque, idMarqueToFormeLongueNative.ItemOrDefault(idMarque)
            ?? idMarqueToFormeLongueReference.ItemOrDefault(idMarque)
            ?? "«" + SynoVex.Welnolia.Refonte.Constants.Societe.Marque.NoCalipse(idMarque) + "»")).ToList();
      }

      /// <summary>
      /// Returns the CNUF prefixed with " | ", or null when it is missing or empty. Concatenating
      /// null in C# leaves the label unchanged.
      /// </summary>
      private static string GetCnufMarque(int id, RefonteDataContext rdc)
      {
         string cnuf = (from marque in rdc.Societe_Marque
                        where marque.Id == id
                        select marque.CnufEditeur).FirstOrDefault();
         if (!string.IsNullOrEmpty(cnuf))
         {
            return " | " + cnuf;
         }
         return null;
      }

      public static IList<EntiteReferenceLibelle> GetMarques(Enregistrement_Fiche dbFiche, RefonteDataContext rdc)
      {
         return GetMarqueList(dbFiche, rdc).Select(
            (il) => new EntiteReferenceLibelle(EntiteReference.NewForMarque(il.Id), il.Libelle))
            .ToList();
      }

      /// <summary>
      /// Runs one CNUF query per brand on top of the shared brand list.
      /// </summary>
      public static IList<EntiteReferenceLibelle> GetMarquesAvecCNUF(Enregistrement_Fiche dbFiche, RefonteDataContext rdc)
      {
         return GetMarqueList(dbFiche, rdc).Select(
            (il) => new EntiteReferenceLibelle(EntiteReference.NewForMarque(il.Id), il.Libelle + GetCnufMarque(il.Id, rdc)))
            .ToList();
      }


      #region sets

      /// <summary>
      /// Produces one entry per series link in Rang order. Series data is fetched once per distinct
      /// id, and every linked id is expected in the returned dictionary.
      /// </summary>
      public static IList<EnregistrementSerieData> GetSeries(Enregistrement_Fiche enregistrement, RefonteDataContext rdc)
      {
         var series = from els in enregistrement.Enregistrement_LiaisonSerie
                      orderby els.Rang
                      select new { els.IdSerie, els.NumeroPartie, els.NumeroSousPartie, els.NumeroSousSousPartie };
         var idsSeries = series.Select(item => item.IdSerie).Distinct().ToList();
         IDictionary<int, LocalSerieData> lSDs = SerieDataService.GetLocalSerieData(idsSeries, rdc, false);
         List<EnregistrementSerieData> resultList = new List<EnregistrementSerieData>();
         foreach (var item in series)
         {
            LocalSerieData localSerieData = lSDs[item.IdSerie];
            resultList.Add(new EnregistrementSerieData()
                              {
                                 Serie = localSerieData,
                                 NumerosParties = Enregistrement_LiaisonSerie.GetNumerosParties(
                                    localSerieData.Parties, item.NumeroPartie, item.NumeroSousPartie, item.NumeroSousSousPartie)
                              });
         }
         return resultList;
      }

      #endregion

      #region EAN

      /// <summary>
      /// EANs are taken in Rang order. Each is formatted with its type via ToDisplayEAN_ISBN and
      /// stored as its string form.
      /// </summary>
      private static List<EANS> GetEANs(Enregistrement_Fiche enregistrement, RefonteDataContext rdc)
      {
         var eansLiaison =
            from ean in enregistrement.Enregistrement_EAN
            orderby ean.Rang
            select ToDisplayEAN_ISBN(ean.EAN, ean.Type);
         List<EANS> retVal = new List<EANS>();
         foreach (var ean in eansLiaison.ToList())
         {
            retVal.Add(new EANS() { EAN = ean.ToString() });
         }
         return retVal;
      }

      #endregion

   }
}
