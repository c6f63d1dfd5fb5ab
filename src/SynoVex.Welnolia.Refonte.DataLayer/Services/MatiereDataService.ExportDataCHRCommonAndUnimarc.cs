/*
 * Builds export data for chronological subject headings and reads back the UNIMARC record stored
 * for a subject authority. FillMatiereExportDataCHR loads, in a few batched queries, the link from
 * each authority to its chronological entry, that entry's linked notice id and ARK, and its local
 * and ObvoLio forms. It then re-keys the caller's export objects by chronological id and passes
 * everything to the generic FillMatiereExportDataCommon, which fills the notice fields and builds
 * the forms list. GetObvoLioUnimarc follows an authority's category-specific link to its notice,
 * then decodes the stored bytes into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <inheritdoc />
    /// <summary>
    /// Service d'accès aux vedettes
    /// </summary>
    public partial class MatiereDataService : MatiereTableData
    {
        /// <summary>
        /// Every IdAutorite found in the link table must be a key of idToMatiereExportData, or the
        /// indexer throws KeyNotFoundException. Two link rows that share one IdChronologique make
        /// ToDictionary throw ArgumentException.
        /// </summary>
        private static void FillMatiereExportDataCHR(Dictionary<int, MatiereExportData> idToMatiereExportData, int[] idsMatiereCHR, RefonteDataContext rdc)
        {
            // With no ids, the method returns before any query runs and leaves the export data
            // untouched.
            if (idsMatiereCHR.Length == 0)
                return;

            // Re-keys the same export objects from authority id to chronological id. For example,
            // authority 12 linked to chronological 40 gives key 40, pointing at the object the
            // caller holds under key 12, so later writes show up in the caller's dictionary.
            var idToMatiereExportDataCHR = rdc.Matiere_AutoriteChronologique.Where(mac => idsMatiereCHR.Contains(mac.IdAutorite)).ToDictionary(mmc => mmc.IdChronologique, mmc => idToMatiereExportData[mmc.IdAutorite]);
            var idsChronologique = idToMatiereExportDataCHR.Keys.ToArray();
            // Item1 is the notice id and Item2 is the ARK. Only the columns needed are projected,
            // and a second notice row for one chronological id would make ToDictionary throw.
            var datasObvoLio = rdc.Matiere_ChronologiqueNoticeObvoLio.Where(gbnf => idsChronologique.Contains(gbnf.IdChronologique)).Select(gbnf => new { gbnf.IdChronologique, gbnf.IdNotice, gbnf.ObvoLio_Matiere.ARK }).ToDictionary(item => item.IdChronologique, item => new Tuple<string, string>(item.IdNotice, item.ARK));

            // These two queries are deferred and only run when materialised by ToArray below.
            var formeWelnolia = rdc.Matiere_ChronologiqueForme.Where(mcf => idsChronologique.Contains(mcf.IdChronologique));
            var formeObvoLio = rdc.ObvoLio_MatiereForme.Where(bmf => idsChronologique.Contains(bmf.ObvoLio_Matiere.Matiere_ChronologiqueNoticeObvoLio.IdChronologique));

            // Each form is paired with its chronological id and materialised, so the grouping
            // below runs in memory rather than in the database.
            var idToFormesWelnoliaFull = formeWelnolia.Select(mcf => new { mcf.IdChronologique, mcf }).ToArray();
            var idToFormesObvoLioFull = formeObvoLio.Select(bmf => new { bmf.ObvoLio_Matiere.Matiere_ChronologiqueNoticeObvoLio.IdChronologique, ObvoLio_MatiereForme = bmf }).ToArray();

            // Chronological ids with no form rows get no entry here, which the common fill treats
            // as having no forms.
            var idToFormesWelnoliaDict = idToFormesWelnoliaFull.GroupBy(x => x.IdChronologique, x => x.mcf).ToDictionary(mcfg => mcfg.Key, mcfg => mcfg.ToArray());
            var idToFormesObvoLioDict = idToFormesObvoLioFull.GroupBy(x => x.IdChronologique, x => x.ObvoLio_MatiereForme).ToDictionary(bmfg => bmfg.Key, bmfg => bmfg.ToArray());

            // Stamps each export object with its chronological id before the common fill reads the
            // entries.
            foreach (var pair in idToMatiereExportDataCHR)
            {
                var key = pair.Key;
                pair.Value.IdChronologique = key;
            }

            // The delegates tell the generic fill how to read a local chronological form row. The
            // normalised form is passed for both formeNormee and formeNormeeLight.
            FillMatiereExportDataCommon(idToMatiereExportDataCHR, idToFormesWelnoliaDict, idToFormesObvoLioDict, datasObvoLio, mcf => mcf.Id, mcf => mcf.IdTypeForme, mcf => mcf.GetFormeNormee(), mcf => mcf.GetFormeNormeeTete(), mcf => mcf.Forme, mcf => mcf.Subdivision);
        }

        /// <summary>
        /// Works for any category through the accessor delegates, with T as that category's local
        /// form type. Each entry's notice fields are set and its exportFormes is replaced.
        /// </summary>
        private static void FillMatiereExportDataCommon<T>(Dictionary<int, MatiereExportData> idToMatiereExportData, Dictionary<int, T[]> idToFormesWelnoliaDict, Dictionary<int, ObvoLio_MatiereForme[]> idToFormesObvoLioDict, Dictionary<int, Tuple<string, string>> datasObvoLioDict, Func<T, int> formeWelnoliaToIdForme, Func<T, byte> formeWelnoliaToIdTypeForme, Func<T, string> formeWelnoliaToFormeNormee, Func<T, string> formeWelnoliaToFormeNormeeTete, Func<T, XElement> formeWelnoliaToForme, Func<T, XElement> formeWelnoliaToSubdivision)
        {
            foreach (var pair in idToMatiereExportData)
            {
                var idChronologique = pair.Key;
                var matiereExportData = pair.Value;
                var listData = matiereExportData.listData;

                // A missing notice sets IdNoticeObvoLio to an empty string and leaves ARK as it
                // was.
                if (datasObvoLioDict.TryGetValue(idChronologique, out var idNoticeObvoLioArk))
                {
                    listData.IdNoticeObvoLio = idNoticeObvoLioArk.Item1;
                    listData.ARK = idNoticeObvoLioArk.Item2;
                }
                else
                {
                    listData.IdNoticeObvoLio = "";
                }

                var formesWelnolias = idToFormesWelnoliaDict.ItemOrDefault(idChronologique);
                var formesObvoLio = idToFormesObvoLioDict.ItemOrDefault(idChronologique);

                // Reset for each record but shared by both loops below, so at most one form per
                // record keeps the authority type.
                var printed = false;

                var exportFormes = new ExportFormes();
                if (formesWelnolias != null)
                {
                    foreach (var matiereForme in formesWelnolias)
                    {
                        var idTypeForme = formeWelnoliaToIdTypeForme(matiereForme);

                        // The first authority-typed form keeps its type and every later one
                        // becomes rejected. For example, local types [Autorite, Autorite] followed
                        // by ObvoLio [Autorite] give [Autorite, Rejetee, Rejetee].
                        if (idTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            if (printed)
                            {
                                idTypeForme = Constants.Global.TypeForme.IdRejetee;
                            }
                            else
                            {
                                printed = true;
                            }
                        }

                        var matiereFormeExportData = new ExportFormes.Forme
                        {
                            idForme = formeWelnoliaToIdForme(matiereForme),
                            idTypeForme = idTypeForme,
                            formeNormee = formeWelnoliaToFormeNormee(matiereForme),
                            formeNormeeLight = formeWelnoliaToFormeNormee(matiereForme),
                            formeNormeeTete = formeWelnoliaToFormeNormeeTete(matiereForme),
                            forme = formeWelnoliaToForme(matiereForme),
                            subdivision = formeWelnoliaToSubdivision(matiereForme)
                        };

                        exportFormes.exportFormes.Add(matiereFormeExportData);
                    }
                }

                if (formesObvoLio != null)
                {
                    foreach (var matiereForme in formesObvoLio)
                    {
                        var idTypeForme = matiereForme.IdTypeForme;

                        // Local forms are processed first. Once a local form has claimed the
                        // authority type, every ObvoLio authority form is recorded as rejected.
                        if (idTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            if (printed)
                            {
                                idTypeForme = Constants.Global.TypeForme.IdRejetee;
                            }
                            else
                            {
                                printed = true;
                            }
                        }

                        var matiereFormeExportData = new ExportFormes.Forme
                        {
                            idForme = matiereForme.Id,
                            idTypeForme = idTypeForme,
                            formeNormee = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(matiereForme.Code, matiereForme.Forme, matiereForme.Subdivision),
                            formeNormeeLight = matiereForme.FormeNormeeLight,
                            formeNormeeTete = ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml(matiereForme.Code, matiereForme.Forme, null),
                            forme = matiereForme.Forme,
                            subdivision = matiereForme.Subdivision,
                            obvolioCode = matiereForme.Code,
                        };

                        exportFormes.exportFormes.Add(matiereFormeExportData);
                    }
                }

                // A record with no forms of either kind still gets an empty ExportFormes rather
                // than null.
                matiereExportData.exportFormes = exportFormes;
            }
        }

        /// <summary>
        /// Retourne l'unimarc de la vedette stocké dans NoticeObvoLio, null sinon
        /// </summary>
        public static string GetObvoLioUnimarc(int idMatiere, RefonteDataContext refonteDataContext)
        {
            // Gives null when no authority has this id, which leads to the null return below. More
            // than one matching row makes SingleOrDefault throw.
            var matiereAutorite = refonteDataContext.Matiere_Autorite.SingleOrDefault(a => a.Id == idMatiere);

            string idNoticeObvoLio = null;
            if (matiereAutorite != null)
            {
                // Each category follows its own link to the entity and that entity's notice link,
                // leaving the id null when either is absent. A category not listed here throws
                // InvalidOperationException.
                switch (matiereAutorite.IdCategorie)
                {
                    case Constants.Matiere.Categorie.IdNomPersonne:
                        var personne = matiereAutorite.Matiere_AutoritePersonne.Personne_Personne;
                        if (personne != null && personne.Personne_NoticeObvoLio != null)
                        {
                            idNoticeObvoLio = personne.Personne_NoticeObvoLio.IdNotice;
                        }

                        break;
                    case Constants.Matiere.Categorie.IdCollectivite:
                        var collectivite = matiereAutorite.Matiere_AutoriteCollectivite.Collectivite_Collectivite;
                        if (collectivite != null && collectivite.Collectivite_NoticeObvoLio != null)
                        {
                            idNoticeObvoLio = collectivite.Collectivite_NoticeObvoLio.IdNotice;
                        }

                        break;
                    case Constants.Matiere.Categorie.IdChronologique:
                        var chronologique = matiereAutorite.Matiere_AutoriteChronologique.Matiere_Chronologique;
                        if (chronologique != null && chronologique.Matiere_ChronologiqueNoticeObvoLio != null)
                        {
                            idNoticeObvoLio = chronologique.Matiere_ChronologiqueNoticeObvoLio.IdNotice;
                        }

                        break;
                    case Constants.Matiere.Categorie.IdNomGeographique:
                        var geographique = matiereAutorite.Matiere_AutoriteGeographique.Matiere_Geographique;
                        if (geographique != null && geographique.Matiere_GeographiqueNoticeObvoLio != null)
                        {
                            idNoticeObvoLio = geographique.Matiere_GeographiqueNoticeObvoLio.IdNotice;
                        }

                        break;
                    case Constants.Matiere.Categorie.IdNomCommun:
                        var matiereNomCommun = matiereAutorite.Matiere_AutoriteNomCommun.Matiere_NomCommun;
                        if (matiereNomCommun != null && matiereNomCommun.Matiere_NomCommunNoticeObvoLio != null)
                        {
                            idNoticeObvoLio = matiereNomCommun.Matiere_NomCommunNoticeObvoLio.IdNotice;
                        }

                        break;
                    case Constants.Matiere.Categorie.IdGenreForme:
                        var matiereGenreForme = matiereAutorite.Matiere_AutoriteGenreForme.Matiere_GenreForme;
                        if (matiereGenreForme != null && matiereGenreForme.Matiere_GenreFormeNoticeObvoLio != null)
                        {
                            idNoticeObvoLio = matiereGenreForme.Matiere_GenreFormeNoticeObvoLio.IdNotice;
                        }

                        break;
                    case Constants.Matiere.Categorie.IdOeuvre:
                        var matiereOeuvre = matiereAutorite.Matiere_AutoriteOeuvre.Matiere_Oeuvre;
                        if (matiereOeuvre != null && matiereOeuvre.Matiere_OeuvreNoticeObvoLio != null)
                        {
                            idNoticeObvoLio = matiereOeuvre.Matiere_OeuvreNoticeObvoLio.IdNotice;
                        }
                        break;
                    case Constants.Matiere.Categorie.IdSerie:
                        var matiereSerie = matiereAutorite.Matiere_AutoriteSerie.Matiere_Serie;
                        if (matiereSerie != null && matiereSerie.Matiere_SerieNoticeObvoLio != null)
                        {
                            idNoticeObvoLio = matiereSerie.Matiere_SerieNoticeObvoLio.IdNotice;
                        }

                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }

            // A null or empty notice id returns null without querying the notice table.
            if (string.IsNullOrEmpty(idNoticeObvoLio))
                return null;

            // Only the Unimarc column is fetched. More than one notice with this id makes
            // SingleOrDefault throw.
            var unimarcBytes = refonteDataContext.ObvoLio_Notice
                .Where(notice => notice.Id == idNoticeObvoLio)
                .Select(notice => notice.Unimarc)
                .SingleOrDefault();

            // A missing notice row or null content also returns null.
            if (unimarcBytes == null)
                return null;

            // The stored value is copied into a byte array so the reader can consume it as a
            // stream.
            using (var stream = new System.IO.MemoryStream(unimarcBytes.ToArray()))
            {
                var reader = new ObvoLio.Unimarc.Reader(stream);

                // Only the first record in the stream is converted to text.
                if (reader.Next())
                {
                    return reader.ToUnimarcText();
                }
            }

            // Reached when bytes exist but no record could be read. Callers get this literal text
            // rather than null, so the two outcomes differ.
            return "Error!";
        }
    }
}
