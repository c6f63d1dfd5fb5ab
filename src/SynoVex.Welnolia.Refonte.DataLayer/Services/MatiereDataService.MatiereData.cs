/*
 * Builds a complete MatiereData record for a single subject authority, read through the caller's
 * RefonteDataContext. GetMatiereData reads the base Matiere_Autorite row and takes its summary
 * fields from GetMatiereListData. It collects the recordings linked to the authority, then
 * branches on the category to load that category's own entity, its optional ObvoLio link, its
 * forms and its management data. Last, it applies the authority-level management block and lets
 * non-null values on the authority row override the linked values. The category branches use
 * block-management lists kept as members of this service, or of the person and collectivity
 * services. Every query and navigation read uses rdc, so rdc must stay usable for the whole call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.Constants.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MatiereDataService : MatiereTableData
    {
        /// <summary>
        /// Returns null when no Matiere_Autorite row has the id. When the category entity is
        /// missing or duplicated, a Single() call throws instead. Within each branch the order
        /// matters: ObvoLio values are written first, then the authority-row overrides, then the
        /// final clearing of IdTypeEmploi. Changing that order changes which source wins.
        /// </summary>
        public MatiereData GetMatiereData(int idMatiere, RefonteDataContext rdc)
        {
            // FirstOrDefault leaves the query as a single-row fetch. A missing id gives null here,
            // and the method returns null before any other table is read.
            IQueryable<Linq.Matiere_Autorite> matieres = rdc.Matiere_Autorite.Where(mm => mm.Id == idMatiere);
            Linq.Matiere_Autorite matiere = matieres.FirstOrDefault();
            if (matiere == null) return null;
            
            // The summary row is looked up again by the same id in the result of the batch method,
            // so label, category and number follow the same rules as list views. The IdCategorie
            // taken here selects the branch below.
            MatiereListData matiereListData = GetMatiereListData(new[] { idMatiere }, rdc)[idMatiere];
            // The Matiere_Autorite row supplies only the id, the comments and the type/renvoi
            // overrides further down. All other header fields come from matiereListData.
            MatiereData data = new MatiereData(matiere.Id, matiereListData.Libelle);
            data.NoCalipse = matiereListData.NoCalipse;
            data.IdCategorie = matiereListData.IdCategorie;
            data.IdTypeAutorite = matiereListData.IdTypeAutorite;
            data.IdNoticeObvoLioPrevu = matiereListData.IdNoticeObvoLioPrevu;
            data.Commentaire = matiere.Commentaire;
            data.NoteApplication = matiere.NoteApplication;
            // The form lists start empty, so callers get empty lists rather than null when no
            // branch runs or when an entity has no forms.
            data.FormesAutorites = new List<string>();
            data.FormesRejetees = new List<string>();
            data.FormesParalleles = new List<string>();
            data.EnregistrementsLies = new List<string>();
            // A recording row matches when the authority sits in any of its six subject slots. It
            // matches once per row, even when the id fills several slots of that row.
            IQueryable<SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_LiaisonMatiere> enregistrementsLiesMatieres =
                rdc.Enregistrement_LiaisonMatiere.Where(
                    elm =>
                    elm.IdMatiere1 == idMatiere || elm.IdMatiere2 == idMatiere || elm.IdMatiere3 == idMatiere
                    || elm.IdMatiere4 == idMatiere || elm.IdMatiere5 == idMatiere || elm.IdMatiere6 == idMatiere);
            // Only IdEnregistrement and ContenuCoffret feed the result. ToList pulls the rows into
            // memory so that Enregistrement.NoCalipse can run as ordinary C#. Distinct then merges
            // rows that give the same number. For example, two link rows for recording 42 with the
            // same ContenuCoffret yield a single entry.
            var irqs = enregistrementsLiesMatieres.Select(elm => new { elm.IdEnregistrement, elm.Enregistrement_Fiche.ContenuCoffret, elm.Rang, elm.Sujet });
            data.EnregistrementsLies = irqs.ToList().
                Select(x => Refonte.Constants.Enregistrement.Enregistrement.NoCalipse(x.IdEnregistrement, x.ContenuCoffret)).Distinct().ToList();
            
            // The categories are tested in sequence and at most one branch runs. If IdCategorie
            // matches none of them, the category-specific fields keep their defaults and only the
            // common steps after the branches apply.
            if (matiereListData.IdCategorie == Constants.Matiere.Categorie.IdNomPersonne)
            {
                // Single() requires exactly one person row for the authority. Zero or several rows
                // throw, which aborts the whole load.
                Personne_Personne personne = rdc.Personne_Personne.Where(e => e.Matiere_AutoritePersonne.IdAutorite == matiere.Id).Single();

                data.IdPersonne = personne.Id;
                // IdIngres is the string form of Ingres_dm_cnonotice. Each category branch fills
                // it the same way from its own entity.
                data.IdIngres = personne.Ingres_dm_cnonotice.ToString();

                // The ObvoLio link is optional. SingleOrDefault gives null when the person has no
                // notice link, so every ObvoLio-derived field then keeps its default. It throws if
                // two links exist.
                ObvoLio_Personne obvolioPersonne = rdc.ObvoLio_Personne.Where(e =>
                    e.Personne_NoticeObvoLio != null &&
                    e.Personne_NoticeObvoLio.IdPersonne == personne.Id).SingleOrDefault();
                if (obvolioPersonne != null)
                {
                    // The stored IdNotice is converted by ObvoLio_Notice.NoObvoLioComplet before
                    // display. ARK and ISNI are copied unchanged.
                    data.IdNoticeObvoLio = ObvoLio_Notice.NoObvoLioComplet(obvolioPersonne.IdNotice);
                    data.ARK = obvolioPersonne.ARK;
                    data.ISNI = obvolioPersonne.ISNI;
                    // NPU mirrors the Supprime flag of the matching ObvoLio_NoticeAutorite row.
                    // When no row exists, the null-conditional and ?? give false. For example, a
                    // row with Supprime true gives NPU true, and no row gives false.
                    data.NPU = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == obvolioPersonne.IdNotice)?.Supprime ?? false;
                    data.RenvoiOrientation = obvolioPersonne.RenvoiOrientation;
                    data.RenvoiEquivalence = obvolioPersonne.RenvoiEquivalence;
                    // This parsed value is provisional. The authority row's IdTypeEmploi replaces
                    // it when that is not null, and the closing renvoi check can clear it.
                    data.IdTypeEmploi = TypeEmploi.Parse(obvolioPersonne.TypeEmploiRameau);

                    data.IdTypeSubGeo = TypeSubGeo.Parse(obvolioPersonne.SubGeo);
                    data.NoteApplicationObvoLio = obvolioPersonne.NoteApplication;
                    // ObvoLio forms are added in ascending Id order, so the lists are stable
                    // between loads. An authority form sets ExisteSubdivisionSurAutorite each time
                    // it is seen, so the last authority form processed decides the flag.
                    foreach (ObvoLio_PersonneForme pf in obvolioPersonne.ObvoLio_PersonneForme.OrderBy(pf => pf.Id))
                    {
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            data.FormesAutorites.Add(pf.FormeNormee);
                            data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                        }
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                            data.FormesRejetees.Add(pf.FormeNormee);
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                            data.FormesParalleles.Add(pf.FormeNormee);
                    }
                }

                // Local person forms are appended after the ObvoLio ones, in whatever order the
                // navigation collection yields them, with no duplicate removal. The same text in
                // both sources therefore appears twice. A local authority form runs last, so it
                // sets ExisteSubdivisionSurAutorite over any ObvoLio value.
                foreach (Personne_Forme pf in personne.Personne_Forme)
                {
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                    {
                        data.FormesAutorites.Add(pf.FormeNormee);
                        data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                    }
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                        data.FormesRejetees.Add(pf.FormeNormee);
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                        data.FormesParalleles.Add(pf.FormeNormee);
                }

                // IdAuteur is null when the person has no Auteur_AuteurPersonne row. Among the
                // categories, only persons and collectivities fill IdAuteur.
                data.IdAuteur = personne.Auteur_AuteurPersonne == null ? (int?)null : personne.Auteur_AuteurPersonne.IdAuteur;
                // The creation/update stamp and the history come from the person entity and
                // Personne_Historique, filtered to this person's id.
                data.SetCreationMiseAJour(personne);
                data.SetGestionData(personne, rdc.Personne_Historique, ph => ph.IdPersonne == personne.Id);
                // The person branch uses the block list held by m_PersonneDataService, not one of
                // this service's own lists. The gestion rows are filtered by IdPersonne.
                data.SetBlockGestionDataList(m_PersonneDataService.m_BlockGestionList, rdc.Personne_Gestion, pg => pg.IdPersonne == personne.Id);
            }
            else if (matiereListData.IdCategorie == Constants.Matiere.Categorie.IdCollectivite)
            {
                // This branch mirrors the person branch for collectivities. Single() again demands
                // exactly one linked Collectivite_Collectivite row.
                Collectivite_Collectivite collectivite = rdc.Collectivite_Collectivite.Where(e => e.Matiere_AutoriteCollectivite.IdAutorite == matiere.Id).Single();

                data.IdCollectivite = collectivite.Id;
                data.IdIngres = collectivite.Ingres_dm_cnonotice.ToString();

                // The ObvoLio link is found through Collectivite_NoticeObvoLio. A null result
                // skips the whole ObvoLio block.
                ObvoLio_Collectivite obvolioCollectivite = rdc.ObvoLio_Collectivite.Where(e => e.Collectivite_NoticeObvoLio != null && e.Collectivite_NoticeObvoLio.IdCollectivite == collectivite.Id).SingleOrDefault();
                if (obvolioCollectivite != null)
                {
                    data.IdNoticeObvoLio = ObvoLio_Notice.NoObvoLioComplet(obvolioCollectivite.IdNotice);
                    data.ARK = obvolioCollectivite.ARK;
                    data.ISNI = obvolioCollectivite.ISNI;
                    data.NPU = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == obvolioCollectivite.IdNotice)?.Supprime ?? false;
                    data.RenvoiOrientation = obvolioCollectivite.RenvoiOrientation;
                    data.RenvoiEquivalence = obvolioCollectivite.RenvoiEquivalence;
                    data.IdTypeEmploi = TypeEmploi.Parse(obvolioCollectivite.TypeEmploiRameau);

                    data.IdTypeSubGeo = TypeSubGeo.Parse(obvolioCollectivite.SubGeo);
                    data.NoteApplicationObvoLio = obvolioCollectivite.NoteApplication;

                    // The same ObvoLio form rules apply here: ascending Id order, and the last
                    // authority form sets ExisteSubdivisionSurAutorite.
                    foreach (ObvoLio_CollectiviteForme pf in obvolioCollectivite.ObvoLio_CollectiviteForme.OrderBy(pf => pf.Id))
                    {
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            data.FormesAutorites.Add(pf.FormeNormee);
                            data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                        }
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                            data.FormesRejetees.Add(pf.FormeNormee);
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                            data.FormesParalleles.Add(pf.FormeNormee);
                    }
                }

                // Local collectivity forms are appended after the ObvoLio forms and can override
                // the subdivision flag.
                foreach (Collectivite_Forme pf in collectivite.Collectivite_Forme)
                {
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                    {
                        data.FormesAutorites.Add(pf.FormeNormee);
                        data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                    }
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                        data.FormesRejetees.Add(pf.FormeNormee);
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                        data.FormesParalleles.Add(pf.FormeNormee);
                }

                // IdAuteur is null when no Auteur_AuteurCollectivite row is linked.
                data.IdAuteur = collectivite.Auteur_AuteurCollectivite == null
                                    ? (int?)null
                                    : collectivite.Auteur_AuteurCollectivite.IdAuteur;
                data.SetCreationMiseAJour(collectivite);
                data.SetGestionData(collectivite, rdc.Collectivite_Historique, ch => ch.IdCollectivite == collectivite.Id);
                // The collectivity gestion blocks come from m_CollectiviteDataService, filtered by
                // IdCollectivite.
                data.SetBlockGestionDataList(m_CollectiviteDataService.m_BlockGestionList, rdc.Collectivite_Gestion, cg => cg.IdCollectivite == collectivite.Id);
            }
            else if (matiereListData.IdCategorie == Constants.Matiere.Categorie.IdNomGeographique)
            {
                // Places, topics, genres and periods all take their link from ObvoLio_Matiere, each
                // through its own navigation property. No ISNI is set for these categories.
                Matiere_Geographique geographique = rdc.Matiere_Geographique.Where(e => e.Matiere_AutoriteGeographique.IdAutorite == matiere.Id).Single();

                // IdGeographique is set, and IdIngres is taken from the geographic entity's
                // Ingres_dm_cnonotice.
                data.IdGeographique = geographique.Id;
                data.IdIngres = geographique.Ingres_dm_cnonotice.ToString();

                // A null ObvoLio_Matiere leaves ARK, NPU, the renvoi flags, HasGenreForme and the
                // ObvoLio note at their defaults.
                ObvoLio_Matiere obvolioMatiere = rdc.ObvoLio_Matiere.Where(e => e.Matiere_GeographiqueNoticeObvoLio != null && e.Matiere_GeographiqueNoticeObvoLio.IdGeographique == geographique.Id).SingleOrDefault();
                if (obvolioMatiere != null)
                {
                    data.IdNoticeObvoLio = ObvoLio_Notice.NoObvoLioComplet(obvolioMatiere.IdNotice);
                    data.ARK = obvolioMatiere.ARK;
                    // NPU follows the same lookup as in the other branches: the Supprime flag of
                    // the notice row, or false when there is no row.
                    data.NPU = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == obvolioMatiere.IdNotice)?.Supprime ?? false;
                    data.RenvoiOrientation = obvolioMatiere.RenvoiOrientation;
                    data.RenvoiEquivalence = obvolioMatiere.RenvoiEquivalence;
                    data.IdTypeEmploi = TypeEmploi.Parse(obvolioMatiere.TypeEmploiRameau);

                    data.IdTypeSubGeo = TypeSubGeo.Parse(obvolioMatiere.SubGeo);
                    // HasGenreForme is filled only for ObvoLio_Matiere-based categories. It stays at
                    // its default for persons, organisations, works and series.
                    data.HasGenreForme = obvolioMatiere.HasGenreForme;
                    data.NoteApplicationObvoLio = obvolioMatiere.NoteApplication;
                    foreach (ObvoLio_MatiereForme pf in obvolioMatiere.ObvoLio_MatiereForme.OrderBy(pf => pf.Id))
                    {
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            data.FormesAutorites.Add(pf.FormeNormee);
                            data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                        }
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                            data.FormesRejetees.Add(pf.FormeNormee);
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                            data.FormesParalleles.Add(pf.FormeNormee);
                    }
                }

                // Local forms for this category, and for the later Matiere_* categories, are read
                // through GetFormeNormee() rather than a FormeNormee property. They are appended
                // after the ObvoLio forms.
                foreach (Matiere_GeographiqueForme pf in geographique.Matiere_GeographiqueForme)
                {
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                    {
                        data.FormesAutorites.Add(pf.GetFormeNormee());
                        data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                    }
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                        data.FormesRejetees.Add(pf.GetFormeNormee());
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                        data.FormesParalleles.Add(pf.GetFormeNormee());
                }
                // No IdAuteur is set for geographic names, and none is set for the other Matiere_*
                // categories either. Management data uses this service's
                // m_BlockGestionGeographiqueList.
                data.SetCreationMiseAJour(geographique);
                data.SetGestionData(geographique, rdc.Matiere_GeographiqueHistorique, mgh => mgh.IdGeographique == geographique.Id);
                data.SetBlockGestionDataList(m_BlockGestionGeographiqueList, rdc.Matiere_GeographiqueGestion, mgg => mgg.IdGeographique == geographique.Id);
            }
            else if (matiereListData.IdCategorie == Constants.Matiere.Categorie.IdNomCommun)
            {
                // The common-noun branch has the same shape as the geographic one, with its own
                // entity, link navigation and history and gestion tables.
                Matiere_NomCommun nomCommun = rdc.Matiere_NomCommun.Where(e => e.Matiere_AutoriteNomCommun.IdAutorite == matiere.Id).Single();

                data.IdNomCommun = nomCommun.Id;
                data.IdIngres = nomCommun.Ingres_dm_cnonotice.ToString();

                // The link is matched through Matiere_NomCommunNoticeObvoLio.IdNomCommun.
                // SingleOrDefault throws if more than one link row exists.
                ObvoLio_Matiere obvolioMatiere = rdc.ObvoLio_Matiere.Where(e => e.Matiere_NomCommunNoticeObvoLio != null && e.Matiere_NomCommunNoticeObvoLio.IdNomCommun == nomCommun.Id).SingleOrDefault();
                if (obvolioMatiere != null)
                {
                    data.IdNoticeObvoLio = ObvoLio_Notice.NoObvoLioComplet(obvolioMatiere.IdNotice);
                    data.ARK = obvolioMatiere.ARK;
                    data.NPU = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == obvolioMatiere.IdNotice)?.Supprime ?? false;
                    data.RenvoiOrientation = obvolioMatiere.RenvoiOrientation;
                    data.RenvoiEquivalence = obvolioMatiere.RenvoiEquivalence;
                    data.IdTypeEmploi = TypeEmploi.Parse(obvolioMatiere.TypeEmploiRameau);

                    data.IdTypeSubGeo = TypeSubGeo.Parse(obvolioMatiere.SubGeo);
                    data.NoteApplicationObvoLio = obvolioMatiere.NoteApplication;
                    data.HasGenreForme = obvolioMatiere.HasGenreForme;
                    foreach (ObvoLio_MatiereForme pf in obvolioMatiere.ObvoLio_MatiereForme.OrderBy(pf => pf.Id))
                    {
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            data.FormesAutorites.Add(pf.FormeNormee);
                            data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                        }
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                            data.FormesRejetees.Add(pf.FormeNormee);
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                            data.FormesParalleles.Add(pf.FormeNormee);
                    }
                }

                // Local common-noun forms are added after the ObvoLio forms, in collection order,
                // and can overwrite the subdivision flag.
                foreach (Matiere_NomCommunForme pf in nomCommun.Matiere_NomCommunForme)
                {
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                    {
                        data.FormesAutorites.Add(pf.GetFormeNormee());
                        data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                    }
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                        data.FormesRejetees.Add(pf.GetFormeNormee());
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                        data.FormesParalleles.Add(pf.GetFormeNormee());
                }
                data.SetCreationMiseAJour(nomCommun);
                data.SetGestionData(nomCommun, rdc.Matiere_NomCommunHistorique, mnch => mnch.IdNomCommun == nomCommun.Id);
                data.SetBlockGestionDataList(m_BlockGestionNomCommunList, rdc.Matiere_NomCommunGestion, mncg => mncg.IdNomCommun == nomCommun.Id);
            }
            else if (matiereListData.IdCategorie == Constants.Matiere.Categorie.IdGenreForme)
            {
                // For the genre/form category, Single() requires exactly one Matiere_GenreForme
                // row for the authority.
                Matiere_GenreForme genreForme = rdc.Matiere_GenreForme.Where(e => e.Matiere_AutoriteGenreForme.IdAutorite == matiere.Id).Single();

                data.IdGenreForme = genreForme.Id;
                data.IdIngres = genreForme.Ingres_dm_cnonotice.ToString();

                // The ObvoLio_Matiere row here is reached through Matiere_GenreFormeNoticeObvoLio
                // and filtered by IdGenreForme.
                ObvoLio_Matiere obvolioMatiere = rdc.ObvoLio_Matiere.Where(e => e.Matiere_GenreFormeNoticeObvoLio != null && e.Matiere_GenreFormeNoticeObvoLio.IdGenreForme == genreForme.Id).SingleOrDefault();
                if (obvolioMatiere != null)
                {
                    data.IdNoticeObvoLio = ObvoLio_Notice.NoObvoLioComplet(obvolioMatiere.IdNotice);
                    data.ARK = obvolioMatiere.ARK;
                    data.NPU = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == obvolioMatiere.IdNotice)?.Supprime ?? false;
                    data.RenvoiOrientation = obvolioMatiere.RenvoiOrientation;
                    data.RenvoiEquivalence = obvolioMatiere.RenvoiEquivalence;
                    data.IdTypeEmploi = TypeEmploi.Parse(obvolioMatiere.TypeEmploiRameau);

                    data.IdTypeSubGeo = TypeSubGeo.Parse(obvolioMatiere.SubGeo);
                    data.NoteApplicationObvoLio = obvolioMatiere.NoteApplication;
                    data.HasGenreForme = obvolioMatiere.HasGenreForme;
                    foreach (ObvoLio_MatiereForme pf in obvolioMatiere.ObvoLio_MatiereForme.OrderBy(pf => pf.Id))
                    {
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            data.FormesAutorites.Add(pf.FormeNormee);
                            data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                        }
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                            data.FormesRejetees.Add(pf.FormeNormee);
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                            data.FormesParalleles.Add(pf.FormeNormee);
                    }
                }

                // Local genre/form forms are appended after the ObvoLio forms through
                // GetFormeNormee().
                foreach (Matiere_GenreFormeForme pf in genreForme.Matiere_GenreFormeForme)
                {
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                    {
                        data.FormesAutorites.Add(pf.GetFormeNormee());
                        data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                    }
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                        data.FormesRejetees.Add(pf.GetFormeNormee());
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                        data.FormesParalleles.Add(pf.GetFormeNormee());
                }
                data.SetCreationMiseAJour(genreForme);
                data.SetGestionData(genreForme, rdc.Matiere_GenreFormeHistorique, mnch => mnch.IdGenreForme == genreForme.Id);
                // The gestion blocks come from m_BlockGestionGenreFormeList, filtered by
                // IdGenreForme.
                data.SetBlockGestionDataList(m_BlockGestionGenreFormeList, rdc.Matiere_GenreFormeGestion, mncg => mncg.IdGenreForme == genreForme.Id);
            }
            else if (matiereListData.IdCategorie == Constants.Matiere.Categorie.IdChronologique)
            {
                // The chronological branch repeats the Matiere_* pattern with
                // Matiere_Chronologique and its own tables.
                Matiere_Chronologique chronologique = rdc.Matiere_Chronologique.Where(e => e.Matiere_AutoriteChronologique.IdAutorite == matiere.Id).Single();

                data.IdChronologique = chronologique.Id;
                data.IdIngres = chronologique.Ingres_dm_cnonotice.ToString();

                // The link is matched through Matiere_ChronologiqueNoticeObvoLio.IdChronologique.
                ObvoLio_Matiere obvolioMatiere = rdc.ObvoLio_Matiere.Where(e => e.Matiere_ChronologiqueNoticeObvoLio != null && e.Matiere_ChronologiqueNoticeObvoLio.IdChronologique == chronologique.Id).SingleOrDefault();
                if (obvolioMatiere != null)
                {
                    data.IdNoticeObvoLio = ObvoLio_Notice.NoObvoLioComplet(obvolioMatiere.IdNotice);
                    data.ARK = obvolioMatiere.ARK;
                    data.NPU = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == obvolioMatiere.IdNotice)?.Supprime ?? false;
                    data.RenvoiOrientation = obvolioMatiere.RenvoiOrientation;
                    data.RenvoiEquivalence = obvolioMatiere.RenvoiEquivalence;
                    data.IdTypeEmploi = TypeEmploi.Parse(obvolioMatiere.TypeEmploiRameau);

                    data.IdTypeSubGeo = TypeSubGeo.Parse(obvolioMatiere.SubGeo);
                    data.NoteApplicationObvoLio = obvolioMatiere.NoteApplication;
                    data.HasGenreForme = obvolioMatiere.HasGenreForme;
                    foreach (ObvoLio_MatiereForme pf in obvolioMatiere.ObvoLio_MatiereForme.OrderBy(pf => pf.Id))
                    {
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            data.FormesAutorites.Add(pf.FormeNormee);
                            data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                        }
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                            data.FormesRejetees.Add(pf.FormeNormee);
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                            data.FormesParalleles.Add(pf.FormeNormee);
                    }
                }

                // Local chronological forms come after the ObvoLio ones, and a local authority
                // form decides ExisteSubdivisionSurAutorite.
                foreach (Matiere_ChronologiqueForme pf in chronologique.Matiere_ChronologiqueForme)
                {
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                    {
                        data.FormesAutorites.Add(pf.GetFormeNormee());
                        data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                    }
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                        data.FormesRejetees.Add(pf.GetFormeNormee());
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                        data.FormesParalleles.Add(pf.GetFormeNormee());
                }
                data.SetCreationMiseAJour(chronologique);
                data.SetGestionData(chronologique, rdc.Matiere_ChronologiqueHistorique, mch => mch.IdChronologique == chronologique.Id);
                // The gestion blocks come from m_BlockGestionChronologiqueList, filtered by
                // IdChronologique.
                data.SetBlockGestionDataList(m_BlockGestionChronologiqueList, rdc.Matiere_ChronologiqueGestion, mcg => mcg.IdChronologique == chronologique.Id);
            }
            else if (matiereListData.IdCategorie == Constants.Matiere.Categorie.IdOeuvre)
            {
                // The work branch adds the linked-work number and UniformeTextuelle to the common
                // fields.
                Matiere_Oeuvre oeuvre = rdc.Matiere_Oeuvre.Where(e => e.Matiere_AutoriteOeuvre.IdAutorite == matiere.Id).Single();

                data.IdOeuvre = oeuvre.Id;
                data.IdIngres = oeuvre.Ingres_dm_cnonotice.ToString();

                // OeuvreLie is filled only when a linked work id exists, formatted through
                // Oeuvre.NoCalipse. Otherwise it keeps its default.
                if (oeuvre.IdOeuvreLie != null)
                    data.OeuvreLie = Constants.Oeuvre.Oeuvre.NoCalipse((int)oeuvre.IdOeuvreLie);

                // UniformeTextuelle is copied from the work entity whether or not an ObvoLio link
                // exists.
                data.UniformeTextuelle = oeuvre.UniformeTextuelle;

                // The link for works comes from ObvoLio_Oeuvre, even though the variable is named
                // obvolioMatiere.
                ObvoLio_Oeuvre obvolioMatiere = rdc.ObvoLio_Oeuvre.Where(e => e.Matiere_OeuvreNoticeObvoLio != null && e.Matiere_OeuvreNoticeObvoLio.IdOeuvre == oeuvre.Id).SingleOrDefault();
                // ObvoLio_Oeuvre has no HasGenreForme assignment here, so that field keeps its
                // default for works.
                if (obvolioMatiere != null)
                {
                    data.IdNoticeObvoLio = ObvoLio_Notice.NoObvoLioComplet(obvolioMatiere.IdNotice);
                    data.ARK = obvolioMatiere.ARK;
                    data.NPU = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == obvolioMatiere.IdNotice)?.Supprime ?? false;
                    data.RenvoiOrientation = obvolioMatiere.RenvoiOrientation;
                    data.RenvoiEquivalence = obvolioMatiere.RenvoiEquivalence;
                    data.IdTypeEmploi = TypeEmploi.Parse(obvolioMatiere.TypeEmploiRameau);

                    data.IdTypeSubGeo = TypeSubGeo.Parse(obvolioMatiere.SubGeo);
                    data.NoteApplicationObvoLio = obvolioMatiere.NoteApplication;
                    // ObvoLio work forms are taken in ascending Id order before the local
                    // Matiere_OeuvreForme rows.
                    foreach (ObvoLio_OeuvreForme pf in obvolioMatiere.ObvoLio_OeuvreForme.OrderBy(pf => pf.Id))
                    {
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            data.FormesAutorites.Add(pf.FormeNormee);
                            data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                        }
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                            data.FormesRejetees.Add(pf.FormeNormee);
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                            data.FormesParalleles.Add(pf.FormeNormee);
                    }
                }

                // Local work forms are appended after the ObvoLio forms and can overwrite the
                // subdivision flag.
                foreach (Matiere_OeuvreForme pf in oeuvre.Matiere_OeuvreForme)
                {
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                    {
                        data.FormesAutorites.Add(pf.GetFormeNormee());
                        data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                    }
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                        data.FormesRejetees.Add(pf.GetFormeNormee());
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                        data.FormesParalleles.Add(pf.GetFormeNormee());
                }
                // History and gestion come from the Matiere_Oeuvre* tables, filtered by IdOeuvre.
                data.SetCreationMiseAJour(oeuvre);
                data.SetGestionData(oeuvre, rdc.Matiere_OeuvreHistorique, moh => moh.IdOeuvre == oeuvre.Id);
                data.SetBlockGestionDataList(m_BlockGestionOeuvreList, rdc.Matiere_OeuvreGestion, mog => mog.IdOeuvre == oeuvre.Id);
            }
            else if (matiereListData.IdCategorie == Constants.Matiere.Categorie.IdSerie)
            {
                // The series branch follows the work branch, with SerieLie in place of OeuvreLie.
                Matiere_Serie serie = rdc.Matiere_Serie.Where(e => e.Matiere_AutoriteSerie.IdAutorite == matiere.Id).Single();

                data.IdSerie = serie.Id;
                data.IdIngres = serie.Ingres_dm_cnonotice.ToString();

                // SerieLie is set only when IdSerieLie has a value, using Serie.NoCalipse on the
                // cast id.
                if (serie.IdSerieLie != null)
                    data.SerieLie = Constants.Serie.Serie.NoCalipse((int)serie.IdSerieLie);

                // The link for series comes from ObvoLio_Titre.
                ObvoLio_Titre obvolioMatiere = rdc.ObvoLio_Titre.Where(e => e.Matiere_SerieNoticeObvoLio != null && e.Matiere_SerieNoticeObvoLio.IdSerie == serie.Id).SingleOrDefault();
                // A null ObvoLio_Titre skips every ObvoLio-derived field for the series.
                if (obvolioMatiere != null)
                {
                    data.IdNoticeObvoLio = ObvoLio_Notice.NoObvoLioComplet(obvolioMatiere.IdNotice);
                    data.ARK = obvolioMatiere.ARK;
                    data.NPU = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == obvolioMatiere.IdNotice)?.Supprime ?? false;
                    data.RenvoiOrientation = obvolioMatiere.RenvoiOrientation;
                    data.RenvoiEquivalence = obvolioMatiere.RenvoiEquivalence;
                    data.IdTypeEmploi = TypeEmploi.Parse(obvolioMatiere.TypeEmploiRameau);

                    data.IdTypeSubGeo = TypeSubGeo.Parse(obvolioMatiere.SubGeo);
                    data.NoteApplicationObvoLio = obvolioMatiere.NoteApplication;
                    // Title forms are added in ascending Id order before the local series forms.
                    foreach (ObvoLio_TitreForme pf in obvolioMatiere.ObvoLio_TitreForme.OrderBy(pf => pf.Id))
                    {
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        {
                            data.FormesAutorites.Add(pf.FormeNormee);
                            data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                        }
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                            data.FormesRejetees.Add(pf.FormeNormee);
                        if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                            data.FormesParalleles.Add(pf.FormeNormee);
                    }
                }

                // Local series forms are appended last, through GetFormeNormee().
                foreach (Matiere_SerieForme pf in serie.Matiere_SerieForme)
                {
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                    {
                        data.FormesAutorites.Add(pf.GetFormeNormee());
                        data.ExisteSubdivisionSurAutorite = pf.ExisteSubdivision;
                    }
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdRejetee)
                        data.FormesRejetees.Add(pf.GetFormeNormee());
                    if (pf.IdTypeForme == Constants.Global.TypeForme.IdParallele)
                        data.FormesParalleles.Add(pf.GetFormeNormee());
                }
                // The series stamp, history and gestion blocks come from the Matiere_Serie* tables
                // and m_BlockGestionSerieList.
                data.SetCreationMiseAJour(serie);
                data.SetGestionData(serie, rdc.Matiere_SerieHistorique, msh => msh.IdSerie == serie.Id);
                data.SetBlockGestionDataList(m_BlockGestionSerieList, rdc.Matiere_SerieGestion, msg => msg.IdSerie == serie.Id);
            }

            // This call runs for every category, and even when no branch matched. It adds the
            // authority-level management blocks after any category-specific ones, filtered by the
            // authority id.
            data.SetBlockGestionDataList(m_BlockGestionAutoriteList, rdc.Matiere_AutoriteGestion, mag => mag.IdAutorite == idMatiere);

            // A non-null IdTypeEmploi or IdTypeSubGeo on the authority row replaces whatever the
            // ObvoLio notice gave. A null keeps the ObvoLio value.
            if (matiere.IdTypeEmploi != null)
                data.IdTypeEmploi = matiere.IdTypeEmploi;

            if (matiere.IdTypeSubGeo != null)
                data.IdTypeSubGeo = matiere.IdTypeSubGeo;

            // Supérieurs
            if (matiere.RenvoiOrientation.HasValue)
                data.RenvoiOrientation = matiere.RenvoiOrientation;
            if (matiere.RenvoiEquivalence.HasValue)
                data.RenvoiEquivalence = matiere.RenvoiEquivalence;
            // Faible si nécessaire
            if ((data.RenvoiOrientation.HasValue && data.RenvoiOrientation.Value) ||
                (data.RenvoiEquivalence.HasValue && data.RenvoiEquivalence.Value))
                data.IdTypeEmploi = null;

            // When no branch matched, the returned data still carries the summary fields, linked
            // recordings, authority gestion blocks and authority-row overrides.
            return data;
        }
    }
}
