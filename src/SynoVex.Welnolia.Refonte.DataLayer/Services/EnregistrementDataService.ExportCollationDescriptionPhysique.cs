/*
 * Builds export data about physical descriptions for a batch of record ids. Each public Get method
 * creates one export object per id and passes the dictionary to its Fill method. The Fill method
 * runs one query over all the keys, converts each stored description with
 * DescriptionPhysiqueUtils.FromLinq, and copies profile-specific values into the matching object
 * in place. A record whose description fails to convert is traced, optionally added to errorIds,
 * and skipped without stopping the batch. A private helper follows master-work links in
 * Oeuvre_Oeuvre to resolve each work id to its topmost master.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique;
using System.Transactions;

using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;

using SynoVex.Welnolia.Refonte.DataContracts.Domain;

using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;

using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>
        /// Fills existing dictionary entries in place and returns nothing. The dictionary keys
        /// decide which records are queried, and both queries filter on those keys, so the indexers
        /// below always find their entry.
        /// </summary>
        internal static void FillCollationExportData(DescriptionPhysiqueDataService descriptionPhysiqueDataService, Dictionary<int, CollationExportData> idEnregistrementToEnregistrementExportData, RefonteDataContext rdc, HashSet<int> errorIds = null)
        {
            // The same id array feeds the Contains filter of the sheet query and of the
            // accompanying-material query at the end.
            int[] idsEnregistrements = idEnregistrementToEnregistrementExportData.Keys.ToArray();

            // Only the id, the category and the related description are projected. The edp
            // navigation is null when a record has no stored physical description.
            var defs = from ef in rdc.Enregistrement_Fiche
                       where idsEnregistrements.Contains(ef.IdEnregistrement)
                       select new { IdEnregistrement = ef.IdEnregistrement, IdCategorie = ef.IdCategorie, edp = ef.Enregistrement_DescriptionPhysique };

            foreach (var ef in defs)
            {
                int idEnregistrement = ef.IdEnregistrement;
                var data = idEnregistrementToEnregistrementExportData[idEnregistrement];

                var idCategorie = ef.IdCategorie;

                // A record without a description keeps its constructor defaults for every field
                // set in this block, but it still receives accompanying material below.
                if (ef.edp != null)
                {
                    DescriptionPhysiqueData descriptionPhysiqueData;
                    // A conversion failure only affects this record. The error is traced, the id
                    // is recorded when a set was supplied, and continue skips to the next row.
                    try
                    {
                        descriptionPhysiqueData = DescriptionPhysiqueUtils.FromLinq(descriptionPhysiqueDataService, idCategorie, ef.edp);
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError("Id {0}; " + nameof(FillCollationExportData) + " - DescriptionPhysique invalide, ignoré: {1}", idEnregistrement, e.Message);
                        if (errorIds != null) errorIds.Add(idEnregistrement);
                        continue;
                    }

                    // Each as-cast yields null unless Profil is of that type. The branches below
                    // test these variables independently of each other.
                    var pdd_lPhysiqueLivres = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_PhysiqueLivres;
                    var pdd_PlanchesPapeterie = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_PlanchesPapeterie;
                    var pdd_OSP = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_SurSupportPhysique;
                    var pdd_ON = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_OuvrageNumerique;

                    // Millimetres are turned into centimetres rounded up by (mm + 9) / 10 with
                    // integer division. For example, 215 mm gives 224 / 10 = 22 and 210 mm gives
                    // 219 / 10 = 21. Profiles other than books and plates leave both values at 0,
                    // and both fields are written either way.
                    int hauteur = 0;
                    int largeur = 0;
                    if (pdd_lPhysiqueLivres != null)
                    {
                        hauteur = (pdd_lPhysiqueLivres.HauteurMm + 9) / 10;
                        largeur = (pdd_lPhysiqueLivres.LargeurMm + 9) / 10;
                    }
                    else if (pdd_PlanchesPapeterie != null)
                    {
                        hauteur = (pdd_PlanchesPapeterie.HauteurMm + 9) / 10;
                        largeur = (pdd_PlanchesPapeterie.LargeurMm + 9) / 10;
                    }
                    data.m_Hauteur = hauteur;
                    data.m_Largeur = largeur;

                    if (descriptionPhysiqueData.Unites != null)
                    {
                        // Units are copied as plain count and unit pairs unless the profile is a
                        // digital work and the category is the multiformat file category. That one
                        // combination is copied as packs further down instead.
                        if ((pdd_ON == null) || (idCategorie != Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat))
                        {
                            foreach (var nu in descriptionPhysiqueData.Unites)
                            {
                                data.m_NbUniteList.Add(new CollationExportData.NombreUnite(nu.Nombre, nu.Unite));
                            }
                        }
                    }

                    if (pdd_OSP != null)
                    {
                        // The duration comes from the physical-support profile as text.
                        data.m_Duree = pdd_OSP.DureeTexte;
                    }

                    if (pdd_ON != null)
                    {
                        data.m_IdFormatFichier = pdd_ON.IdFormatFichier;

                        // The foreach declares its element type, so each unit is cast to
                        // NombreUnitePack; in this category the units are expected to be packs.
                        if (idCategorie == Constants.DescriptionPhysique.Categorie.IdFichierNumeriqueMultiformat && descriptionPhysiqueData.Unites != null)
                        {
                            foreach (DescriptionPhysiqueData.NombreUnitePack nupack in descriptionPhysiqueData.Unites)
                            {
                                // Each pack is copied field by field and starts with its own empty
                                // list of required conditions, which the loop below fills.
                                var nupackdata = new CollationExportData.NombreUnitePack(
                                    nupack.Nombre,
                                    nupack.Unite,
                                    nupack.EAN,
                                    nupack.AdresseUrl,
                                    nupack.IdFormatFichier,
                                    nupack.PoidsMoDecimal,
                                    nupack.IdLiseuse,
                                    nupack.IdProtection,
                                    nupack.Description,
                                    nupack.NonVenduSeul)
                                {
                                    ConditionsRequises = new List<DescriptionPhysiqueExportData.ConditionRequise>()
                                };

                                // This list is enumerated without a null check, so every pack must
                                // carry a non-null condition list.
                                foreach (var cr in nupack.ConditionsRequises)
                                {
                                    var crdata = new DescriptionPhysiqueExportData.ConditionRequise(
                                        cr.IdUtilisation,
                                        cr.IdLimitation,
                                        cr.Quantité,
                                        cr.IdUnitéLimitation);
                                    nupackdata.ConditionsRequises.Add(crdata);
                                }

                                data.m_NbUnitePackList.Add(nupackdata);
                            }
                        }

                        // For digital profiles the duration comes from the digital profile.
                        data.m_Duree = pdd_ON.Duree;
                    }

                    // For book profiles, the page count, the illustration counts and the
                    // accessibility flags are copied unchanged.
                    if (pdd_lPhysiqueLivres != null)
                    {
                        data.m_NbPages = pdd_lPhysiqueLivres.NbPages;
                        data.m_IdIllustrations = pdd_lPhysiqueLivres.IdIllustrations;
                        data.m_NbIllustrations = pdd_lPhysiqueLivres.NbIllustrations;
                        data.m_NbCartes = pdd_lPhysiqueLivres.NbCartes;
                        data.m_NbDessins = pdd_lPhysiqueLivres.NbDessins;
                        data.m_NbPhotographies = pdd_lPhysiqueLivres.NbPhotographies;
                        data.m_NbGraphiques = pdd_lPhysiqueLivres.NbGraphiques;
                        data.m_NbPlanches = pdd_lPhysiqueLivres.NbPlanches;
                        data.m_NbDepliants = pdd_lPhysiqueLivres.NbDepliants;
                        data.m_GrandsCaracteres = pdd_lPhysiqueLivres.GrandsCaracteres;
                        data.m_SensDeLectureJaponais = pdd_lPhysiqueLivres.SensDeLectureJaponais;
                        data.m_CaractèresBraille = pdd_lPhysiqueLivres.CaractèresBraille;
                        data.m_AdaptéDyslexiques = pdd_lPhysiqueLivres.AdaptéDyslexiques;
                        data.m_FALC = pdd_lPhysiqueLivres.FALC;
                        data.m_LivreTactile = pdd_lPhysiqueLivres.LivreTactile;
                        data.m_Pictogramme = pdd_lPhysiqueLivres.Pictogramme;
                    }
                }
            }

            // Fournir les matériels d'accompagnement pour chaque enregistrement
            var qEEC = from eec in rdc.Enregistrement_ElementContenu
                       where idsEnregistrements.Contains(eec.IdEnregistrement) && eec.IdTypeElement == TypeElement.MaterielAccompagnement.GetId()
                       orderby eec.Rang
                       select new { eec.IdEnregistrement, eec.Description };
            // The query is ordered by Rang, so each record's list grows in rank order. It runs for
            // every requested id, including those whose description failed to convert or was
            // missing.
            foreach (var eec in qEEC)
            {
                idEnregistrementToEnregistrementExportData[eec.IdEnregistrement].m_MaterielAccompagnementList.Add(eec.Description);
            }
        }

        /// <summary>
        /// ToDictionary throws ArgumentException on a repeated id, so the input ids must be
        /// distinct. An id with no sheet row is returned with only constructor defaults.
        /// </summary>
        [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
        public static Dictionary<int, CollationExportData> GetCollationExportData(DescriptionPhysiqueDataService descriptionPhysiqueDataService, int[] uniqueIdsEnregistrement, RefonteDataContext rdc, HashSet<int> errorIds = null)
        {
            var idEnregistrementToEnregistrementExportData = uniqueIdsEnregistrement.ToDictionary(
                id => id,
                id =>
                {
                    return new CollationExportData(id);
                });

            FillCollationExportData(descriptionPhysiqueDataService, idEnregistrementToEnregistrementExportData, rdc, errorIds);

            return idEnregistrementToEnregistrementExportData;
        }

        /// <summary>
        /// Fills the export objects in place with the category code, product flags, packaging type
        /// and digital-work details. m_OuvrageNumerique is set explicitly on every path: true only
        /// for a digital profile, and false for a missing description, a failed conversion or any
        /// other profile.
        /// </summary>
        internal static void FillDescriptionPhysiqueExportData(DescriptionPhysiqueDataService descriptionPhysiqueDataService, Dictionary<int, DescriptionPhysiqueExportData> idEnregistrementToEnregistrementExportData, RefonteDataContext rdc, HashSet<int> errorIds = null)
        {
            int[] idsEnregistrements = idEnregistrementToEnregistrementExportData.Keys.ToArray();

            // The category code is read through the sheet's category navigation in the same query.
            var defs = from ef in rdc.Enregistrement_Fiche
                       where idsEnregistrements.Contains(ef.IdEnregistrement)
                       select new
                       {
                           IdEnregistrement = ef.IdEnregistrement,
                           IdCategorie = ef.IdCategorie,
                           CodeCategorie = ef.DescriptionPhysique_Categorie.Code,
                           edp = ef.Enregistrement_DescriptionPhysique
                       };

            foreach (var ef in defs)
            {
                int idEnregistrement = ef.IdEnregistrement;
                var data = idEnregistrementToEnregistrementExportData[idEnregistrement];

                var idCategorie = ef.IdCategorie;
                // The code is set before the description check, so it is present even when the
                // description is missing or invalid.
                data.m_CodeCategorie = ef.CodeCategorie;

                if (ef.edp != null)
                {
                    DescriptionPhysiqueData descriptionPhysiqueData;
                    try
                    {
                        descriptionPhysiqueData = DescriptionPhysiqueUtils.FromLinq(descriptionPhysiqueDataService, idCategorie, ef.edp);
                    }
                    catch (Exception e)
                    {
                        Trace.TraceError("Id {0}; " + nameof(FillDescriptionPhysiqueExportData) + " - DescriptionPhysique invalide, ignoré: {1}", idEnregistrement, e.Message);
                        if (errorIds != null) errorIds.Add(idEnregistrement);
                        // On failure the digital flag is cleared and the other fields keep their
                        // defaults.
                        data.m_OuvrageNumerique = false;
                        continue;
                    }

                    data.m_CoffretLivres = descriptionPhysiqueData.CoffretLivres;
                    data.m_KitEducatif = descriptionPhysiqueData.KitEducatif;
                    data.m_PackPromotionnel = descriptionPhysiqueData.PackPromotionnel;
                    data.m_ProduitMixte = descriptionPhysiqueData.ProduitMixte;
                    // This flag is derived from the category id alone, so it can differ from
                    // m_OuvrageNumerique, which depends on the profile type.
                    data.m_IsNumerique = SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique.Categorie.IsNumerique(idCategorie);
                    data.m_PNB = descriptionPhysiqueData.PNB;
                    data.m_POD = descriptionPhysiqueData.POD;
                    data.m_Diffuseur = descriptionPhysiqueData.Diffuseur;
                    data.m_CNUFDiffuseur = descriptionPhysiqueData.CNUFDiffuseur;

                    var pdd_lPhysiqueLivres = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_PhysiqueLivres;
                    var pdd_PlanchesPapeterie = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_PlanchesPapeterie;
                    var pdd_OSP = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_SurSupportPhysique;
                    var pdd_Log = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_Logiciel;
                    var pdd_PackLibraire = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_PackLibraire;
                    // The packaging type is taken from the first branch of this else-if chain
                    // whose condition holds. If no branch matches, m_IdTypePackaging keeps its
                    // default.
                    if (pdd_lPhysiqueLivres != null && pdd_lPhysiqueLivres.Packaging != null)
                    {
                        data.m_IdTypePackaging = pdd_lPhysiqueLivres.Packaging.IdTypePackaging;
                    }
                    else if (pdd_PlanchesPapeterie != null && pdd_PlanchesPapeterie.Packaging != null)
                    {
                        data.m_IdTypePackaging = pdd_PlanchesPapeterie.Packaging.IdTypePackaging;
                    }
                    else if (pdd_OSP != null && pdd_OSP.Packaging != null)
                    {
                        data.m_IdTypePackaging = pdd_OSP.Packaging.IdTypePackaging;
                    }
                    else if (pdd_Log != null)
                    {
                        // The software branch is entered even when it has no packaging, because it
                        // always supplies IdCaracteristique.
                        if (pdd_Log.Packaging != null)
                        {
                            data.m_IdTypePackaging = pdd_Log.Packaging.IdTypePackaging;
                        }
                        data.m_IdCaracteristique = pdd_Log.IdCaracteristique;
                    }
                    else if (pdd_PackLibraire != null && pdd_PackLibraire.Packaging != null)
                    {
                        data.m_IdTypePackaging = pdd_PackLibraire.Packaging.IdTypePackaging;
                    }

                    var pdd_ON = descriptionPhysiqueData.Profil as DescriptionPhysiqueData.PDD_OuvrageNumerique;
                    if (pdd_ON != null)
                    {
                        data.m_OuvrageNumerique = true;
                        data.m_AdresseUrl = pdd_ON.AdresseUrl;
                        data.m_PoidsMo = pdd_ON.PoidsMoDecimal;
                        data.m_Plateforme = pdd_ON.Plateforme;
                        data.m_ModeAcces = pdd_ON.ModeAcces;
                        data.m_IdCaracteristique = pdd_ON.IdCaracteristique;
                        data.m_Pagination = pdd_ON.Pagination;
                        data.m_Description = pdd_ON.Description;
                        data.m_IdLiseuse = pdd_ON.IdLiseuse;
                        data.m_IdProtection = pdd_ON.IdProtection;

                        // A fresh list is created for each record. The profile's condition list is
                        // enumerated without a null check, so it must not be null.
                        data.m_ConditionsRequises = new List<DescriptionPhysiqueExportData.ConditionRequise>();
                        foreach (var cr in pdd_ON.ConditionsRequises)
                        {
                            var crdata = new DescriptionPhysiqueExportData.ConditionRequise(
                                cr.IdUtilisation,
                                cr.IdLimitation,
                                cr.Quantité,
                                cr.IdUnitéLimitation);
                            data.m_ConditionsRequises.Add(crdata);
                        }

                        // The list is created before the check, so a digital work always exports a
                        // non-null list, which is empty when the profile has no accessibility
                        // entries.
                        data.m_Accessibilites = new List<DescriptionPhysiqueExportData.Accessibilite>();
                        if (pdd_ON.Accessibilites != null && pdd_ON.Accessibilites.Count > 0)
                        {
                            foreach (var acc in pdd_ON.Accessibilites)
                            {
                                var accdata = new DescriptionPhysiqueExportData.Accessibilite
                                    (acc.IdGroupe,
                                     acc.IdLibelle,
                                     acc.LibelleGroupe,
                                     acc.CodeONIX,
                                     acc.Libelle,
                                     acc.ComplementLibelle,
                                     acc.RangGroupe,
                                     acc.RangLibelle);
                                data.m_Accessibilites.Add(accdata);
                            }
                        }
                    }
                    else
                    {
                        // The record has a description whose profile is not digital.
                        data.m_OuvrageNumerique = false;
                    }

                }
                else
                {
                    // The record has no stored description, so only the category code and this
                    // flag are set.
                    data.m_OuvrageNumerique = false;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the collation method: distinct ids are required, objects are
        /// created up front and filled in place, and ids without a sheet row keep their defaults.
        /// </summary>
        [SuppressMessage("ReSharper", "UseObjectOrCollectionInitializer")]
        public static Dictionary<int, DescriptionPhysiqueExportData> GetDescriptionPhysiqueExportData(DescriptionPhysiqueDataService descriptionPhysiqueDataService, int[] uniqueIdsEnregistrement, RefonteDataContext rdc, HashSet<int> errorIds = null)
        {
            var idEnregistrementToEnregistrementExportData = uniqueIdsEnregistrement.ToDictionary(
                id => id,
                id =>
                {
                    return new DescriptionPhysiqueExportData(id);
                });

            FillDescriptionPhysiqueExportData(descriptionPhysiqueDataService, idEnregistrementToEnregistrementExportData, rdc, errorIds);

            return idEnregistrementToEnregistrementExportData;
        }

        /// <summary>
        /// Maps each distinct input work id to the end of its master chain. It works in two phases:
        /// links are loaded from the database in rounds, then the chains are walked in memory. A
        /// work without a master maps to itself.
        /// </summary>
        private static Dictionary<int, int> GetUltimateOeuvreMaitre(IEnumerable<int> idsOeuvre, RefonteDataContext rdc)
        {
            var idOMOIMap = new Dictionary<int, int>();

            // Removes duplicates so each id is walked once and added once to the result, and keeps
            // a separate copy as the set of ids to query in the first round.
            var haveIdsOeuvre = idsOeuvre.Distinct().ToList();
            var idsToDo = haveIdsOeuvre.ToList();
            // Each round queries the links of ids not yet looked up. Every round that continues
            // adds at least one new key, so the loop ends.
            while (idsToDo.Count > 0)
            {
                var qsimple = from oo in rdc.Oeuvre_Oeuvre
                              where idsToDo.Contains(oo.Id) && oo.IdOeuvreMaitre.HasValue
                              select new
                              {
                                  Id = oo.Id,
                                  IdOeuvreMaitre = oo.IdOeuvreMaitre.Value,
                              };
                bool didFindSomething = false;
                foreach (var dico in qsimple)
                {
                    idOMOIMap.Add(dico.Id, dico.IdOeuvreMaitre);
                    didFindSomething = true;
                }

                // Ends the loading phase when no id queried in this round has a master.
                if (!didFindSomething)
                {
                    break;
                }

                idsToDo.Clear();
                // The next round queries the masters found so far that have no link entry yet. For
                // A→B→C the rounds query {A}, then {B}, then {C}, which finds nothing and breaks.
                // For a cycle A→B→A the second round leaves nothing to query, so the loop also
                // ends.
                idsToDo.AddRange(idOMOIMap.Values.Except(idOMOIMap.Keys));
            }

            var idOMMap = new Dictionary<int, int>();
            foreach (var idoeuvre in haveIdsOeuvre)
            {
                // Walks the loaded links from this work until it reaches an id with no master.
                var idoeuvrecurr = idoeuvre;

                // Deal with complex loop in hack database
                HashSet<int> idsDone = new HashSet<int>();
                // The start id is seeded so that a chain which returns to it is caught as a loop.
                idsDone.Add(idoeuvrecurr);
                while (idOMOIMap.ContainsKey(idoeuvrecurr))
                {
                    idoeuvrecurr = idOMOIMap[idoeuvrecurr];
                    // HashSet.Add returns false for an id already visited. For A→B→A the walk
                    // visits A, then B, then A again and throws.
                    if (!idsDone.Add(idoeuvrecurr))
                    {
                        throw new InvalidServerDataException("OeuvreMaitre loop found for idOeuvre=" + idoeuvre);
                    }
                }

                // Each distinct input id gets exactly one entry, which is its own id when it has
                // no master.
                idOMMap.Add(idoeuvre, idoeuvrecurr);
            }

            return idOMMap;
        }
    }
}
