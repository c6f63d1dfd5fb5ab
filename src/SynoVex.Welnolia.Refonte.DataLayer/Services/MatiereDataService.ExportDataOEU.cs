/*
 * Fills export entries for a batch of authorities with data from their linked works (oeuvres). It
 * first maps each work to an entry through Matiere_AutoriteOeuvre. It then loads, keyed by work
 * id, the notice id and ARK, plus the forms from two sources: Matiere_OeuvreForme and
 * ObvoLio_OeuvreForme. A final pass over each work sets the work id, copies the notice data into
 * listData and builds the entry's ExportFormes, where only the first authority-type form keeps
 * that type.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {
        /// <summary>
        /// Every id that has a Matiere_AutoriteOeuvre row must be a key of idToMatiereExportData,
        /// or the indexer below throws KeyNotFoundException. Entries are changed in place and
        /// nothing is returned.
        /// </summary>
        private static void FillMatiereExportDataOEU(Dictionary<int, MatiereExportData> idToMatiereExportData, int[] idsMatiereOEU, RefonteDataContext rdc)
        {
            // An empty batch returns before any query runs.
            if (idsMatiereOEU.Length == 0)
                return;

            // This is keyed by work id, so two rows with the same work make ToDictionary throw
            // ArgumentException. An authority with several works gets one key per work, all
            // pointing at the same entry, so the loop overwrites that entry's IdOeuvre and
            // exportFormes.
            var idOeuvreToMatiereExportData = (from mao in rdc.Matiere_AutoriteOeuvre
                                               where idsMatiereOEU.Contains(mao.IdAutorite)
                                               select mao).ToDictionary(
                            mao => mao.IdOeuvre,
                            mao => idToMatiereExportData[mao.IdAutorite]);
            var idsOeuvre = idOeuvreToMatiereExportData.Keys.ToArray();
            // A duplicate work id here also throws. Item1 is the notice id and Item2 is the ARK of
            // the linked ObvoLio work.
            var idToIdNoticeARK = (from gbnf in rdc.Matiere_OeuvreNoticeObvoLio
                                   where idsOeuvre.Contains(gbnf.IdOeuvre)
                                   select new { IdOeuvre = gbnf.IdOeuvre, IdNotice = gbnf.IdNotice, ARK = gbnf.ObvoLio_Oeuvre.ARK })
                .ToDictionary(item => item.IdOeuvre, item => new Tuple<string, string>(item.IdNotice, item.ARK));

            var matieresOeuvreForme = rdc.Matiere_OeuvreForme.Where(mgf => idsOeuvre.Contains(mgf.IdOeuvre));
            // These queries stay deferred until they are materialised below. ObvoLio forms reach
            // the work id through their work's notice link.
            var obvolioOeuvreForme = rdc.ObvoLio_OeuvreForme.Where(bmf => idsOeuvre.Contains(bmf.ObvoLio_Oeuvre.Matiere_OeuvreNoticeObvoLio.IdOeuvre));
            // ToArray fetches the rows first, so GroupBy and ToDictionary run in memory, giving
            // each work id an array of its forms.
            var idToMatieresFormes = matieresOeuvreForme.Select(mgf => new { mgf.IdOeuvre, Matiere_OeuvreForme = mgf }).ToArray().GroupBy(x => x.IdOeuvre, x => x.Matiere_OeuvreForme).ToDictionary(mgfg => mgfg.Key, mgfg => mgfg.ToArray());
            var idToObvolioFormes = obvolioOeuvreForme.Select(bmf => new { bmf.ObvoLio_Oeuvre.Matiere_OeuvreNoticeObvoLio.IdOeuvre, ObvoLio_OeuvreForme = bmf }).ToArray().GroupBy(x => x.IdOeuvre, x => x.ObvoLio_OeuvreForme).ToDictionary(bmfg => bmfg.Key, bmfg => bmfg.ToArray());

            foreach (var kvp in idOeuvreToMatiereExportData)
            {
                int idOeuvre = kvp.Key;
                MatiereExportData med = kvp.Value;
                MatiereListData matiereData = med.listData;
                med.IdOeuvre = idOeuvre;
                Tuple<string, string> idNoticeARK;
                // A work with no notice row keeps the IdNoticeObvoLio and ARK already in listData.
                if (idToIdNoticeARK.TryGetValue(idOeuvre, out idNoticeARK))
                {
                    matiereData.IdNoticeObvoLio = idNoticeARK.Item1;
                    matiereData.ARK = idNoticeARK.Item2;
                }

                // A null array is skipped below, so that source adds no forms.
                Matiere_OeuvreForme[] matieresOeuvre = idToMatieresFormes.ItemOrDefault(idOeuvre);
                ObvoLio_OeuvreForme[] oeuvreFormes = idToObvolioFormes.ItemOrDefault(idOeuvre);
                // Both loops share this flag: the first IdAutorite form keeps that type and later
                // ones become IdRejetee. Local forms come first and win, so local [Autorite,
                // Autorite] plus ObvoLio [Autorite] gives Autorite, Rejetee, Rejetee.
                bool oeuvreFormePresente = false;
                var exportFormes = new ExportFormes();

                if (matieresOeuvre != null)
                {
                    foreach (Matiere_OeuvreForme oeuvreForme in matieresOeuvre)
                    {
                        var typeForme = oeuvreForme.IdTypeForme;
                        if (typeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            if (oeuvreFormePresente)
                            {
                                typeForme = Constants.Global.TypeForme.IdRejetee;
                            }
                            else
                                oeuvreFormePresente = true;
                        }
                        // For local forms, formeNormee and formeNormeeLight both come from
                        // GetFormeNormee.
                        var forme = new ExportFormes.Forme()
                        {
                            idForme = oeuvreForme.Id,
                            idTypeForme = typeForme,
                            formeNormee = oeuvreForme.GetFormeNormee(),
                            formeNormeeLight = oeuvreForme.GetFormeNormee(),
                            formeNormeeTete = oeuvreForme.GetFormeNormeeTete(),
                            forme = oeuvreForme.Forme,
                            subdivision = oeuvreForme.Subdivision
                        };
                        exportFormes.exportFormes.Add(forme);
                    }
                }

                if (oeuvreFormes != null)
                {
                    foreach (ObvoLio_OeuvreForme obvolioOeuvreFormes in oeuvreFormes)
                    {
                        var typeForme = obvolioOeuvreFormes.IdTypeForme;
                        if (typeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            if (oeuvreFormePresente)
                            {
                                typeForme = Constants.Global.TypeForme.IdRejetee;
                            }
                            else
                                oeuvreFormePresente = true;
                        }
                        // For ObvoLio forms, formeNormeeTete is built like formeNormee but with a
                        // null subdivision, and obvolioCode is set only here.
                        var forme = new ExportFormes.Forme()
                        {
                            idForme = obvolioOeuvreFormes.Id,
                            idTypeForme = typeForme,
                            formeNormee = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(obvolioOeuvreFormes.Code, obvolioOeuvreFormes.Forme, obvolioOeuvreFormes.Subdivision),
                            formeNormeeLight = obvolioOeuvreFormes.FormeNormeeLight,
                            formeNormeeTete = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(obvolioOeuvreFormes.Code, obvolioOeuvreFormes.Forme, null),
                            forme = obvolioOeuvreFormes.Forme,
                            subdivision = obvolioOeuvreFormes.Subdivision,
                            obvolioCode = obvolioOeuvreFormes.Code
                        };
                        exportFormes.exportFormes.Add(forme);
                    }
                }
                // A new ExportFormes is assigned even when both sources are empty, replacing any
                // earlier value.
                med.exportFormes = exportFormes;
            }
        }
    }
}
