/*
 * Builds ISBD display data for a set of record ids, one chunk of ids at a time. For each chunk it
 * loads the core record and fiche fields into a dictionary, and loads each related table into a
 * lookup keyed by record id. It links the EAN, market, distribution and price rows into a nested
 * tree, and resolves subjects, publisher brands and ONIX suppliers with batched queries. A titles
 * factory is configured and generated once per chunk. A final loop then creates one
 * EnregistrementISBDData per chunk id from all these collections, and the results are appended in
 * chunk order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    #region EnregistrementDataService

    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>
        /// Returns one EnregistrementISBDData per id visited in the chunks, including ids with no
        /// matching record row; those get only title-factory fields and a computed NoCalipse.
        /// preferRedaction is passed to the title factory, and forLH sets its ForLH flag. Every
        /// query inside the loop runs against the given data context.
        /// </summary>
        public IList<EnregistrementISBDData> GetISBDData(IEnumerable<int> idsEnregistrement,
            RefonteDataContext rdc,
            bool preferRedaction,
            bool forLH = false)
        {
            // Results from all chunks are collected here in visit order, so the output order
            // follows the input order chunk by chunk.
            var result = new List<EnregistrementISBDData>();
            // Each chunk is handled end to end, from queries through assembly, before the next one
            // starts, which bounds the size of each Contains list sent to the database. For
            // example, 600 ids give chunks of 256, 256 and 88.
            foreach (var chunk in CollectionUtils.AsChunks(idsEnregistrement, 256))
            {
                var query = rdc.Enregistrement_Enregistrement.Where(ee => chunk.Contains(ee.Id));

                // Pairs each record with its fiche navigation, which can be null, so the
                // projection below can test for a missing fiche.
                var eeefs = from ee in query
                            select new
                            {
                                ee,
                                ef = ee.Fiche_Enregistrement
                            };

                // Materialises the core per-record data keyed by record id, so every later step
                // can test membership with ContainsKey or TryGetValue. HasControleAction is true
                // when the record itself has a control action row, or when any record whose
                // IdEnregistrementLie points at it has one. IsRedaction is true when the record's
                // redaction has at least one title row. Fiche stays null for records without a
                // fiche, and the final loop then skips every fiche-based field.
                var Datas = eeefs.Select(item => new EnregistrementInfo
                {
                    IdEnregistrement = item.ee.Id,
                    Fiche = item.ef == null
                        ? null
                        : new EnregistrementInfo.FicheData
                        {
                            Accessibilite = item.ef.GetCalculatedAccessibilite(),
                            IdCategorie = item.ef.IdCategorie,
                            IdNiveauCompletude = item.ef.IdNiveauCompletude,
                            IdRacineEditoriale = item.ef.IdRacineEditoriale,
                            IdUtilisateurCreation = item.ef.IdUtilisateurCreation,
                            IdUtilisateurMiseAJour = item.ef.IdUtilisateurMiseAJour,
                            LivreEnMain = item.ef.LivreEnMain,
                            CNL = item.ef.CNL,
                            MentionEdition1 = item.ef.MentionEdition1,
                            MentionEdition2 = item.ef.MentionEdition2,
                            NumeroLH_AP = item.ef.NumeroLH_AP,
                            NumeroLH_LDS = item.ef.NumeroLH_LDS,
                            QuandCreation = item.ef.QuandCreation,
                            QuandMiseAJour = item.ef.QuandMiseAJour,
                            Resume = item.ef.Resume,
                            ContenuCoffret = item.ef.ContenuCoffret,
                            IdDernierMouvement = item.ef.IdDernierMouvement,
                            IdActeurJuridiqueOrigineContenu = item.ef.IdActeurJuridiqueOrigineContenu,
                            EmbargoResume = item.ef.EmbargoResume,
                            DateLeveeEmbargoDiffusion = item.ef.DateLeveeEmbargoDiffusion
                        },
                    IsRedaction = item.ee.Enregistrement_Redaction.Enregistrement_RedactionTitre.Any(),
                    HasControleAction = item.ee.Enregistrement_ControleAction.Any()
                            || rdc.Enregistrement_Enregistrement
                            .Where(item1 => item1.IdEnregistrementLie == (int?)item.ee.Id)
                            .Any(item1 => item1.Enregistrement_ControleAction.Any()),
                    DescriptionPhysique = item.ef.Enregistrement_DescriptionPhysique,
                    Theme = (int?)item.ef.Enregistrement_LiaisonTheme.IdTheme,
                    IdCLIL_FEL = (item.ef.Enregistrement_LiaisonCLIL == null)
                    ? (int?)null
                    : item.ef.Enregistrement_LiaisonCLIL.IdCLIL,
                    PNB = item.ef.PNB
                })
                .ToDictionary(item => item.IdEnregistrement);

                // Genre ids per record, ordered by Rang, so each record's array keeps its ranking.
                // Indexing a lookup with a key that has no rows yields an empty sequence, so
                // genre[id] later never fails.
                var genre = (
                        from p in rdc.Enregistrement_LiaisonGenre
                        where chunk.Contains(p.IdEnregistrement)
                        orderby p.IdEnregistrement, p.Rang
                        select new
                        {
                            p.IdEnregistrement,
                            p.IdGenre
                        })
                       .ToLookup(item => item.IdEnregistrement, item => item.IdGenre);

                // Audience ids per record. No ordering is applied, so the array order is whatever
                // the database returns.
                var publicId = (
                        from p in rdc.Enregistrement_LiaisonPublic
                        where chunk.Contains(p.IdEnregistrement)
                        select new
                        {
                            p.IdEnregistrement,
                            p.IdPublic
                        }).ToLookup(item => item.IdEnregistrement, item => item.IdPublic);

                // Dewey links per record in Rang order. The stored OeuvreOuCritique value is
                // converted by LienDeweyUtils.OCFromDb before it reaches LienDewey.
                var dewey =
                    (from p in rdc.Enregistrement_LiaisonDewey
                     where chunk.Contains(p.IdEnregistrement)
                     orderby p.IdEnregistrement, p.Rang
                     select new
                     {
                         p.IdEnregistrement,
                         LienDewey = new LienDewey
                         {
                             IdDewey = p.IdDewey,
                             CodePaysLitterature = p.CodePaysLitterature,
                             IdNotationGeographique = p.IdNotationGeographique,
                             OeuvreOuCritique = LienDeweyHelpers.LienDeweyUtils.OCFromDb(p.OeuvreOuCritique)
                         }
                     })
                    .ToLookup(item => item.IdEnregistrement, item => item.LienDewey);

                // Keyword lexicon ids per record, ordered by the keyword id itself rather than by
                // any rank column.
                var lexiques =
                    (from p in rdc.Enregistrement_LiaisonLexique
                     where chunk.Contains(p.IdEnregistrement)
                     orderby p.IdLexiqueMotCle
                     select new
                     {
                         p.IdEnregistrement,
                         p.IdLexiqueMotCle
                     }
                     ).ToLookup(item => item.IdEnregistrement, item => item.IdLexiqueMotCle);


                // Whole subject-heading rows per record in Rang order. Each row carries up to six
                // IdMatiere columns, which are resolved further down.
                var vedettes =
                (from p in rdc.Enregistrement_LiaisonMatiere
                 where chunk.Contains(p.IdEnregistrement)
                 orderby p.Rang
                 select p
                ).ToLookup(item => item.IdEnregistrement);

                // Notes per record, with IdTypeNote cast directly to the TypeNote enum.
                var notes =
                (from p in rdc.Enregistrement_Note where chunk.Contains(p.IdEnregistrement) select p).ToLookup(
                    item => item.IdEnregistrement,
                    item => new ResumeNotesData.NoteData
                    {
                        TypeNote = (TypeNote)item.IdTypeNote,
                        Note = item.Note
                    });

                // ISBN-10 entries per record, each keeping its Type and value.
                var isbns =
                    (from p in rdc.Enregistrement_ISBN
                     where chunk.Contains(p.IdEnregistrement)
                     select new
                     {
                         p.IdEnregistrement,
                         IsbnEanData = new EnregistrementISBDData.IsbnEanData
                         {
                             Type = p.Type,
                             Value = p.ISBN
                         }
                     })
                    .ToLookup(item => item.IdEnregistrement, item => item.IsbnEanData);

                // Same shape as the ISBN-10 lookup, built from the ISBN13 table.
                var isbns13 =
                    (from p in rdc.Enregistrement_ISBN13
                     where chunk.Contains(p.IdEnregistrement)
                     select new
                     {
                         p.IdEnregistrement,
                         IsbnEanData = new EnregistrementISBDData.IsbnEanData
                         {
                             Type = p.Type,
                             Value = p.ISBN
                         }
                     })
                    .ToLookup(item => item.IdEnregistrement, item => item.IsbnEanData);

                // Keeps only the contained elements of two types, text author and preface author,
                // and only their Description strings.
                var elementsContenus =
                    (from p in rdc.Enregistrement_ElementContenu
                     where chunk.Contains(p.IdEnregistrement)
                     && (p.IdTypeElement == TypeElement.AuteurDuTexte.GetId()
                     || p.IdTypeElement == TypeElement.AuteurDeLaPreface.GetId())
                     select new
                     {
                         p.IdEnregistrement,
                         p.Description
                     }).ToLookup(item => item.IdEnregistrement, item => item.Description);

                // EAN rows per record in Rang order. Each entry keeps the EAN row Id so that
                // markets can be attached to it next.
                var eans = (from ean in rdc.Enregistrement_EAN
                            where chunk.Contains(ean.IdEnregistrement)
                            orderby ean.Rang
                            select new
                            {
                                ean.Id,
                                ean.IdEnregistrement,
                                EanData = new EnregistrementISBDData.EanData
                                {
                                    Type = ean.Type,
                                    Value = ean.EAN
                                }
                            })
                            .ToLookup(item => item.IdEnregistrement);

                // The distinct EAN ids of the whole chunk are re-chunked by 256, because one
                // record chunk can hold more EANs than records.
                var chunkEans = CollectionUtils.AsChunks(eans.SelectMany(item => item).Select(item => item.Id).Distinct(), 256);

                // Markets for all EANs, queried one EAN chunk at a time and keyed by IdEAN. The
                // market row Id is kept for the distribution step.
                var marches = chunkEans.SelectMany(idEanChunk => rdc.Enregistrement_Marche.Where(marche => idEanChunk.Contains(marche.IdEAN)))
                    .Select(marche => new
                    {
                        marche.IdEAN,
                        marche.Id,
                        MarcheData = new EnregistrementISBDData.EanData.MarcheData
                        {
                            AnneeEdition = marche.AnneeEdition,
                            DateParution = marche.DateParution,
                            IdDevise = marche.IdDevise
                        }
                    }).ToLookup(item => item.IdEAN);

                // Distinct market ids, re-chunked by 256 for the same size reason as the EAN ids.
                var chunkMarches = CollectionUtils.AsChunks(marches.SelectMany(item => item).Select(item => item.Id).Distinct(), 256);

                // Distributions keyed by IdMarche. Each keeps its own Id so that prices can be
                // attached to it.
                var distributions = chunkMarches.SelectMany(idMarcheChunk => rdc.Enregistrement_Distribution.Where(distribution => idMarcheChunk.Contains(distribution.IdMarche)))
                .Select(distribution => new
                {
                    distribution.IdMarche,
                    distribution.Id,
                    DistributionData = new EnregistrementISBDData.EanData.MarcheData.DistributionData
                    {
                        IdDisponibilite = distribution.IdDisponibilite
                    }
                }).ToLookup(item => item.IdMarche);

                // Prices are the last level of the EAN tree, keyed by IdDistribution and fetched
                // in chunks of distinct distribution ids.
                var chunkDistributions = CollectionUtils.AsChunks(distributions.SelectMany(item => item).Select(item => item.Id).Distinct(), 256);
                var prices = chunkDistributions.SelectMany(idDistributionChunk => rdc.Enregistrement_Prix.Where(prix => idDistributionChunk.Contains(prix.IdDistribution)))
                .Select(prix => new
                {
                    prix.IdDistribution,
                    PrixData = new EnregistrementISBDData.EanData.MarcheData.DistributionData.PrixData
                    {
                        DateFin = prix.DateFin,
                        IdTypePrix = prix.IdTypePrix,
                        PrixTtc = prix.PrixTTC,
                        PrixHt = prix.PrixHT1
                    }
                }).ToLookup(item => item.IdDistribution, item => item.PrixData);

                // Links the tree from the bottom up: prices into distributions, then distributions
                // into markets, then markets into EANs. ToLookup has already materialised these
                // objects, so each assignment changes the same instances that the parent level
                // later collects. A node with no children gets an empty array, not null.
                foreach (var item in distributions)
                {
                    foreach (var item1 in item)
                    {
                        item1.DistributionData.Prix = prices[item1.Id].ToArray();
                    }
                }

                foreach (var item in marches)
                {
                    foreach (var item1 in item)
                    {
                        item1.MarcheData.Distributions = distributions[item1.Id].Select(item2 => item2.DistributionData).ToArray();
                    }
                }

                foreach (var item in eans)
                {
                    foreach (var item1 in item)
                    {
                        item1.EanData.Marches = marches[item1.Id].Select(item2 => item2.MarcheData).ToArray();
                    }
                }

                // Gathers every subject id referenced by any heading in the chunk into a set, so
                // that subjects are loaded with one batched call instead of once per heading.
                var idsMatieres = new HashSet<int>();
                foreach (var item in vedettes)
                {
                    foreach (var item1 in item)
                    {
                        idsMatieres.UnionWith(CollectionUtils.IdsToList(item1.IdMatiere1, item1.IdMatiere2, item1.IdMatiere3, item1.IdMatiere4, item1.IdMatiere5, item1.IdMatiere6));
                    }
                }
                var matieres = matiereDataService.GetMatiereListData(idsMatieres, rdc);

                // Only fiches that carry an editorial root contribute ids. The brands of those
                // roots are then fetched in Rang order per root.
                var idsRacineEditoriale = new HashSet<int>();
                foreach (var item in Datas.Values)
                {
                    if (item.Fiche != null && item.Fiche.IdRacineEditoriale.HasValue)
                    {
                        idsRacineEditoriale.Add(item.Fiche.IdRacineEditoriale.Value);
                    }
                }

                var rems = from erem in rdc.Enregistrement_RacineEditorialeMarque
                           where idsRacineEditoriale.Contains(erem.IdRacineEditoriale)
                           orderby erem.IdRacineEditoriale, erem.Rang
                           select erem;

                var marqueByRe = rems
                    .Select(erem => new
                    {
                        erem.IdRacineEditoriale,
                        erem.IdMarque
                    }).ToLookup(kv => kv.IdRacineEditoriale, kv => kv.IdMarque);

                // Distinct brand ids across all roots. Names come from one batched call and places
                // of publication from one query on Societe_Marque.
                var idsMarque = marqueByRe.SelectMany(x => x).Distinct().ToList();
                var marqueInfos = MarqueDataService.GetFormeNormeeLongueClassementReferenceActive(idsMarque, rdc);

                var marquesLieuPublication = rdc.Societe_Marque.Where(m => idsMarque.Contains(m.Id)).Select(m => new { m.Id, m.LieuDePublication }).ToDictionary(item => item.Id, item => item.LieuDePublication);

                // An entry is added for every brand id, even when neither the name tuple nor the
                // place is found. In that case it is an empty Marque. The tuple maps Item1 to
                // FormeNormee, Item2 to FormeLongue and Item3 to FormeClassement.
                var marqueDataById = new Dictionary<int, EnregistrementISBDData.Marque>(idsMarque.Count);
                foreach (var id in idsMarque)
                {
                    var data = new EnregistrementISBDData.Marque();
                    Tuple<string, string, string> info;
                    if (marqueInfos.TryGetValue(id, out info))
                    {
                        data.FormeNormee = info.Item1;
                        data.FormeLongue = info.Item2;
                        data.FormeClassement = info.Item3;
                    }
                    string lieuDePublication;
                    if (marquesLieuPublication.TryGetValue(id, out lieuDePublication))
                    {
                        data.LieuDePublication = lieuDePublication;
                    }

                    marqueDataById.Add(id, data);
                }

                // The Need* flags and ForLH must be set before Generate, which fills the per-id
                // dictionaries read in the final loop: title details, ISBD zones 6 and 7 to 10,
                // series and author access points.
                var titrailleFactory = new EnregistrementTitrailleFactory(chunk, preferRedaction, m_MentionsCalculeesFactory, rdc, false /*forBRS*/);
                titrailleFactory.NeedTitrailleDetails = true;
                titrailleFactory.NeedISBDZone6 = true;
                titrailleFactory.NeedsSerieDetails = true;
                titrailleFactory.NeedISBDZone7_10 = true;
                titrailleFactory.NeedAccesAuteurs = true;
                titrailleFactory.ForLH = forLH;
                titrailleFactory.Generate();

                // Title forms are loaded from different sources depending on the record kind.
                // Redaction records use the redaction list, other existing records use the fiche
                // list, and only the fiche records get a sort list. Ids missing from Datas belong
                // to neither group.
                var titleFormRedaction = GetLiaisonTitreFormeListRedaction(chunk.Where(item => Datas.ContainsKey(item) && Datas[item].IsRedaction).ToList(), rdc);

                var idsFiche = chunk.Where(item => Datas.ContainsKey(item) && !Datas[item].IsRedaction).ToList();
                var titleFormFiche = GetLiaisonTitreFormeListFiche(idsFiche, rdc);

                var titleFormSortFiche = GetLiaisonTitreFormeSortList(idsFiche, rdc, false /* not redaction */);

                // Maps each fiche's latest movement to the supplier of the ONIX import file it
                // came from.
                var idsMouvement = Datas.Where(x => x.Value.Fiche != null && x.Value.Fiche.IdDernierMouvement != null).Select(x => x.Value.Fiche.IdDernierMouvement.Value).Distinct().ToList();
                var fournisseurIdByIdMouvement = rdc.ImportsFichiers_FichierONIXMouvement
                                .Where(m => idsMouvement.Contains(m.Id))
                                .ToDictionary(m => m.Id, m => m.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur);

                // Loads all ONIX suppliers as (label, place of publication) tuples, but only when
                // at least one movement resolved. When it stays null, the TryGetValue below cannot
                // succeed, so the dictionary is never read.
                var systemeFournisseurById =
                    fournisseurIdByIdMouvement.Any()
                        ? rdc.Systeme_Fournisseur.Where(f => f.ONIX).ToDictionary(f => f.Id, f => new Tuple<string, string>(f.Libelle, f.LieuDePublication))
                        : null;

                // Assembles one result per id in the chunk. Title-factory fields are indexed
                // directly by id for every id.
                foreach (var id in chunk)
                {
                    var isbdData = new EnregistrementISBDData();
                    isbdData.IdEnregistrement = id;
                    isbdData.TitrailleDetails = titrailleFactory.TitrailleDetails[id];
                    isbdData.ISBDZone6 = titrailleFactory.ISBDZone6[id];
                    isbdData.ISBDZone7_10 = titrailleFactory.ISBDZone7_10[id];
                    isbdData.Series = titrailleFactory.SerieDetails[id];
                    isbdData.Auteurs = titrailleFactory.AccesAuteurs[id].ToArray();

                    // TryGetValue replaces the new instance. When the id has no record row,
                    // everything inside this block is skipped.
                    var data = new EnregistrementInfo();
                    if (Datas.TryGetValue(id, out data))
                    {
                        // Redaction records take their title forms from the redaction list and
                        // always get an empty sort list. Fiche records fall back to empty
                        // read-only lists when their id is absent.
                        IList<Tuple<bool, IdLibelle<int>>> titleForm;
                        IList<string> titleFormSort;
                        if (data.IsRedaction)
                        {
                            if (!titleFormRedaction.TryGetValue(id, out titleForm))
                            {
                                titleForm = CollectionUtils.EmptyReadOnlyList<Tuple<bool, IdLibelle<int>>>();
                            }
                            titleFormSort = CollectionUtils.EmptyReadOnlyList<string>();
                        }
                        else
                        {
                            if (!titleFormFiche.TryGetValue(id, out titleForm))
                            {
                                titleForm = CollectionUtils.EmptyReadOnlyList<Tuple<bool, IdLibelle<int>>>();
                            }
                            if (!titleFormSortFiche.TryGetValue(id, out titleFormSort))
                            {
                                titleFormSort = CollectionUtils.EmptyReadOnlyList<string>();
                            }
                        }

                        EnregistrementInfo.FicheData fiche = data.Fiche;
                        // The legal actor that supplied the content takes the first element
                        // returned for its label as the supplier name.
                        if (data.Fiche != null && data.Fiche.IdActeurJuridiqueOrigineContenu.HasValue)
                        {
                            var fournisseurAJ = ActeurJuridiqueDataService.GetAJLibelleReferenceActive(data.Fiche.IdActeurJuridiqueOrigineContenu.Value, rdc);
                            isbdData.Fournisseur = fournisseurAJ[0];
                        }

                        byte fournisseurId;
                        // The ONIX supplier name is used only when no legal actor is set, while
                        // its place of publication is always applied. For example, with both an
                        // actor and an ONIX movement, Fournisseur is the actor label and
                        // LieuPublicationFournisseur comes from ONIX.
                        if (data.Fiche != null && data.Fiche.IdDernierMouvement.HasValue && fournisseurIdByIdMouvement.TryGetValue(data.Fiche.IdDernierMouvement.Value, out fournisseurId))
                        {
                            var fournisseurOnix = systemeFournisseurById[fournisseurId];
                            if (!data.Fiche.IdActeurJuridiqueOrigineContenu.HasValue)
                            { 
                                isbdData.Fournisseur = fournisseurOnix.Item1;
                            }
                            isbdData.LieuPublicationFournisseur = fournisseurOnix.Item2;
                        }

                        isbdData.LiaisonTitreFormeList = titleForm.ToArray();
                        isbdData.LiaisonTitreFormeSortList = titleFormSort.ToArray();
                        isbdData.HasControleAction = data.HasControleAction;
                        isbdData.ElementsContenus = elementsContenus[id].ToArray();
                        isbdData.Theme = data.Theme;
                        isbdData.Genre = genre[id].ToArray();
                        isbdData.Dewey = dewey[id].ToArray();
                        isbdData.Public = publicId[id].ToArray();
                        // Dewey LH ids are computed from the theme (zero or one, for example theme
                        // 12 gives { 12 }), genres and audiences. They must be set before
                        // CalculateCLIL, which takes IdsDeweyLH as an input.
                        isbdData.IdsDeweyLH = indexationDataService.CalculateDeweyLH(data.Theme.HasValue ? new[] { data.Theme.Value } : new int[0], isbdData.Genre, isbdData.Public);
                        isbdData.Lexiques = lexiques[id].ToArray();
                        isbdData.IdCLIL_FEL = data.IdCLIL_FEL;
                        var themes = new List<int>();
                        if (data.Theme.HasValue) themes.Add(data.Theme.Value);
                        isbdData.IdsCLIL = indexationDataService.CalculateCLIL(themes, isbdData.Genre, isbdData.IdsDeweyLH, isbdData.Dewey, isbdData.Public, null);
                        // Thema codes use the same theme list, genres, Dewey links and audiences.
                        // The two trailing arguments are passed as null.
                        isbdData.Thema = indexationDataService.CalculateThema(themes, isbdData.Genre, isbdData.Dewey, isbdData.Public, null, null);
                        isbdData.Notes = notes[id].ToArray();



                        // Each subject-heading row becomes one VedetteData holding its resolved
                        // subjects in column order. Vedettes is left unset when the record has no
                        // headings.
                        var lVedettes = new List<VedetteData>();

                        foreach (var ha in vedettes[id])
                        {
                            var matiereGroup = new VedetteData();
                            lVedettes.Add(matiereGroup);
                            matiereGroup.Id = ha.Id;
                            matiereGroup.Matieres = new List<MatiereListData>();
                            foreach (var id1 in CollectionUtils.IdsToList(ha.IdMatiere1, ha.IdMatiere2, ha.IdMatiere3, ha.IdMatiere4, ha.IdMatiere5, ha.IdMatiere6))
                            {
                                var ids = matieres[id1];
                                matiereGroup.Matieres.Add(ids);
                            }

                        }
                        if (lVedettes.Count > 0)
                        {
                            isbdData.Vedettes = lVedettes.ToArray();
                        }

                        // Takes the EAN trees built above for this record. Isbn10s and Isbn13s
                        // come straight from their lookups and are empty when the record has none.
                        isbdData.Eans = eans[id].Select(item => item.EanData).ToArray();
                        isbdData.Isbn10s = isbns[id].ToArray();

                        isbdData.Isbn13s = isbns13[id].ToArray();


                        /* GLEXT117 - Informations supplémentaires */

                        if (fiche != null)
                        {
                            // Everything from here on applies only to records that have a fiche.
                            CommonDataUtils.SetCreationMiseAJour(isbdData, fiche);

                            isbdData.IdNiveauCompletude = fiche.IdNiveauCompletude;
                            isbdData.LivreEnMain = fiche.LivreEnMain;
                            isbdData.CNL = fiche.CNL;
                            isbdData.Accessible = fiche.Accessibilite;
                            isbdData.EmbargoResume = fiche.EmbargoResume;
                            isbdData.DateLeveeEmbargoDiffusion = fiche.DateLeveeEmbargoDiffusion;
                            isbdData.NumeroLH_AP = fiche.NumeroLH_AP;
                            isbdData.NumeroLH_LDS = fiche.NumeroLH_LDS;
                            isbdData.Resume = fiche.Resume;

                            // Keeps the non-empty edition statements in order, first then second.
                            // MentionsEditions stays unset when both are empty.
                            var mentionEditions = new List<string>();
                            if (!string.IsNullOrEmpty(fiche.MentionEdition1)) mentionEditions.Add(fiche.MentionEdition1);
                            if (!string.IsNullOrEmpty(fiche.MentionEdition2)) mentionEditions.Add(fiche.MentionEdition2);

                            if (mentionEditions.Count > 0)
                                isbdData.MentionsEditions = mentionEditions.ToArray();


                            // When the fiche has no category, the book category is used to interpret
                            // the physical description.
                            isbdData.DescriptionPhysiqueData = DescriptionPhysiqueUtils.FromLinq(descriptionPhysiqueDataService, fiche.IdCategorie.GetValueOrDefault(Constants.DescriptionPhysique.Categorie.IdLivre), data.DescriptionPhysique);

                            // The root's brands keep their Rang order, and only brands present in
                            // marqueDataById are included. Marques is set only when at least one
                            // is found.
                            if (fiche.IdRacineEditoriale.HasValue)
                            {
                                var marques = new List<EnregistrementISBDData.Marque>();
                                foreach (var idMarque in marqueByRe[fiche.IdRacineEditoriale.Value])
                                {
                                    EnregistrementISBDData.Marque marque;
                                    if (marqueDataById.TryGetValue(idMarque, out marque))
                                    {
                                        marques.Add(marque);
                                    }
                                }
                                if (marques.Count > 0)
                                {
                                    isbdData.Marques = marques.ToArray();
                                }
                            }

                            isbdData.ContenuCoffret = fiche.ContenuCoffret;

                            // NoCalipse is derived from the record id and the fiche's box-set
                            // flag.
                            isbdData.NoCalipse = SynoVex.Welnolia.Refonte.Constants.Enregistrement.Enregistrement.NoCalipse(id, isbdData.ContenuCoffret);
                            isbdData.PNB = data.PNB;
                        }
                    }
                    // Records without a fiche or without a record row, or whose value is still
                    // null, get NoCalipse computed with the box-set flag false.
                    if (isbdData.NoCalipse == null)
                        isbdData.NoCalipse = SynoVex.Welnolia.Refonte.Constants.Enregistrement.Enregistrement.NoCalipse(id, false);

                    result.Add(isbdData);
                }
            }

            // Holds every chunk's results, in order.
            return result;
        }
    }
    #endregion
}
