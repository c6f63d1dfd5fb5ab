/*
 * Builds a summary of an authority notice and reads its notes. GetObvoLioSummary probes the notice
 * tables in a fixed order (person, collectivity, congress, subject, work, title) and copies the
 * forms, referrals, usage type and geographic subdivision from the first table that holds the id.
 * It then follows optional links to the matching author and subject authority, counts the records
 * tied to that authority and sets a flag from the two links. GetNotes takes the notice's last
 * movement, loads its UNIMARC text and lets ObvoLioUnimarcHelper pull the notes out. The nested
 * classes at the end are plain holders for list data and counters.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using C = SynoVex.Welnolia.Refonte.Constants;
using d = SynoVex.Welnolia.Refonte.DataContracts.Data;
using ObvoLioDataContracts = SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.Constants.ObvoLio;
using SynoVex.Welnolia.Refonte.Constants.ObvoLio.Notice;
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ObvoLioDataService : ObvoLioTableData
    {
        /// <summary>
        /// The result always carries IdNotice, even when no table matches. In that case the type,
        /// forms and references keep their defaults, and the flag ends up SansMatière because no
        /// authority was found.
        /// </summary>
        public ObvoLioSummaryData GetObvoLioSummary(string idNotice, RefonteDataContext rdc)
        {
            var ret = new ObvoLioSummaryData();
            ret.IdNotice = idNotice;

            // These stay null unless a branch reaches a linked entity. After the branches, they
            // decide IdEmploiMatiere and the returned ids.
            Auteur_Auteur auteur = null;
            Matiere_Autorite autorite = null;

            // SingleOrDefault throws if two rows share the IdNotice. Tables are queried only until
            // one matches, so a notice found here is never looked up in the later tables.
            var n = rdc.ObvoLio_Personne.SingleOrDefault(b => b.IdNotice == idNotice);
            if (n != null)
            {
                ret.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Personne;
                // Forms are sorted by IdTypeForme, so the list order follows the form type id and
                // not the insertion order.
                ret.Formes = n.ObvoLio_PersonneForme.OrderBy(f => f.IdTypeForme).Select(f => f.FormeNormee).ToList();
                ret.RenvoiEquivalence = n.RenvoiEquivalence;
                ret.RenvoiOrientation = n.RenvoiOrientation;
                ret.IdTypeEmploi = TypeEmploi.Parse(n.TypeEmploiRameau);
                ret.IdTypeSubGeo = TypeSubGeo.Parse(n.SubGeo);
                // The notice may have no link to a person entity. In that case EntiteReference,
                // auteur and autorite stay unset and only the notice's own fields are filled.
                var p = n.Personne_NoticeObvoLio?.Personne_Personne;
                if (p != null)
                {
                    auteur = p.Auteur_AuteurPersonne?.Auteur_Auteur;
                    autorite = p.Matiere_AutoritePersonne?.Matiere_Autorite;
                    ret.EntiteReference = new d.EntiteReference(C.Global.TypeEntite.IdPersonnePhysique, p.Id);

                }
            }
            else
            {
                // Reached only when no person notice has this id. It mirrors the person branch,
                // using collectivity tables and the collectivity entity type.
                var collectivite = rdc.ObvoLio_Collectivite.SingleOrDefault(b => b.IdNotice == idNotice);
                if (collectivite != null)
                {
                    ret.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Collectivité;
                    ret.Formes = collectivite.ObvoLio_CollectiviteForme.OrderBy(f => f.IdTypeForme).Select(f => f.FormeNormee).ToList();
                    ret.RenvoiEquivalence = collectivite.RenvoiEquivalence;
                    ret.RenvoiOrientation = collectivite.RenvoiOrientation;
                    ret.IdTypeEmploi = TypeEmploi.Parse(collectivite.TypeEmploiRameau);
                    ret.IdTypeSubGeo = TypeSubGeo.Parse(collectivite.SubGeo);

                    var c = collectivite.Collectivite_NoticeObvoLio?.Collectivite_Collectivite;
                    if (c != null)
                    {
                        auteur = c.Auteur_AuteurCollectivite?.Auteur_Auteur;
                        autorite = c.Matiere_AutoriteCollectivite?.Matiere_Autorite;
                        ret.EntiteReference = new d.EntiteReference(C.Global.TypeEntite.IdCollectivite, c.Id);
                    }
                }
                else
                {
                    // This branch also runs only after the person and collectivity lookups both
                    // return nothing.
                    var congres = rdc.ObvoLio_Congres.SingleOrDefault(b => b.IdNotice == idNotice);
                    if (congres != null)
                    {
                        ret.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Congrès;
                        ret.Formes = congres.ObvoLio_CongresForme.OrderBy(f => f.IdTypeForme).Select(f => f.FormeNormee).ToList();
                        ret.RenvoiEquivalence = congres.RenvoiEquivalence;
                        ret.RenvoiOrientation = congres.RenvoiOrientation;
                        ret.IdTypeEmploi = TypeEmploi.Parse(congres.TypeEmploiRameau);
                        ret.IdTypeSubGeo = TypeSubGeo.Parse(congres.SubGeo);

                        // A congress sets only auteur, never autorite. A congress notice therefore
                        // always ends with NbEnregistrementSurAutorite unset and the flag
                        // SansMatière.
                        var c = congres.Congres_NoticeObvoLio?.Congres_Congres;
                        if (c != null)
                        {
                            auteur = c.Auteur_AuteurCongres?.Auteur_Auteur;
                            ret.EntiteReference = new d.EntiteReference(C.Global.TypeEntite.IdCongres, c.Id);
                        }
                    }
                    else
                    {
                        // Subject notices share one table. The sub-kind is chosen below from
                        // whichever link is present.
                        var matiere = rdc.ObvoLio_Matiere.SingleOrDefault(b => b.IdNotice == idNotice);
                        if (matiere != null)
                        {
                            ret.RenvoiEquivalence = matiere.RenvoiEquivalence;
                            ret.RenvoiOrientation = matiere.RenvoiOrientation;
                            ret.IdTypeEmploi = TypeEmploi.Parse(matiere.TypeEmploiRameau);
                            ret.IdTypeSubGeo = TypeSubGeo.Parse(matiere.SubGeo);
                            ret.Formes = matiere.ObvoLio_MatiereForme.OrderBy(f => f.IdTypeForme).Select(f => f.FormeNormee).ToList();

                            // The links are tested in order: chronological, geographic, common
                            // noun, genre/form. The first non-null one sets the type, the
                            // authority and the entity reference, and the later ones are not
                            // checked.
                            if (matiere.Matiere_ChronologiqueNoticeObvoLio != null)
                            {
                                ret.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.MatièreChronologique;
                                var m = matiere.Matiere_ChronologiqueNoticeObvoLio.Matiere_Chronologique;
                                autorite = m.Matiere_AutoriteChronologique.Matiere_Autorite;
                                ret.EntiteReference = new d.EntiteReference(C.Global.TypeEntite.IdMatiereChrono, m.Id);
                            }
                            else if (matiere.Matiere_GeographiqueNoticeObvoLio != null)
                            {
                                ret.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.MatièreGéographique;
                                var m = matiere.Matiere_GeographiqueNoticeObvoLio.Matiere_Geographique;
                                autorite = m.Matiere_AutoriteGeographique.Matiere_Autorite;
                                ret.EntiteReference = new d.EntiteReference(C.Global.TypeEntite.IdMatiereGeo, m.Id);
                            }
                            else if (matiere.Matiere_NomCommunNoticeObvoLio != null)
                            {
                                ret.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.MatièreNomCommun;
                                var m = matiere.Matiere_NomCommunNoticeObvoLio.Matiere_NomCommun;
                                autorite = m.Matiere_AutoriteNomCommun.Matiere_Autorite;
                                ret.EntiteReference = new d.EntiteReference(C.Global.TypeEntite.IdMatiereNomCommun, m.Id);
                            }
                            else if (matiere.Matiere_GenreFormeNoticeObvoLio != null)
                            {
                                ret.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.MatiereGenreForme;
                                var m = matiere.Matiere_GenreFormeNoticeObvoLio.Matiere_GenreForme;
                                autorite = m.Matiere_AutoriteGenreForme.Matiere_Autorite;
                                ret.EntiteReference = new d.EntiteReference(C.Global.TypeEntite.IdMatiereGenreForme, m.Id);
                            }
                            else ret.IdTypeEntite = matiere.Type;
                        }
                        else
                        {
                            // Work notices link only to a subject authority, not to an author. A
                            // linked work therefore yields the flag SansAuteur.
                            var oeuvre = rdc.ObvoLio_Oeuvre.SingleOrDefault(b => b.IdNotice == idNotice);
                            if (oeuvre != null)
                            {
                                ret.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Oeuvre;
                                ret.Formes = oeuvre.ObvoLio_OeuvreForme.OrderBy(f => f.IdTypeForme).Select(f => f.FormeNormee).ToList();
                                ret.RenvoiEquivalence = oeuvre.RenvoiEquivalence;
                                ret.RenvoiOrientation = oeuvre.RenvoiOrientation;
                                ret.IdTypeEmploi = TypeEmploi.Parse(oeuvre.TypeEmploiRameau);
                                ret.IdTypeSubGeo = TypeSubGeo.Parse(oeuvre.SubGeo);

                                var o = oeuvre.Matiere_OeuvreNoticeObvoLio?.Matiere_Oeuvre;
                                if (o != null)
                                {
                                    autorite = o?.Matiere_AutoriteOeuvre.Matiere_Autorite;
                                    ret.EntiteReference = new d.EntiteReference(C.Global.TypeEntite.IdMatiereOeuvre, o.Id);
                                }
                            }
                            else
                            {
                                // The last table probed. If it has no row either, the summary
                                // keeps only IdNotice and the default flag.
                                var t = rdc.ObvoLio_Titre.SingleOrDefault(b => b.IdNotice == idNotice);
                                if (t != null)
                                {
                                    ret.IdTypeEntite = NoticeObvoLioEntete.TypeNotice.Titre;
                                    ret.Formes = t.ObvoLio_TitreForme.OrderBy(f => f.IdTypeForme).Select(f => f.FormeNormee).ToList();
                                    ret.RenvoiEquivalence = t.RenvoiEquivalence;
                                    ret.RenvoiOrientation = t.RenvoiOrientation;
                                    ret.IdTypeEmploi = TypeEmploi.Parse(t.TypeEmploiRameau);
                                    ret.IdTypeSubGeo = TypeSubGeo.Parse(t.SubGeo);

                                    // A title notice leads to its authority through a series
                                    // entity, and like a work it never sets auteur.
                                    var s = t.Matiere_SerieNoticeObvoLio?.Matiere_Serie;
                                    if (s != null)
                                    {
                                        autorite = s.Matiere_AutoriteSerie.Matiere_Autorite;
                                        ret.EntiteReference = new d.EntiteReference(C.Global.TypeEntite.IdMatiereSerie, s.Id);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (autorite != null)
            {
                // A record row counts when any of its six subject slots holds the authority id.
                // Since the filter is per row, a row with IdMatiere1 = 42 and IdMatiere3 = 42 adds
                // 1 to the count for authority 42, not 2.
                ret.NbEnregistrementSurAutorite = rdc.Enregistrement_LiaisonMatiere
                    .Where(elm => elm.IdMatiere1 == autorite.Id || elm.IdMatiere2 == autorite.Id || elm.IdMatiere3 == autorite.Id || elm.IdMatiere4 == autorite.Id || elm.IdMatiere5 == autorite.Id || elm.IdMatiere6 == autorite.Id)
                    .Count();
            }

            // A missing authority takes precedence over a missing author. A notice with an author
            // but no authority gets SansMatière, and OK needs both links.
            if (autorite == null) ret.IdEmploiMatiere = NoticeObvoLioEntete.EmploiMatiereFlag.SansMatière;
            else if (auteur == null) ret.IdEmploiMatiere = NoticeObvoLioEntete.EmploiMatiereFlag.SansAuteur;
            else ret.IdEmploiMatiere = NoticeObvoLioEntete.EmploiMatiereFlag.OK;

            // Both ids are null when the branch found no linked author or authority.
            ret.IdAuteur = auteur?.Id;
            ret.IdAutorite = autorite?.Id;

            return ret;
        }

        /// <summary>
        /// Returns null, not an empty list, when the notice has no row in ObvoLio_NoticeAutorite,
        /// has no last movement, or that movement has no UNIMARC text. It is static, so it relies
        /// only on the passed context.
        /// </summary>
        public static List<ObvoLioNote> GetNotes(string idNotice, RefonteDataContext rdc)
        {
            var idDernierMouvement = rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == idNotice)?.IdDernierMouvement;
            if (!idDernierMouvement.HasValue) return null;

            // Only the latest movement is read, so the notes reflect the most recent UNIMARC
            // version of the notice.
            var unimarc = rdc.ObvoLio_MouvementUnimarc.SingleOrDefault(m => m.IdMouvement == idDernierMouvement.Value)?.Unimarc;
            if (unimarc == null) return null;

            // Parsing of the notes is left entirely to the helper, built from the raw UNIMARC
            // string.
            var importUnimarc = new ObvoLioUnimarcHelper(unimarc);
            return importUnimarc.GetNotes();
        }

        /// <summary>
        /// Wraps a single ImportListData value in a class.
        /// </summary>
        internal class ImportSearchData
        {
            public ImportListData listData;
        }

        /// <summary>
        /// One integer counter per notice kind (person through serial publication) and per status
        /// (new, existing, pending, deletion). Every field starts at zero.
        /// </summary>
        private class ImportCount
        {
            public int Personne;
            public int Collectivite;
            public int Congres;
            public int Geographique;
            public int Chronologique;
            public int NomCommun;
            public int GenreForme;
            public int Serie;
            public int Oeuvre;
            public int Bibliographique;
            public int PubliEnSerie;
            public int Nouveau;
            public int Existant;
            public int EnAttente;
            public int Suppression;
        }

        /// <summary>
        /// Wraps a single MouvementListData value, just as ImportSearchData does for import lists.
        /// </summary>
        internal class MouvementSearchData
        {
            public MouvementListData listData;
        }
    }
}
