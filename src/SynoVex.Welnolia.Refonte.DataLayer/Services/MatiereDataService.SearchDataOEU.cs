/*
 * Fills search data, in place, for subject authorities that are linked to works, one work per
 * authority through the Matiere_AutoriteOeuvre link table. Each work's row first supplies
 * management data and reconciliation state. The work's ObvoLio notice, if any, then supplies type
 * and reference values that are still unset. The work's local and ObvoLio forms are loaded last.
 * For the search engine every form is listed and exactly one authority form is picked; otherwise
 * only a display label is set. All results go into the MatiereSearchData objects passed in, shared
 * through their listData.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using Constants = SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services {
  public partial class MatiereDataService : MatiereTableData {
    /// <summary>
    /// Every IdAutorite found in the link table must be a key of idToMatiereSearchData, or the
    /// lookup in the first query throws. Nothing is returned; the entries of that dictionary, and
    /// their listData, are changed in place.
    /// </summary>
    private static void FillMatiereSearchDataOEU(Dictionary<int,MatiereSearchData> idToMatiereSearchData, int[] idsMatiereOEU, bool forSearchEngine, RefonteDataContext rdc) {
      // An empty id array returns before any query runs, leaving the search data untouched.
      if (idsMatiereOEU.Length == 0) {
        return;
      }

      // Keyed by work id, so this throws if two authorities link to the same work. An authority
      // linked to several works maps each of them to the same search data object.
      var idOeuvreToMatiereSearchData = (from mao in rdc.Matiere_AutoriteOeuvre 
                                         where idsMatiereOEU.Contains(mao.IdAutorite) 
                                         select mao).ToDictionary(mao => mao.IdOeuvre, mao => idToMatiereSearchData[mao.IdAutorite]);

      // The work ids are copied into an array once and reused as the Contains filter of every
      // later query.
      var idsOeuvre = idOeuvreToMatiereSearchData.Keys.ToArray();

      var query1 = (from mo in rdc.Matiere_Oeuvre 
                    where idsOeuvre.Contains(mo.Id) 
                    select mo);

      // The query runs on enumeration. A work with no Matiere_Oeuvre row is skipped here but still
      // gets the later steps.
      foreach (var mo in query1) {
        var matiereSearchData = idOeuvreToMatiereSearchData[mo.Id];
        var listData = matiereSearchData.listData;
        // Management data is filled before the fields below, which are then set on top of it.
        FillMatiereGestionData(matiereSearchData, mo);

        matiereSearchData.noCalipseId = mo.Id;
        matiereSearchData.isRapproché = mo.QuandRapprochement.HasValue;
        listData.IdNoticeObvoLioPrevu = mo.IdNoticeObvoLioPrevu;
        listData.IsUniquementMatière = true;
      }

      // ToList runs the join once, so both dictionaries below are built from the same rows.
      var query2 = (from gbnf in rdc.Matiere_OeuvreNoticeObvoLio 
                    where idsOeuvre.Contains(gbnf.IdOeuvre) 
                    select new { gbnf.IdOeuvre, gbnf.IdNotice, gbnf.ObvoLio_Oeuvre.TypeEmploiRameau, gbnf.ObvoLio_Oeuvre.SubGeo, gbnf.ObvoLio_Oeuvre.RenvoiEquivalence, gbnf.ObvoLio_Oeuvre.RenvoiOrientation, gbnf.ObvoLio_Oeuvre.ARK }).ToList();
      // Both dictionaries throw on duplicates. That happens if a work links to more than one ObvoLio
      // notice, or if one notice is linked to more than one work.
      var idOeuvreToIdNoticeObvoLio = query2.ToDictionary(item => item.IdOeuvre, item => item.IdNotice);
      // The raw type codes are parsed into constant values here, once per notice.
      var idNoticeObvoLioToParametersData = query2.ToDictionary(item => item.IdNotice, 
                                                            item => new { 
                                                              TypeEmploi = Constants.Matiere.TypeEmploi.Parse(item.TypeEmploiRameau), 
                                                              SubGeo = Constants.Matiere.TypeSubGeo.Parse(item.SubGeo), 
                                                              item.RenvoiEquivalence, 
                                                              item.RenvoiOrientation, 
                                                              item.ARK });

      // These queries are only composed here. The filter below can still narrow them before they
      // run at ToArray.
      var formesDeterminantesQuery = from mgf in rdc.Matiere_OeuvreForme where idsOeuvre.Contains(mgf.IdOeuvre) select mgf;
      // ObvoLio forms are reached through the ObvoLio record and the link table, so only forms of works
      // that have a ObvoLio notice are returned.
      var formesDeterminantesObvoLioQuery = from bmf in rdc.ObvoLio_OeuvreForme where idsOeuvre.Contains(bmf.ObvoLio_Oeuvre.Matiere_OeuvreNoticeObvoLio.IdOeuvre) select bmf;

      // Outside the search engine only the label is needed, so only authority-type forms are
      // loaded.
      if (!forSearchEngine) {
        formesDeterminantesQuery = from mgf in formesDeterminantesQuery where mgf.IdTypeForme == Constants.Global.TypeForme.IdAutorite select mgf;
        formesDeterminantesObvoLioQuery = from bmf in formesDeterminantesObvoLioQuery where bmf.IdTypeForme == Constants.Global.TypeForme.IdAutorite select bmf;
      }

      // The work id is projected with each form so the results can be grouped by work. For ObvoLio
      // forms it comes through the link table.
      var formesDeterminantesQueryResult = (from mgf in formesDeterminantesQuery select new { mgf.IdOeuvre, Matiere_OeuvreForme = mgf }).ToArray();
      var formesDeterminantesObvoLioQueryResult = (from bmf in formesDeterminantesObvoLioQuery select new { IdOeuvre = bmf.ObvoLio_Oeuvre.Matiere_OeuvreNoticeObvoLio.IdOeuvre, ObvoLio_OeuvreForme = bmf }).ToArray();

      // Works with no forms get no key in these dictionaries.
      var idOeuvreToMatiereFormes = formesDeterminantesQueryResult.GroupBy(x => x.IdOeuvre, x => x.Matiere_OeuvreForme).ToDictionary(mgfg => mgfg.Key, mgfg => mgfg.ToArray());
      var idOeuvreToObvoLioFormes = formesDeterminantesObvoLioQueryResult.GroupBy(x => x.IdOeuvre, x => x.ObvoLio_OeuvreForme).ToDictionary(bmfg => bmfg.Key, bmfg => bmfg.ToArray());

      // Each work found in the link table is visited, including works skipped by the first loop.
      foreach (var item in idOeuvreToMatiereSearchData) {
        var idOeuvre = item.Key;
        var matiereSearchData = item.Value;
        var listData = matiereSearchData.listData;
        // NoCalipse and the origin reference are set for every work, before any label is built
        // from NoCalipse.
        listData.NoCalipse = SynoVex.Welnolia.Refonte.Constants.Matiere.Oeuvre.NoCalipseMatiere(idOeuvre);
        listData.EntiteReferenceOrigin = new EntiteReference(SynoVex.Welnolia.Refonte.Constants.Global.TypeEntite.IdMatiereOeuvre, idOeuvre);
        string idNoticeObvoLio;

        if (idOeuvreToIdNoticeObvoLio.TryGetValue(idOeuvre, out idNoticeObvoLio)) {
          listData.IdNoticeObvoLio = idNoticeObvoLio;
          // This lookup finds its key, because both dictionaries come from the same rows of
          // query2.
          var p = idNoticeObvoLioToParametersData[idNoticeObvoLio];
          // Values already on listData are kept, and the ObvoLio record only fills the ones still
          // null. ARK is the exception and is always taken from the ObvoLio record.
          if (!listData.IdTypeEmploi.HasValue) {
            listData.IdTypeEmploi = p.TypeEmploi;
          }

          if (!listData.IdTypeSubGeo.HasValue) {
            listData.IdTypeSubGeo = p.SubGeo;
          }

          if (!listData.RenvoiEquivalence.HasValue) {
            listData.RenvoiEquivalence = p.RenvoiEquivalence;
          }

          if (!listData.RenvoiOrientation.HasValue) {
            listData.RenvoiOrientation = p.RenvoiOrientation;
          }

          listData.ARK = p.ARK;
        }

        var matiereFormes = idOeuvreToMatiereFormes.ItemOrDefault(idOeuvre);
        var obvolioFormes = idOeuvreToObvoLioFormes.ItemOrDefault(idOeuvre);

        // For the search engine, forms of every loaded type are collected. The label is left as it
        // is.
        if (forSearchEngine) {
          // At most one form becomes the authority form. For example, local forms of types
          // IdAutorite and IdAutorite plus one ObvoLio IdAutorite form give a Welnolia authority
          // form from the first local one. The other two are then added as IdRejetee.
          var isFormeAutoriteSet = false;
          SearchFormes searchFormes = new SearchFormes();

          // Local forms run before ObvoLio forms, so a local type 1 form always takes precedence over
          // a ObvoLio one. Swapping these two loops would change which source wins.
          if (matiereFormes != null) {
            foreach (var gmft in matiereFormes) {
              byte idTypeForme = gmft.IdTypeForme;

              if (idTypeForme == Constants.Global.TypeForme.IdAutorite) {
                if (isFormeAutoriteSet) {
                  idTypeForme = Constants.Global.TypeForme.IdRejetee;
                } else {
                  searchFormes.sourceFormeAutorité = Constants.Global.Source.Welnolia;
                  searchFormes.isComposite = gmft.ExisteSubdivision;
                  // A local authority form gives a single sort key: its normalized form.
                  searchFormes.sortFormes = new string[1] { gmft.GetFormeNormee() };
                  isFormeAutoriteSet = true;
                }
              }

              var searchForme = new SearchFormes.Forme {
                                                                  idForme = gmft.Id,
                                                                  source = Constants.Global.Source.Welnolia,
                                                                  idTypeForme = idTypeForme,
                                                                  forme = gmft.GetFormeNormee(),
                                                                };
              searchFormes.searchFormes.Add(searchForme);
            }
          }

          if (obvolioFormes != null) {
            foreach (var bmft in obvolioFormes) {
              byte idTypeForme = bmft.IdTypeForme;
              if (idTypeForme == Constants.Global.TypeForme.IdAutorite) {
                if (isFormeAutoriteSet) {
                  idTypeForme = Constants.Global.TypeForme.IdRejetee;
                } else {
                  searchFormes.sourceFormeAutorité = Constants.Global.Source.ObvoLio;
                  searchFormes.isComposite = bmft.ExisteSubdivision;
                  // An ObvoLio authority form gets its sort keys from its code, form and
                  // subdivision, so there may be more than one.
                  searchFormes.sortFormes = ObvoLioFormeUtils.SortFormesFromObvoLioFormeXml(bmft.Code, bmft.Forme, bmft.Subdivision);
                  isFormeAutoriteSet = true;
                }
              }

              var searchForme = new SearchFormes.Forme {
                                                                  idForme = bmft.Id,
                                                                  source = Constants.Global.Source.ObvoLio,
                                                                  idTypeForme = idTypeForme,
                                                                  forme = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(bmft.Code, bmft.Forme, bmft.Subdivision),
                                                                };
              searchFormes.searchFormes.Add(searchForme);
            }
          }

          // This is assigned even when no forms were found. In that case the list is empty and no
          // authority form fields are set.
          matiereSearchData.searchFormes = searchFormes;
        } else {
          // The local form is preferred over the ObvoLio form. With neither, the label falls back to
          // the NoCalipse number in guillemets, so the label is never left unset.
          if (matiereFormes != null && matiereFormes.Length > 0) {
            // FormeNormee
            listData.Libelle = matiereFormes[0].GetFormeNormee();
          } else if (obvolioFormes != null && obvolioFormes.Length > 0) {
            // FormeNormee
            var bmft = obvolioFormes[0];
            // Only the first ObvoLio form is used. Outside the search engine these are all
            // authority-type forms.
            listData.Libelle = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(bmft.Code, bmft.Forme, bmft.Subdivision);
          } else {
            // The label is the NoCalipse value set above, wrapped in guillemets.
            listData.Libelle = $"«{listData.NoCalipse}»";
          }
        }
      }
    }
  }
}
