/*
 * Fills in search data for a set of chronological subject authorities from the data context. Each
 * authority id is first mapped to its chronological rows. Management fields are then copied from
 * those rows. Next come the attributes of each linked ObvoLio notice, plus two sets of forms: the
 * chronological forms and the notice forms. Everything is keyed by chronological id and handed to
 * the shared filler. The caller must already have created one MatiereSearchData per authority id,
 * because entries are looked up, never added.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;


using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;

using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.Shared.TableData;

using SynoVex.Welnolia.Refonte.DataLayer.Linq;

using SynoVex.Welnolia.Refonte.DataLayer.Data;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {

        private static void FillMatiereSearchDataCHR(Dictionary<int, MatiereSearchData> idToMatiereSearchData, int[] idsMatiereCHR, bool forSearchEngine, RefonteDataContext rdc)
		{
			// An empty id array returns at once, so no query is sent to the database and the
			// entries passed in stay untouched.
			if(idsMatiereCHR.Length == 0)
			{
				return;
			}

			// Every id in idsMatiereCHR must already be a key of idToMatiereSearchData, or the
			// indexer throws. A chronological id that appears twice makes ToDictionary throw. If
			// one authority has two chronological rows, both keys point to the same search data
			// object.
			var idChronologiqueToMatiereSearchData = rdc.Matiere_AutoriteChronologique
                                      .Where(
                                          mac => idsMatiereCHR.Contains(mac.IdAutorite)
			                          ).ToDictionary(
				                          mmc => mmc.IdChronologique,
				                          mmc => idToMatiereSearchData[mmc.IdAutorite]
			                          );
			var idsChronologique = idChronologiqueToMatiereSearchData.Keys.ToArray();

			
			Dictionary<int, string> idToIdNoticeObvoLio;
			Dictionary<string, byte?> idNoticeToTypeEmploiRameau, sousGeoToIdNoticeObvoLio, idNoticeToHasGenreForme;
			Dictionary<string, bool> renvoiEquivalenceToIdNoticeObvoLio, renvoiOrientationToIdNoticeObvoLio;
			Dictionary<string, string> idNoticeToARK;

			// Only rows whose ids were gathered above are read, so the lookup on the next line
			// always finds its entry.
			foreach(var matchs in rdc.Matiere_Chronologique
                                     .Where(
                                         mc =>
                                             idsChronologique.Contains(mc.Id)
                                     ))
			{
				var ms = idChronologiqueToMatiereSearchData[matchs.Id];
				var td = ms.listData;
				FillMatiereGestionData(ms, matchs);

				ms.noCalipseId = matchs.Id; // un petit hack 
				// An entry counts as matched exactly when a matching time is recorded: a row with
				// QuandRapprochement set gives true, and a null gives false.
				ms.isRapproché = matchs.QuandRapprochement != null;
				td.IdNoticeObvoLioPrevu = matchs.IdNoticeObvoLioPrevu;
				td.IsUniquementMatière = true;
            }



			// la suite est commune aux trois types de matière

			var ctd = rdc.Matiere_ChronologiqueNoticeObvoLio.Where(gbnf => idsChronologique.Contains(gbnf.IdChronologique));
            // The projection is materialized once with ToList, so the seven dictionaries below are
            // built in memory from a single query instead of one query each.
            var contentData =
				ctd.Select(
                    gbnf => new
                    {
                      gbnf.IdChronologique,
                      gbnf.IdNotice,
                      gbnf.ObvoLio_Matiere.TypeEmploiRameau,
                      gbnf.ObvoLio_Matiere.SubGeo,
                      gbnf.ObvoLio_Matiere.RenvoiEquivalence,
                      gbnf.ObvoLio_Matiere.RenvoiOrientation,
                      gbnf.ObvoLio_Matiere.ARK,
                      gbnf.ObvoLio_Matiere.HasGenreForme
                    }
                ).ToList();

            // This map is keyed by chronological id, while the six maps below are keyed by notice
            // id. Two chronological rows that share one notice would make those six ToDictionary
            // calls throw.
            idToIdNoticeObvoLio = contentData.ToDictionary(
                item => item.IdChronologique,
                item => item.IdNotice);

            idNoticeToTypeEmploiRameau = contentData.ToDictionary(
				item => item.IdNotice,
                item => TypeEmploi.Parse(item.TypeEmploiRameau)
            );

            sousGeoToIdNoticeObvoLio = contentData.ToDictionary(
                item => item.IdNotice,
                item => TypeSubGeo.Parse(item.SubGeo)
            );

            idNoticeToHasGenreForme = contentData.ToDictionary(
                item => item.IdNotice,
                item => item.HasGenreForme
            );

		    renvoiEquivalenceToIdNoticeObvoLio = contentData.ToDictionary(
		        item => item.IdNotice,
		        item => item.RenvoiEquivalence
		    );
		    renvoiOrientationToIdNoticeObvoLio = contentData.ToDictionary(
                item => item.IdNotice,
                item => item.RenvoiOrientation
            );
		    idNoticeToARK = contentData.ToDictionary(
				item => item.IdNotice,
				item => item.ARK
			);
			
			var mcfs = rdc.Matiere_ChronologiqueForme.Where(mcf => idsChronologique.Contains(mcf.IdChronologique));
			// Notice forms are linked back to a chronology through the notice's navigation
			// property. This lets both form sets be grouped by the same chronological id.
			var bmfs = rdc.ObvoLio_MatiereForme.Where(
			    bmf => idsChronologique.Contains(bmf.ObvoLio_Matiere.Matiere_ChronologiqueNoticeObvoLio.IdChronologique)
			);
			
			// Outside the search engine, only forms of the authority type are kept. The search
			// engine receives every form type. The filter is added before ToArray, so it runs as
			// part of the query.
			if(!forSearchEngine)
			{
				mcfs = mcfs.Where(mcf => mcf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
				bmfs = bmfs.Where(bmf => bmf.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
			}
			
			var hierarchicForms1 = mcfs.Select(
				mcf => new
				{
				  mcf.IdChronologique,
				  Matiere_ChronologiqueForme = mcf
				}
			).ToArray();


            var hierarchicForms2 = bmfs.Select(
                bmf => new
                {
                    IdChronologique = bmf.ObvoLio_Matiere.Matiere_ChronologiqueNoticeObvoLio.IdChronologique,
                    ObvoLio_MatiereForme = bmf
                }
            ).ToArray();


            // Forms are grouped per chronological id. A chronology with no forms has no key in
            // this map.
            Dictionary<int, Matiere_ChronologiqueForme[]> idToMatierechronologiqueForme = hierarchicForms1.GroupBy(
                x => x.IdChronologique,
                x => x.Matiere_ChronologiqueForme
            ).ToDictionary(
                mcfg => mcfg.Key,
                mcfg => mcfg.ToArray()
            );
            Dictionary<int, ObvoLio_MatiereForme[]> idToObvoLioMatiereForme = hierarchicForms2.GroupBy(
                x => x.IdChronologique,
                x => x.ObvoLio_MatiereForme
            ).ToDictionary(
                mcfg => mcfg.Key,
                mcfg => mcfg.ToArray()
            );

			// The chronology entity type is passed to the shared filler, which also receives the accessors
			// it uses to read chronology forms.
			FillMatiereSearchDataCommon(
			    Constants.Global.TypeEntite.IdMatiereChrono,
			    idChronologiqueToMatiereSearchData,
			    forSearchEngine,
			    idToMatierechronologiqueForme,
			    idToObvoLioMatiereForme,
			    idToIdNoticeObvoLio,
			    idNoticeToTypeEmploiRameau,
			    sousGeoToIdNoticeObvoLio,
			    idNoticeToHasGenreForme,
			    renvoiEquivalenceToIdNoticeObvoLio,
			    renvoiOrientationToIdNoticeObvoLio,
			    idNoticeToARK,
			    x => Chronologique.NoCalipseMatiere(x),
			    mcf => mcf.Id,
			    mcf => mcf.IdTypeForme,
			    mcf => mcf.ExisteSubdivision,
			    mcf => mcf.GetFormeNormee(),
			    mcf => mcf.SortFormes()
			);
		} // void FillMatiereSearchDataCHR
	}
}
