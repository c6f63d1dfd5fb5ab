/*
 * Splits a record that mixes Welnolia data and an ObvoLio notice into two records, inside one Run
 * call. Each public method demands its role, loads the current record and inserts a blank sibling.
 * It then hands either the notice or the Welnolia data to the sibling, and marks sources and
 * ObvoLio levels before SubmitChanges. Authors and subjects share Subdiviser through MatiereFiche
 * wrappers, while series work directly on their tables and copy rows with CopyColumns.
 */
using System;
using System.Data.Linq.Mapping;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using Categorie = SynoVex.Welnolia.Refonte.Constants.Matiere.Categorie;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>
    /// Splits a mixed author, subject or series (Welnolia data and an ObvoLio notice) in two: one keeps the Welnolia data, the
    /// other the notice. The current record keeps its identifier and records; subdiviserVersWelnolia says it is the Welnolia one.
    /// </summary>
    public class ObvoLioDomainService : ServiceBase, IObvoLioDomainService
    {
        public void SubdivisionAuteur(int idAuteur, bool subdiviserVersWelnolia)
        {
            // The role check runs before any data is read or written.
            CustomPrincipal.DemandRole("Auteur");
            Run(rdc =>
            {
                // Single throws unless exactly one author has this id.
                var auteur = rdc.Auteur_Auteur.Single(a => a.Id == idAuteur);
                // The new author copies only the category; its two text columns are set to empty
                // strings.
                var nouvelAuteur = new Auteur_Auteur { IdCategorie = auteur.IdCategorie, NoteBiographique = "", PhotoMimeType = "" };
                rdc.Auteur_Auteur.InsertOnSubmit(nouvelAuteur);
                MatiereFiche fiche, nouvelle;
                // Only the first non-null link among person, collectivity and congress is split;
                // an author with none fails before anything is submitted.
                if (auteur.Auteur_AuteurPersonne != null)
                {
                    fiche = MatiereFiche.Of(Categorie.IdNomPersonne, auteur.Auteur_AuteurPersonne.Personne_Personne);
                    // The new person copies only the supplier and gets IdNePeutPas as its subject
                    // use. It is linked to the new author and inserted, with creation stamps,
                    // through New.
                    var personne = new Personne_Personne { IdEmploiMatiere = EmploiMatiere.IdNePeutPas, IdFournisseur = auteur.Auteur_AuteurPersonne.Personne_Personne.IdFournisseur };
                    rdc.Auteur_AuteurPersonne.InsertOnSubmit(new Auteur_AuteurPersonne { Auteur_Auteur = nouvelAuteur, Personne_Personne = personne });
                    nouvelle = New(Categorie.IdNomPersonne, personne, rdc);
                }
                else if (auteur.Auteur_AuteurCollectivite != null)
                {
                    fiche = MatiereFiche.Of(Categorie.IdCollectivite, auteur.Auteur_AuteurCollectivite.Collectivite_Collectivite);
                    var collectivite = new Collectivite_Collectivite { IdEmploiMatiere = EmploiMatiere.IdNePeutPas, IdFournisseur = auteur.Auteur_AuteurCollectivite.Collectivite_Collectivite.IdFournisseur };
                    rdc.Auteur_AuteurCollectivite.InsertOnSubmit(new Auteur_AuteurCollectivite { Auteur_Auteur = nouvelAuteur, Collectivite_Collectivite = collectivite });
                    nouvelle = New(Categorie.IdCollectivite, collectivite, rdc);
                }
                else if (auteur.Auteur_AuteurCongres != null)
                {
                    fiche = MatiereFiche.Of(MatiereFiche.CongresAuteur, auteur.Auteur_AuteurCongres.Congres_Congres);
                    var congres = new Congres_Congres { IdFournisseur = auteur.Auteur_AuteurCongres.Congres_Congres.IdFournisseur };
                    rdc.Auteur_AuteurCongres.InsertOnSubmit(new Auteur_AuteurCongres { Auteur_Auteur = nouvelAuteur, Congres_Congres = congres });
                    nouvelle = New(MatiereFiche.CongresAuteur, congres, rdc);
                }
                else
                {
                    throw new InvalidOperationException("Auteur sans personne, collectivité ni congrès : rien à subdiviser");
                }
                // Subdiviser gets the same transaction name as the final SubmitChanges.
                Subdiviser(fiche, nouvelle, subdiviserVersWelnolia, rdc, "ObvoLio.SubdivisionAuteur");
                rdc.SubmitChanges("ObvoLio.SubdivisionAuteur");
            });
        }

        public void SubdivisionMatiere(int idMatiere, bool subdiviserVersWelnolia)
        {
            CustomPrincipal.DemandRole(MatiereDomainService.Role);
            Run(rdc =>
            {
                var fiche = MatiereFiche.Load(idMatiere, rdc);
                // The new record has the same category, and the three Autorite columns copied next
                // are the only Autorite data it takes over.
                var nouvelle = MatiereFiche.Create(fiche.IdCategorie, rdc);
                nouvelle.Autorite.IdTypeEmploi = fiche.Autorite.IdTypeEmploi;
                nouvelle.Autorite.IdTypeSubGeo = fiche.Autorite.IdTypeSubGeo;
                nouvelle.Autorite.HasGenreForme = fiche.Autorite.HasGenreForme;
                Subdiviser(fiche, nouvelle, subdiviserVersWelnolia, rdc, "ObvoLio.SubdivisionMatiere");
                rdc.SubmitChanges("ObvoLio.SubdivisionMatiere");
            });
        }

        /// <summary>A series' Welnolia data is its fiche (titles, signalétique); its ObvoLio side is its notice link.</summary>
        public void SubdivisionSerie(int idSerie, bool subdiviserVersWelnolia)
        {
            CustomPrincipal.DemandRole(SerieDomainService.Role);
            Run(rdc =>
            {
                var serie = rdc.Serie_Serie.Single(s => s.Id == idSerie);
                // Both sides must exist: without a notice link or a fiche there is nothing to
                // split off.
                if (serie.Serie_LiaisonObvoLio == null || serie.Serie_Fiche == null)
                    throw new InvalidOperationException("Seule une série liée à ObvoLio et portant des données Welnolia se subdivise");
                // The new series starts with the current state and status and is stamped as
                // created now by the current user.
                var nouvelle = new Serie_Serie
                {
                    QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id, IdEtat = serie.IdEtat, IdStatut = serie.IdStatut
                };
                rdc.Serie_Serie.InsertOnSubmit(nouvelle);
                Serie_Serie welnolia = serie, obvolio = nouvelle;
                if (subdiviserVersWelnolia)
                {
                    // The notice leaves first: one notice stands for one series.
                    string idObvoLio = serie.Serie_LiaisonObvoLio.IdObvoLio;
                    rdc.Serie_LiaisonObvoLio.DeleteOnSubmit(serie.Serie_LiaisonObvoLio);
                    // This intermediate submit writes the deletion before the new link is
                    // inserted, so the notice id is never held by two series at once.
                    rdc.SubmitChanges("ObvoLio.SubdivisionSerie");
                    rdc.Serie_LiaisonObvoLio.InsertOnSubmit(new Serie_LiaisonObvoLio { Serie_Serie = nouvelle, IdObvoLio = idObvoLio });
                }
                else
                {
                    // Here the current series keeps the notice and becomes the ObvoLio side, so
                    // its fiche and titles are copied to the new series and then deleted.
                    welnolia = nouvelle;
                    obvolio = serie;
                    var fiche = new Serie_Fiche();
                    // Properties without ColumnAttribute, such as associations, are not copied, so
                    // the copy is attached to the new series explicitly.
                    CopyColumns(serie.Serie_Fiche, fiche);
                    fiche.Serie_Serie = nouvelle;
                    rdc.Serie_Fiche.InsertOnSubmit(fiche);
                    // ToList snapshots the titles first; each copy is attached to the new fiche,
                    // and the originals are then deleted along with their fiche.
                    foreach (var appellation in serie.Serie_Fiche.Serie_Appellation.ToList())
                    {
                        var copie = new Serie_Appellation();
                        CopyColumns(appellation, copie);
                        copie.Serie_Fiche = fiche;
                        rdc.Serie_Appellation.InsertOnSubmit(copie);
                    }
                    rdc.Serie_Appellation.DeleteAllOnSubmit(serie.Serie_Fiche.Serie_Appellation);
                    rdc.Serie_Fiche.DeleteOnSubmit(serie.Serie_Fiche);
                }
                // Whichever way the split went, the Welnolia series is marked Welnolia-only with
                // its rapprochement cleared. The ObvoLio series is marked pure ObvoLio and stamped
                // as matched now by the current user.
                welnolia.IdSource = Source.Welnolia.GetId();
                welnolia.NiveauLiaisonObvoLio = NiveauLiaisonObvoLio.WelnoliaUniquement.GetId();
                obvolio.IdSource = Source.ObvoLio.GetId();
                obvolio.NiveauLiaisonObvoLio = NiveauLiaisonObvoLio.ObvoLioPur.GetId();
                obvolio.QuandRapprochement = rdc.Now;
                obvolio.IdUtilisateurRapprochement = CustomPrincipal.Current.Id;
                welnolia.QuandRapprochement = null;
                welnolia.IdUtilisateurRapprochement = null;
                // Only the original series gets the update stamp and the history row;
                // Rapprochement there is true when the current series kept the notice.
                serie.QuandMiseAJour = rdc.Now;
                serie.IdUtilisateurMiseAJour = CustomPrincipal.Current.Id;
                rdc.Serie_Historique.InsertOnSubmit(new Serie_Historique { IdSerie = idSerie, Quand = rdc.Now, IdUtilisateur = CustomPrincipal.Current.Id, Rapprochement = !subdiviserVersWelnolia });
                rdc.SubmitChanges("ObvoLio.SubdivisionSerie");
            });
        }

        /// <summary>
        /// Sets the creation stamps by name through MatiereFiche.Set, inserts the entity into the
        /// table of its runtime type, then wraps it with the given category.
        /// </summary>
        private static MatiereFiche New(byte idCategorie, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio entite, RefonteDataContext rdc)
        {
            MatiereFiche.Set(entite, "QuandCreation", rdc.Now);
            MatiereFiche.Set(entite, "IdUtilisateurCreation", CustomPrincipal.Current.Id);
            rdc.GetTable(entite.GetType()).InsertOnSubmit(entite);
            return MatiereFiche.Of(idCategorie, entite);
        }

        /// <summary>Moves the notice or the Welnolia forms to the new record and marks each side's source and ObvoLio level.</summary>
        private static void Subdiviser(MatiereFiche fiche, MatiereFiche nouvelle, bool versWelnolia, RefonteDataContext rdc, string typeTransaction)
        {
            // A record must have both a notice and at least one Welnolia form to be split.
            if (fiche.Notice == null || fiche.Formes.Count == 0)
                throw new InvalidOperationException("Seule une fiche liée à ObvoLio et portant des formes Welnolia se subdivise");
            nouvelle.Entite.IdEtat = fiche.Entite.IdEtat;
            nouvelle.Entite.IdStatut = fiche.Entite.IdStatut;
            MatiereFiche welnolia = fiche, obvolio = nouvelle;
            // When the current record keeps the Welnolia data, its notice moves to the new record,
            // its rapprochement stamp is cleared and a history entry is added.
            if (versWelnolia)
            {
                nouvelle.MoveNoticeFrom(fiche, rdc, typeTransaction);
                MatiereFiche.Set(fiche.Entite, "QuandRapprochement", null);
                MatiereFiche.Set(fiche.Entite, "IdUtilisateurRapprochement", null);
                fiche.AddHistorique(rdc, null, null, false);
            }
            else
            {
                // Otherwise the current record keeps its notice, and each of its forms is passed
                // to the new record's Link.
                welnolia = nouvelle;
                obvolio = fiche;
                foreach (var forme in fiche.Formes)
                    nouvelle.Link(forme);
            }
            // Sources and levels are set after the branch, so they follow which record ended up
            // with which side.
            welnolia.Entite.IdSource = Source.Welnolia.GetId();
            welnolia.Entite.NiveauLiaisonObvoLio = NiveauLiaisonObvoLio.WelnoliaUniquement.GetId();
            obvolio.Entite.IdSource = Source.ObvoLio.GetId();
            obvolio.Entite.NiveauLiaisonObvoLio = NiveauLiaisonObvoLio.ObvoLioPur.GetId();
            // Both records are touched, whichever direction was chosen.
            fiche.Touch(rdc);
            nouvelle.Touch(rdc);
        }

        /// <summary>Copies the data columns of a row (not its key, version or generated columns) to another of its type.</summary>
        internal static void CopyColumns<T>(T source, T copie)
        {
            // Reflection walks every public property of T and copies only those that carry
            // ColumnAttribute, are writable, and are not key, version or database-generated.
            foreach (var property in typeof(T).GetProperties())
            {
                var column = (ColumnAttribute)Attribute.GetCustomAttribute(property, typeof(ColumnAttribute));
                if (column != null && !column.IsPrimaryKey && !column.IsVersion && !column.IsDbGenerated && property.CanWrite)
                    property.SetValue(copie, property.GetValue(source, null), null);
            }
        }
    }
}
