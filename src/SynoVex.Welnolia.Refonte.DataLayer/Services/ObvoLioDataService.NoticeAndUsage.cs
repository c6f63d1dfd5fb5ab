/*
 * Reads the records of one notice through a RefonteDataContext that the caller supplies.
 * GetNoticeData collects the notice's import movements, newest first, and then appends a synthetic
 * initial entry built from the notice's stored Unimarc; ObvoLioUnimarcHelper renders every Unimarc
 * payload as text. GetObvoLioUsage works out which entity table holds the notice and follows that
 * row to the linked Welnolia entity. From that entity's author link and subject-authority link it
 * derives the usage flags and the subject-usage flag. Related rows are reached through the
 * context's navigation properties.
 */
using System;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.ObvoLio.Notice;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ObvoLioDataService : ObvoLioTableData
    {
        /// <summary>
        /// Builds the movement history of a notice: the real movements come first, newest first,
        /// and the synthetic initial entry comes last.
        /// </summary>
        public NoticeData GetNoticeData(string idNotice, RefonteDataContext rdc)
        {
            NoticeData notice = new NoticeData(idNotice);

            // Mouvements
            var mouvements = rdc.ObvoLio_Mouvement.Where(m => m.IdNotice == idNotice).OrderByDescending(m => m.Id).Select(m => new
            {
                Mouvement = m,
                Ficher = m.ObvoLio_Fichier,
                Unimarc = m.ObvoLio_MouvementUnimarc != null ? m.ObvoLio_MouvementUnimarc.Unimarc : null
            });
            // SingleOrDefault leaves IdDernierMouvement null when the notice has no authority row,
            // and it throws if more than one row matches.
            notice.IdDernierMouvement = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == idNotice)?.IdDernierMouvement;

            // Enumeration is what runs the movement query defined above. Because that query orders
            // by descending Id, rows arrive newest first.
            foreach (var entity in mouvements)
            {
                // File id, file name and import time come from the movement's file. Processing
                // time, type, state and deletion flag come from the movement itself. Unimarc is an
                // empty string when no Unimarc row is linked.
                MouvementData mouvement = new MouvementData(entity.Mouvement.Id)
                {
                    IdFichier = entity.Ficher.Id,
                    NomFichier = entity.Ficher.Nom,
                    IdNotice = entity.Mouvement.IdNotice,
                    QuandImport = entity.Ficher.QuandImport,
                    QuandTraitement = entity.Mouvement.QuandTraitement,
                    IdTypeEntite = entity.Mouvement.IdTypeEntite,
                    IdEtat = entity.Mouvement.IdEtat,
                    Suppression = entity.Mouvement.Suppression,
                    Unimarc = entity.Unimarc == null ? string.Empty : new ObvoLioUnimarcHelper(entity.Unimarc).ToText(),
                    N039 = entity.Mouvement.N039
                };
                notice.Mouvements.Add(mouvement);
            }

            // Création
            var initialUnimarc = rdc.ObvoLio_Notice.SingleOrDefault(n => n.Id == idNotice);
            // The initial entry exists only when the notice row itself exists. Without that row,
            // only the real movements are returned.
            if (initialUnimarc != null)
            {
                // The synthetic entry uses movement id 0 and file id 0 with the name "Init". Its
                // state is processed and its type is undetermined. Because it is added after the
                // loop, it ends up last. For example, movements 12 and 7 yield the list 12, 7, 0.
                MouvementData mouvement = new MouvementData(0)
                {
                    IdFichier = 0,
                    NomFichier = "Init",
                    IdNotice = initialUnimarc.Id,
                    QuandImport = new DateTime(2010,06,01),
                    QuandTraitement = new DateTime(2010, 06, 01),
                    IdTypeEntite = Constants.ObvoLio.TypeEntite.Indéterminé,
                    IdEtat = Constants.ObvoLio.EtatMouvement.Traité,
                    Suppression = false,
                    Unimarc = new ObvoLioUnimarcHelper(initialUnimarc.Unimarc).ToText(),
                    N039 = false

                };
                notice.Mouvements.Add(mouvement);
            }

            return notice;
        }

        /// <summary>
        /// Classifies the notice by entity type and reports whether its linked Welnolia author and
        /// subject authority are referenced elsewhere.
        /// </summary>
        public ObvoLioUsageData GetObvoLioUsage(string idNotice, RefonteDataContext rdc)
        {
            ObvoLioUsageData usage = new ObvoLioUsageData();
            usage.IdNotice = idNotice;

            // The three locals below are filled by whichever branch matches, and they are read
            // only after the cascade.
            Auteur_Auteur auteurWelnolia = null;
            Matiere_Autorite autoriteWelnolia = null;
            // Only the person and organisation branches compute formeSousTitre, so for every other
            // type it stays false.
            bool formeSousTitre = false;

            // Tables are probed in this order: person, organisation, congress, subject, work,
            // title. The first table with a row for the notice decides the type, and later tables
            // are not queried. If no table matches, IdTypeEntite and EntiteReference are left
            // unset.
            var personne = rdc.ObvoLio_Personne.SingleOrDefault(b => b.IdNotice == idNotice);
            if (personne != null)
            {
                usage.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Personne; 

                // When the notice row is not linked to a Welnolia person, only the type is
                // recorded. Both links then stay null, so IdEmploiMatiere ends as SansMatière.
                var obvolioPersonne = personne.Personne_NoticeObvoLio?.Personne_Personne;
                if (obvolioPersonne != null)
                {
                    // AutoriteWelnolia is true when the person has at least one form of the
                    // authority type.
                    usage.AutoriteWelnolia = rdc.Personne_Forme.Any(f => f.IdPersonne == obvolioPersonne.Id && f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);

                    auteurWelnolia = obvolioPersonne.Auteur_AuteurPersonne?.Auteur_Auteur;
                    autoriteWelnolia = obvolioPersonne.Matiere_AutoritePersonne?.Matiere_Autorite;
                    // True when any title form of the person is linked to a record, either
                    // directly or through an editorial link. A true value alone makes
                    // UtilisationAuteur true, provided an author link exists.
                    formeSousTitre = obvolioPersonne.TitreForme_TitreForme.Any(tf => tf.Enregistrement_LiaisonTitreForme.Any() || tf.Enregistrement_RedactionLiaisonTitreForme.Any());

                    usage.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdPersonnePhysique, obvolioPersonne.Id);
                }
            }
            else
            {
                var collectivite = rdc.ObvoLio_Collectivite.SingleOrDefault(b => b.IdNotice == idNotice);
                if (collectivite != null)
                {
                    usage.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Collectivité;

                    // The organisation branch mirrors the person branch, using the organisation's
                    // forms, links and title forms.
                    var obvolioCollectivite = collectivite.Collectivite_NoticeObvoLio?.Collectivite_Collectivite;
                    if (obvolioCollectivite != null)
                    {
                        usage.AutoriteWelnolia = rdc.Collectivite_Forme.Any(f => f.IdCollectivite == obvolioCollectivite.Id && f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);

                        auteurWelnolia = obvolioCollectivite.Auteur_AuteurCollectivite?.Auteur_Auteur;
                        autoriteWelnolia = obvolioCollectivite.Matiere_AutoriteCollectivite?.Matiere_Autorite;
                        formeSousTitre = obvolioCollectivite.TitreForme_TitreForme.Any(tf => tf.Enregistrement_LiaisonTitreForme.Any() ||
                                                                                        tf.Enregistrement_RedactionLiaisonTitreForme.Any());

                        usage.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdCollectivite, obvolioCollectivite.Id);
                    }
                }
                else
                {
                    var congres = rdc.ObvoLio_Congres.SingleOrDefault(b => b.IdNotice == idNotice);
                    if (congres != null)
                    {
                        usage.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Congrès;

                        // For a congress, formeSousTitre is never computed. UtilisationAuteur
                        // therefore depends only on the author's own links.
                        var obvolioCongres = congres.Congres_NoticeObvoLio?.Congres_Congres;
                        if (obvolioCongres != null)
                        {
                            usage.AutoriteWelnolia = rdc.Congres_Forme.Any(f => f.IdCongres == obvolioCongres.Id && f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);

                            // Congresses set only the author link. autoriteWelnolia stays null, so
                            // UtilisationAutorite remains false and IdEmploiMatiere becomes 1.
                            auteurWelnolia = obvolioCongres.Auteur_AuteurCongres?.Auteur_Auteur;

                            usage.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdCongres, obvolioCongres.Id);
                        }
                    }
                    else
                    {
                        var matiere = rdc.ObvoLio_Matiere.SingleOrDefault(b => b.IdNotice == idNotice);
                        if (matiere != null)
                        {
                            // The subject sub-kinds are tested in this order: chronological,
                            // geographic, common noun, genre/form. Only the first one present is
                            // used. Subject branches set only the authority link, so an authority
                            // yields SansAuteur.
                            if (matiere.Matiere_ChronologiqueNoticeObvoLio != null)
                            {
                                usage.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.MatièreChronologique;

                                var obvolioChronologique = matiere.Matiere_ChronologiqueNoticeObvoLio.Matiere_Chronologique;
                                // Unlike the other branches, the chronological, geographic,
                                // common-noun and genre/form branches check authority forms
                                // through the entity's own form collection rather than by querying
                                // a form table.
                                autoriteWelnolia = obvolioChronologique.Matiere_AutoriteChronologique.Matiere_Autorite;
                                usage.AutoriteWelnolia = obvolioChronologique.Matiere_ChronologiqueForme.Any(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                                usage.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdMatiereChrono, obvolioChronologique.Id);
                            }
                            else if (matiere.Matiere_GeographiqueNoticeObvoLio != null)
                            {
                                usage.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.MatièreGéographique;

                                var obvolioGeographique = matiere.Matiere_GeographiqueNoticeObvoLio.Matiere_Geographique;
                                autoriteWelnolia = obvolioGeographique.Matiere_AutoriteGeographique.Matiere_Autorite;
                                usage.AutoriteWelnolia = obvolioGeographique.Matiere_GeographiqueForme.Any(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                                usage.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdMatiereGeo, obvolioGeographique.Id);
                            }
                            else if (matiere.Matiere_NomCommunNoticeObvoLio != null)
                            {
                                usage.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.MatièreNomCommun;

                                var obvolioNomCommun = matiere.Matiere_NomCommunNoticeObvoLio.Matiere_NomCommun;
                                autoriteWelnolia = obvolioNomCommun.Matiere_AutoriteNomCommun.Matiere_Autorite;
                                usage.AutoriteWelnolia = obvolioNomCommun.Matiere_NomCommunForme.Any(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                                usage.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdMatiereNomCommun, obvolioNomCommun.Id);
                            }
                            else if (matiere.Matiere_GenreFormeNoticeObvoLio != null)
                            {
                                usage.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.MatiereGenreForme;

                                var obvolioNomCommun = matiere.Matiere_GenreFormeNoticeObvoLio.Matiere_GenreForme;
                                autoriteWelnolia = obvolioNomCommun.Matiere_AutoriteGenreForme.Matiere_Autorite;
                                usage.AutoriteWelnolia = obvolioNomCommun.Matiere_GenreFormeForme.Any(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                                usage.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdMatiereGenreForme, obvolioNomCommun.Id);
                            }
                            else
                            {
                                // When no subject sub-kind is linked, the row's own Type becomes
                                // the entity type, and no reference or link is set.
                                usage.IdTypeEntite = matiere.Type;
                            }
                        }
                        else
                        {
                            var oeuvre = rdc.ObvoLio_Oeuvre.SingleOrDefault(b => b.IdNotice == idNotice);
                            if (oeuvre != null)
                            {
                                usage.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Oeuvre;

                                // A work sets only the authority link and the reference. Its
                                // author link stays null.
                                var obvolioOeuvre = oeuvre.Matiere_OeuvreNoticeObvoLio?.Matiere_Oeuvre;
                                if (obvolioOeuvre != null)
                                {
                                    autoriteWelnolia = obvolioOeuvre?.Matiere_AutoriteOeuvre.Matiere_Autorite;
                                    usage.AutoriteWelnolia =
                                        obvolioOeuvre.Matiere_OeuvreForme.Any(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                                    usage.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdMatiereOeuvre, obvolioOeuvre.Id);
                                }
                            }
                            else
                            {
                                var titre = rdc.ObvoLio_Titre.SingleOrDefault(b => b.IdNotice == idNotice);
                                if (titre != null)
                                {
                                    usage.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Titre;

                                    // A title notice is followed only through its series link.
                                    // Without one, just the type is recorded.
                                    var obvolioSerie = titre.Matiere_SerieNoticeObvoLio?.Matiere_Serie;
                                    if (obvolioSerie != null)
                                    {
                                        autoriteWelnolia = obvolioSerie.Matiere_AutoriteSerie.Matiere_Autorite;
                                        usage.AutoriteWelnolia =
                                            obvolioSerie.Matiere_SerieForme.Any(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                                        usage.EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdMatiereSerie, obvolioSerie.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            // UtilisationAuteur is only ever set to true here. When there is no author link or no
            // usage, it is left untouched.
            if (auteurWelnolia != null)
            {
                // Usage counts if the author is linked to a work, a series, an editorial title or
                // an editorial review root, or if formeSousTitre found a linked title form.
                if (auteurWelnolia.Oeuvre_LiaisonAuteur.Any() || formeSousTitre ||
                    auteurWelnolia.Serie_LiaisonAuteur.Any() ||
                    auteurWelnolia.Enregistrement_RedactionTitreLiaisonAuteur.Any() ||
                    auteurWelnolia.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Any())
                {
                    usage.UtilisationAuteur = true;
                }
            }

            if (autoriteWelnolia != null)
            {
                // The authority counts as used when it is linked to a record or appears in any of
                // the five subject-link collections.
                if (autoriteWelnolia.Enregistrement_LiaisonMatiere.Any() ||
                    autoriteWelnolia.LiaisonMatiere_Matiere2.Any() ||
                    autoriteWelnolia.LiaisonMatiere_Matiere3.Any() ||
                    autoriteWelnolia.LiaisonMatiere_Matiere4.Any() ||
                    autoriteWelnolia.LiaisonMatiere_Matiere5.Any() ||
                    autoriteWelnolia.LiaisonMatiere_Matiere6.Any())
                {
                    usage.UtilisationAutorite = true;
                }
            }

            // The subject-usage flag depends only on which links exist. No authority gives
            // SansMatière, even when an author exists. An authority without an author gives
            // SansAuteur. Both links give OK. For example, a person linked to both gives OK, and a
            // geographic subject gives SansAuteur.
            if (autoriteWelnolia == null)
            {
                usage.IdEmploiMatiere = NoticeObvoLioEntete.EmploiMatiereFlag.SansMatière;
            }
            else
            {
                if (auteurWelnolia == null)
                {
                    usage.IdEmploiMatiere = NoticeObvoLioEntete.EmploiMatiereFlag.SansAuteur;
                }
                else
                {
                    usage.IdEmploiMatiere = NoticeObvoLioEntete.EmploiMatiereFlag.OK;
                }
            }

            // Either id is null when the matching link was not found.
            usage.IdAuteur = auteurWelnolia?.Id;
            usage.IdAutorite = autoriteWelnolia?.Id;

            return usage;
        }
    }
}
