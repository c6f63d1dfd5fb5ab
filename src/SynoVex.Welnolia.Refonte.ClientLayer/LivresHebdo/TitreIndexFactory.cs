/*
 * Builds index title entries for one record's titling details, each pairing a display string with
 * a normalized sort string, and picks the rules by record category. GenerateIndexTitres is the
 * only way in: it creates a fresh factory, runs one category method that appends to
 * IndexTitreList, and returns that list. Work records draw on set titles, the current title,
 * content titles and at most three zone 7-4 content titles. Periodicals draw on series and
 * periodical title groups. Products draw on the current title and up to three zone 7-4 elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Factories;

using DD = SynoVex.Welnolia.Refonte.DataContracts.Data;
using DDET = SynoVex.Welnolia.Refonte.DataContracts.Data.TitrailleDetails;
using DC = SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo
{
    [System.Diagnostics.DebuggerDisplay("{DisplayTitre}/{SortTitre}")]
    public class IndexTitre
    {
        public string DisplayTitre { get; set; }
        public string SortTitre { get; set; }
    }

    public class TitreIndexFactory
    {
        /// <summary>
        /// Filled in call order by the Generate methods, so the order of the returned list follows
        /// the sections of the category method that ran.
        /// </summary>
        private List<IndexTitre> IndexTitreList
        {
            get;
            set;
        }

        public static IList<IndexTitre> GenerateIndexTitres(
            DD.TitrailleDetails titrailleDetails, DC.TitreDetails titreCouvertureDetails = null)
        {
            TitreIndexFactory titreFactory = new TitreIndexFactory();
            // Any category other than the three handled throws NotImplementedException, so no list
            // is returned in that case.
            switch (titrailleDetails.Categorie)
            {
                case CategorieEnregistrement.Oeuvre:
                    titreFactory.GenerateForOeuvre(titrailleDetails);
                    break;
                case CategorieEnregistrement.Revue:
                    titreFactory.GenerateForRevue(titrailleDetails);
                    break;
                case CategorieEnregistrement.Produit:
                    titreFactory.GenerateForProduit(titrailleDetails);
                    break;
                default:
                    throw new NotImplementedException();
            }

            return titreFactory.IndexTitreList;
        }

        private TitreIndexFactory()
        {
            this.IndexTitreList = new List<IndexTitre>();
        }

        /// <summary>
        /// Because this is an iterator, the null check runs when enumeration starts, not at the
        /// call. Without parallel titles, the original object is yielded as is. Otherwise, title A
        /// with parallels B and C yields three new TitreDetails holding only A, B and C, so each
        /// variant can be indexed separately.
        /// </summary>
        private IEnumerable<DC.TitreDetails> PerTitre(DC.TitreDetails titreDetails)
        {
            if (titreDetails == null)
                throw new ArgumentNullException("titreDetails");

            if (titreDetails.TitresParalleles == null || titreDetails.TitresParalleles.Count == 0)
            {
                yield return titreDetails;
                yield break;
            }

            yield return new DC.TitreDetails { Titre = titreDetails.Titre };
            
            foreach (DC.TitreDetails.SingleTitre titreParallele in titreDetails.TitresParalleles)
            {
                yield return new DC.TitreDetails { Titre = titreParallele };
            }
        }

        private void GenerateForOeuvre(DD.TitrailleDetails titrailleDetails)
        {
            TitrailleDetailsZone1 titrailleDetailsZone1 = TitrailleFactory.GenerateTitrailleDetailsZone1(titrailleDetails);

            // I - index les titres dépendants de TitreEnsemble
            if (titrailleDetailsZone1.TitreEnsembleList != null)
            {
                // Only dependent set titles of the zone 1 list are indexed here; independent ones
                // are indexed in part II.
                foreach (DDET.TitreEnsemble titreEnsemble in titrailleDetailsZone1.TitreEnsembleList.Where(te => te.TitreDependant))
                {
                    // Each dependent set title is expanded per variant. Each variant is wrapped in
                    // a copy of zone 1 whose set title list holds only that variant, with its
                    // mentions and numbering, so the generated strings combine that one variant
                    // with the shared zone 1 parts.
                    foreach (DC.TitreDetails titreDetails in this.PerTitre(titreEnsemble.TitreDetails))
                    {
                        DDET.TitreEnsemble titreEnsembleTp = new DDET.TitreEnsemble
                        {
                            TitreDetails = titreDetails,
                            TitreDependant = true,
                            MentionList = titreEnsemble.MentionList,
                            MentionGlobale = titreEnsemble.MentionGlobale,
                            IdTypeNumerotation = titreEnsemble.IdTypeNumerotation,
                            Numerotation = titreEnsemble.Numerotation
                        };

                        var titresZone1 = new TitrailleDetailsZone1
                        {
                            Categorie = titrailleDetailsZone1.Categorie,
                            TitreEnsembleList = new[] { titreEnsembleTp },
                            SerieList = titrailleDetailsZone1.SerieList,
                            TitreCourant = titrailleDetailsZone1.TitreCourant,
                            TitreRevueDetails = titrailleDetailsZone1.TitreRevueDetails,
                            MentionList = titrailleDetailsZone1.MentionList,
                            TitreContenuList = titrailleDetailsZone1.TitreContenuList,
                            ElementContenuList = titrailleDetailsZone1.ElementContenuList,
                            UseTitreEnsembleAsTitre = titrailleDetailsZone1.UseTitreEnsembleAsTitre
                        };

                        // One entry per variant; the display and sort strings both come from the
                        // same single-variant zone 1 copy.
                        this.IndexTitreList.Add(
                          new IndexTitre
                          {
                              DisplayTitre = StringTitrailleFactory.GenerateListTitre(titresZone1),
                              SortTitre = StringTitrailleFactory.GenerateSortTitre(titresZone1)
                          }
                        );
                    }
                }
            }
            // index du titre courant, s'il n'y a pas de TitreEnsemble
            else if (titrailleDetails.TitreCourant != null)
            {
                // Reached only when zone 1 has no set title list at all; a non-null but empty list
                // skips this branch too.
                this.GenerateIndexTitres(titrailleDetails.TitreCourant);
            }

            // II - index les titres non dépendants de TitreEnsemble
            if (titrailleDetails.TitreEnsembleList != null)
            {
                // Part II reads the record's own set title list, not the zone 1 one, and indexes
                // each independent title and its parallels as standalone entries without the zone
                // 1 context.
                foreach (DDET.TitreEnsemble titreEnsemble in titrailleDetails.TitreEnsembleList.Where(te => !te.TitreDependant))
                {
                    this.GenerateIndexTitres(titreEnsemble.TitreDetails);
                }
            }

            // III - index des TitreOuvrageInd
            if (titrailleDetailsZone1.TitreContenuList != null)
            {
                // Content titles without TitreDetails are skipped.
                foreach (DDET.TitreContenu titreContenu in titrailleDetailsZone1.TitreContenuList)
                {
                    if (titreContenu.TitreDetails != null)
                        this.GenerateIndexTitres(titreContenu.TitreDetails);
                }
            }

            // index des titres rubriques dans les 3 premières zones 7-4
            TitrailleDetailsZone7_4 titrailleDetailsZone7_4 = TitrailleFactory.GenerateTitrailleDetailsZone7_4(titrailleDetails);
            if (titrailleDetailsZone7_4.TitreContenuList != null)
            {
                // Take(3) keeps only the first three zone 7-4 content titles in list order; fewer
                // than three is fine.
                foreach(DDET.TitreContenu titreContenu in titrailleDetailsZone7_4.TitreContenuList.Take(3))
                {
                    if (titreContenu.TitreDetails != null)
                        this.GenerateIndexTitres(titreContenu.TitreDetails);
                }
            }
        }

        private void GenerateForRevue(DD.TitrailleDetails titrailleDetails)
        {
            TitrailleDetailsZone1 titrailleDetailsZone1 = TitrailleFactory.GenerateTitrailleDetailsZone1(titrailleDetails);

            // si il y a des séries, on ne complète qu'avec le titre de la série
            if (titrailleDetailsZone1.SerieList != null)
            {
                // Whenever zone 1 has a series list, the record gets exactly one entry built from
                // the whole of zone 1 and nothing else.
                this.IndexTitreList.Add(
                  new IndexTitre
                  {
                      DisplayTitre = StringTitrailleFactory.GenerateListTitre(titrailleDetailsZone1),
                      SortTitre = StringTitrailleFactory.GenerateSortTitre(titrailleDetailsZone1)
                  }
                );
                return;
            }

            if (titrailleDetails.TitreRevueDetails != null)
            {
                // Only series of the periodical category are indexed here, and this loop runs only
                // when the record has periodical title details.
                foreach(DDET.Serie serie in titrailleDetails.SerieList.Where(s => s.IdCategorie == Constants.Serie.Categorie.IdRevue))
                {
                    var titreSerie = new IndexTitre
                        {
                            DisplayTitre = serie.Titre.TitreNorme(),
                            SortTitre = FrenchCulture.NormalizeCompareString(serie.Titre.SortTitres())
                        };
                    // The last entry of NumeroPartieList is used. When it is non-empty, ". " plus
                    // the value is appended to the display string and two spaces plus the value to
                    // the sort string; for example, display "X" with "12" becomes "X. 12".
                    var firstPartieList = serie.NumeroPartieList == null ? null : serie.NumeroPartieList.LastOrDefault();
                    if (!string.IsNullOrEmpty(firstPartieList))
                    {
                        titreSerie.DisplayTitre = titreSerie.DisplayTitre + ". " + firstPartieList;
                        titreSerie.SortTitre = titreSerie.SortTitre + "  " + firstPartieList;
                    }
                    this.IndexTitreList.Add(titreSerie);
                }
            }

            // Every title of every group in the zone 1 periodical details is indexed after the
            // series entries.
            this.GenerateIndexTitres(titrailleDetailsZone1.TitreRevueDetails);
        }

        private void GenerateForProduit(DD.TitrailleDetails titrailleDetails)
        {
            // The current title is indexed only when Significatif is exactly true; null counts as
            // false.
            if (titrailleDetails.Significatif == true && titrailleDetails.TitreCourant != null)
                this.GenerateIndexTitres(titrailleDetails.TitreCourant);

            // index des titres rubriques dans les 3 premières zones 7-4
            var titrailleDetailsZone7_4 = TitrailleFactory.GenerateTitrailleDetailsZone7_4(titrailleDetails);
            if (titrailleDetailsZone7_4.ElementContenuList != null)
            {
                foreach (var titreElement in titrailleDetailsZone7_4.ElementContenuList.Take(3))
                {
                    // Each element goes through the static entry point with its own new factory,
                    // so it is indexed by its own category's rules; the resulting list is
                    // appended.
                    this.IndexTitreList.AddRange(GenerateIndexTitres(titreElement, null));
                }
            }
        }

        private void GenerateIndexTitres(DC.TitreRevueDetails titreRevueDetails)
        {
            // Flattens all title groups into one sequence of TitreDetails, in group order and then
            // title order within each group.
            foreach (DC.TitreDetails titreDetails in titreRevueDetails.GroupeDeTitresList.SelectMany(groupeDeTitre => groupeDeTitre.TitreDetails, (groupeDeTitre, titreDetails) => titreDetails))
            {
                this.GenerateIndexTitres(titreDetails);
            }
        }

        private void GenerateIndexTitres(DC.TitreDetails titreDetails, string numérotation = null)
        {
            GenerateIndexTitre(titreDetails.Titre, numérotation);
            // The main title comes first, then one entry per parallel title, all with the same
            // numbering.
            foreach (DC.TitreDetails.SingleTitre titreParallele in titreDetails.TitresParalleles)
            {
                GenerateIndexTitre(titreParallele, numérotation);
            }
        }

        private void GenerateIndexTitre(DC.TitreDetails.SingleTitre singleTitre, string numérotation = null)
        {
            List<string> sortTitres = new List<string>();
            // SortTitres fills the list with the title's sort parts, which NormalizeCompareString
            // turns into one comparison string.
            singleTitre.SortTitres(sortTitres);

            IndexTitre indexTitre = new IndexTitre
            {
                DisplayTitre = singleTitre.TitreNorme(),
                SortTitre = FrenchCulture.NormalizeCompareString(sortTitres)
            };

            // Whitespace-only numbering is ignored; otherwise the same ". " and two-space suffixes
            // as for periodical series are appended.
            if (!string.IsNullOrWhiteSpace(numérotation))
            {
                indexTitre.DisplayTitre = indexTitre.DisplayTitre + ". " + numérotation;
                indexTitre.SortTitre = indexTitre.SortTitre + "  " + numérotation;
            }

            this.IndexTitreList.Add(indexTitre);
        }
    }
}
