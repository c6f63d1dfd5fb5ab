/*
 * Assembles title data, title problems and category for a record of Enregistrement_Enregistrement,
 * and native/sort title strings for a set of ids. GetOeuvreProduitData asks an
 * EnregistrementTitrailleFactory for the title block details of one id and attaches work tree info
 * to blocks that carry an IdOeuvre. It then follows at most one link to the target record, derives
 * the category from that record's flags and the blocks, and passes the category and blocks to
 * GetProblemeCollection. GetCategorieEnregistrementWithFiche reads the category from the fiche's
 * editorial root instead. GetTitrailleNativeAndSortString runs the same factory over many ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>
        /// Requires idIsu to exist in Enregistrement_Enregistrement; the Single queries below throw
        /// when it does not.
        /// </summary>
        public OeuvreProduitData GetOeuvreProduitData(int idIsu, bool preferRedaction, RefonteDataContext rdc)
        {
            var enregistrementTitrailleFactory =
                new EnregistrementHelpers.EnregistrementTitrailleFactory(new[] {idIsu}, //
                                                                         preferRedaction, //
                                                                         m_MentionsCalculeesFactory, //
                                                                         rdc, //
                                                                         false) {NeedBlocTitreDetails = true};
            // Only BlocTitreDetails is read from this factory afterwards, so every Generate flag
            // is passed as false.
            enregistrementTitrailleFactory.Generate(false, false, false, false, false, false, false, false, false, false, false, false, false);

            // The same list for idIsu is handed to GetProblemeCollection further down, so the
            // problems describe the blocks shown here.
            var oeuvreProduitData = OeuvreProduitData.ServerCreate(idIsu, enregistrementTitrailleFactory.BlocTitreDetails[idIsu]);

            foreach (var blocTitreDetailData in oeuvreProduitData.BlocTitreDetails)
            {
                // Blocks without an IdOeuvre keep their OeuvreTreeInfo unset, and
                // GetProblemeCollection takes a different branch when it is null.
                if (blocTitreDetailData.IdOeuvre.HasValue)
                {
                    blocTitreDetailData.OeuvreTreeInfo = GetOeuvreMaitreTree(blocTitreDetailData.IdOeuvre.Value, rdc);
                }
            }

            // Resolves the link: if record 10 has IdEnregistrementLie 7, idEnregistrement becomes
            // 7; with no link it stays 10.
            var idEnregistrement =
                (from ee in rdc.Enregistrement_Enregistrement where ee.Id == idIsu select ee.IdEnregistrementLie).Single().
                    GetValueOrDefault(idIsu);
            var enregistrementInfo = (from ee in rdc.Enregistrement_Enregistrement
                                      where ee.Id == idEnregistrement
                                      select new
                                             {
                                                 IsFiche = ee.Fiche_Enregistrement != null,
                                                 IsLinked = ee.IdEnregistrementLie.HasValue,
                                                 IsRedaction = ee.Enregistrement_Redaction.Enregistrement_RedactionTitre.Any()
                                             }).Single();

            // Only one hop is allowed; a chain such as 10 to 7 to 3 makes the target itself linked
            // and is rejected.
            if (enregistrementInfo.IsLinked)
            {
                throw new InvalidServerDataException("Double link");
            }

            oeuvreProduitData.IsFiche = enregistrementInfo.IsFiche;
            // Marks whether idIsu was redirected, which is why this compares ids instead of
            // reusing enregistrementInfo.IsLinked, always false at this point.
            oeuvreProduitData.IsLinked = (idEnregistrement != idIsu);
            oeuvreProduitData.IsRedaction = enregistrementInfo.IsRedaction;
            oeuvreProduitData.IdEnregistrement = idEnregistrement;

            // The flags come from the resolved target while the blocks come from idIsu. With
            // neither redaction titles nor a fiche the category is Inconnu; otherwise a Revue
            // block wins over a Produit block, which wins over Oeuvre, and an empty block list
            // falls back to Inconnu.
            if (!enregistrementInfo.IsRedaction && !enregistrementInfo.IsFiche)
                oeuvreProduitData.Categorie = CategorieEnregistrement.Inconnu;
            else if (oeuvreProduitData.BlocTitreDetails.Any(btdd => btdd.IsRevue))
                oeuvreProduitData.Categorie = CategorieEnregistrement.Revue;
            else if (oeuvreProduitData.BlocTitreDetails.Any(btdd => btdd.IsProduit))
                oeuvreProduitData.Categorie = CategorieEnregistrement.Produit;
            else if (oeuvreProduitData.BlocTitreDetails.Any())
                oeuvreProduitData.Categorie = CategorieEnregistrement.Oeuvre;
            else
                oeuvreProduitData.Categorie = CategorieEnregistrement.Inconnu;
            
            
            oeuvreProduitData.ProblemeCollection =
                GetProblemeCollection(oeuvreProduitData.Categorie, enregistrementTitrailleFactory.BlocTitreDetails[idIsu]).ToArray();
            // Dialogue sheets are fetched for the resolved target, not idIsu, and only for the
            // FdCProblemeOeuvre control action type.
            oeuvreProduitData._FichesDialogueList = GetFichesDialogue(idEnregistrement, new short[] {Constants.Systeme.TypeControleAction.FdCProblemeOeuvre}, rdc);

            return oeuvreProduitData;
        }

        /// <summary>
        /// Static and independent of the factory; Single throws unless exactly one
        /// Enregistrement_Fiche row exists for idEnregistrement.
        /// </summary>
        public static CategorieEnregistrement GetCategorieEnregistrementWithFiche(int idEnregistrement, RefonteDataContext rdc)
        {
            var categoriesTemp = (from ef in rdc.Enregistrement_Fiche //
                                  where ef.IdEnregistrement == idEnregistrement //
                                  select new
                                         {
                                             IsŒuvre = ef.Enregistrement_RacineEditoriale.IdOeuvre.HasValue,
                                             IsRevue = ef.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeRevue != null,
                                             IsProduit = ef.Enregistrement_RacineEditoriale.Enregistrement_RacineEditorialeProduit != null
                                         }).Single();

            // The three-way XOR is true for one or three set flags, and the second clause rejects
            // three, so only exactly one passes; for example Oeuvre and Revue both set give false
            // XOR and throw, as do no flags.
            if (!(categoriesTemp.IsŒuvre ^ categoriesTemp.IsRevue ^ categoriesTemp.IsProduit) //
                || (categoriesTemp.IsŒuvre && categoriesTemp.IsRevue && categoriesTemp.IsProduit))
            {
                throw new InvalidServerDataException("Catégorie enregistrement conflict!");
            }

            // After the check exactly one flag is set, so one of these three returns fires.
            if (categoriesTemp.IsŒuvre) return CategorieEnregistrement.Oeuvre;
            if (categoriesTemp.IsRevue) return CategorieEnregistrement.Revue;
            if (categoriesTemp.IsProduit) return CategorieEnregistrement.Produit;
            throw new InvalidOperationException("huh?");
        }

        /// <summary>
        /// Problems are added in a fixed order, and a list can hold several problems at once.
        /// </summary>
        private List<OeuvreProduitData.Probleme> GetProblemeCollection(CategorieEnregistrement categorieEnregistrement,
                                                                       IList<BlocTitreDetailData> blocTitreDetailsDataList)
        {
            var problemeCollection = new List<OeuvreProduitData.Probleme>();

            // Keeps the current-title blocks, excluding ensemble, contenu and serie revue blocks;
            // zero such blocks also yields PlusQueUnTitreCourant, and the early return skips every
            // other check, including TitreIncomplet.
            var blocTitreDetailsF = blocTitreDetailsDataList.Where(btdd => !btdd.IsTitreEnsemble && !btdd.IsTitreContenu && !btdd.IsSerieRevue).ToList();
            if (blocTitreDetailsF.Count != 1)
            {
                problemeCollection.Add(OeuvreProduitData.Probleme.PlusQueUnTitreCourant);
                return problemeCollection;
            }

            // Completeness is checked over all blocks, not only the filtered one.
            if (blocTitreDetailsDataList.Any(btdd => btdd.IdNiveauCompletudeTitre != Constants.Enregistrement.NiveauCompletudeTitre.IdComplet))
                problemeCollection.Add(OeuvreProduitData.Probleme.TitreIncomplet);

            var btddr = blocTitreDetailsF[0];

            switch (categorieEnregistrement)
            {
                case CategorieEnregistrement.Oeuvre:
                    // countT counts contenu blocks and drives the OCT and group checks.
                    var countT = blocTitreDetailsDataList.Count(btdd => btdd.IsTitreContenu);
                    if (btddr.OeuvreTreeInfo != null)
                    {
                        // For an OCT work, no contenu blocks is a problem, exactly one is a
                        // problem only when the tree's ListTitre is blank, and two or more add
                        // nothing here.
                        if (btddr.OeuvreTreeInfo.IdCategorie == Constants.Oeuvre.Categorie.IdOCT)
                        {
                            switch (countT)
                            {
                                case 0:
                                    problemeCollection.Add(OeuvreProduitData.Probleme.OeuvreOCTSansTitresContenus);
                                    break;
                                case 1:
                                    if (string.IsNullOrWhiteSpace(btddr.OeuvreTreeInfo.ListTitre))
                                        problemeCollection.Add(OeuvreProduitData.Probleme.OeuvreOCTSansTitreAvecUnSeulTitreContenu);
                                    break;
                            }
                        }
                        else if (countT != 0)
                        {
                            problemeCollection.Add(OeuvreProduitData.Probleme.OeuvreOSAvecTitresContenus);
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(btddr.TitreLocal) && countT == 1)
                    {
                        problemeCollection.Add(OeuvreProduitData.Probleme.IsuSansTitreAvecUnSeulTitreContenu);
                    }

                    if (blocTitreDetailsDataList.Any(btdd => btdd.IsTitreEnsemble && string.IsNullOrWhiteSpace(btdd.TitreLocal)))
                    {
                        problemeCollection.Add(OeuvreProduitData.Probleme.TitreDEnsembleVide);
                    }

                    if (blocTitreDetailsDataList.Any(btdd => btdd.IsTitreContenu && string.IsNullOrWhiteSpace(btdd.TitreLocal)))
                    {
                        problemeCollection.Add(OeuvreProduitData.Probleme.TitreContenuVide);
                    }

                    // A blank current title counts as an empty titraille only when no contenu
                    // block and no dependent ensemble block could supply the title.
                    if (string.IsNullOrWhiteSpace(btddr.TitreLocal))
                    {
                        if (!blocTitreDetailsDataList.Any(btdd => btdd.IsTitreContenu) &&
                            !blocTitreDetailsDataList.Any(btdd => btdd.IsTitreEnsemble && btdd.IsTitreDependant))
                        {
                            problemeCollection.Add(OeuvreProduitData.Probleme.TitrailleVide);
                        }
                    }

                    // Group validation runs only when contenu blocks exist.
                    if (countT != 0 && !IsGroupesDeTitresValides(blocTitreDetailsDataList))
                        problemeCollection.Add(OeuvreProduitData.Probleme.GroupeDeTitreNonValide);
                    break;
                case CategorieEnregistrement.Revue:
                    // A Revue needs at least one serie revue block, which the filter above
                    // excluded from the current-title count.
                    if (!blocTitreDetailsDataList.Any(btdd => btdd.IsSerieRevue))
                        problemeCollection.Add(OeuvreProduitData.Probleme.TitreDeRevueManque);
                    break;
                // These categories get no category-specific checks, so only PlusQueUnTitreCourant
                // or TitreIncomplet can appear for them.
                case CategorieEnregistrement.Inconnu:
                case CategorieEnregistrement.Produit:
                    break;
                // Any other enum value is rejected rather than silently producing an empty list.
                default:
                    throw new InvalidServerDataException("Unknown CategorieEnregistrement: '" + categorieEnregistrement + "'");
            }

            return problemeCollection;
        }


        /// <summary>
        /// Returns, for each id, a two-element array holding the native titraille first and the
        /// normalized sort string second; preferRedaction is fixed to false here.
        /// </summary>
        public Dictionary<int, string[]> GetTitrailleNativeAndSortString(ICollection<int> idsIsu, RefonteDataContext rdc)
        {
            var enregistrementTitrailleFactory =
                new EnregistrementHelpers.EnregistrementTitrailleFactory(idsIsu, //
                                                                         false, //
                                                                         m_MentionsCalculeesFactory, //
                                                                         rdc, //
                                                                         false) {NeedTitrailleNative = true, NeedSortTitres = true};
            enregistrementTitrailleFactory.Generate(false,
                                                    false,
                                                    false,
                                                    false,
                                                    false,
                                                    false,
                                                    false,
                                                    false,
                                                    false,
                                                    false,
                                                    false,
                                                    false,
                                                    false);

            var result = new Dictionary<int, string[]>();

            // A duplicate id in idsIsu makes Dictionary.Add throw ArgumentException.
            foreach (var id in idsIsu)
            {
                // Only the first item of the TitrailleNative entry is kept.
                var titrailleNative = enregistrementTitrailleFactory.TitrailleNative[id].Item1;
                // The raw sort title is passed through FrenchCulture.NormalizeCompareString before
                // being stored.
                var sortString = FrenchCulture.NormalizeCompareString(enregistrementTitrailleFactory.SortTitres[id]);

                result.Add(id, new[] {titrailleNative, sortString});
            }
            
            return result;
        }
    }
}
