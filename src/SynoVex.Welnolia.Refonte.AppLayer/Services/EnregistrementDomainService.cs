/*
 * Serves the record card of one record (and of the ISU that writes it): each public method opens a
 * data context through Run, reads or changes Enregistrement_* rows and ends with a labelled
 * SubmitChanges. Titles go through a cycle: StartEditTitres or UpdateInitialisation copy titles
 * into Enregistrement_RedactionTitre rows; the title blocks edit only those rows; ValidateTitres
 * writes them back into works, the editorial root and title rows, then deletes them;
 * CancelEditTitres deletes them. The public static helpers take a context and never submit, so
 * their caller's SubmitChanges saves their work. The other regions cover physical description,
 * commercial data, indexation, contents, ISU validation, dialogue sheets, deletion, grouped
 * changes and cover elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Welnolia.Refonte.Shared.Security;
using BlockGestion = SynoVex.Welnolia.Refonte.DataLayer.Linq.Enregistrement_BlockGestion.Const;
using ElementContenu = SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.ElementsContenus.ElementContenu;
using Etat = SynoVex.Welnolia.Refonte.Constants.Global.Etat;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>
    /// The record card's blocks, read through the Enregistrement data service and saved on the LINQ model. Titles are
    /// edited in the redaction titles (Enregistrement_RedactionTitre) between StartEditTitres and Validate/CancelEditTitres.
    /// </summary>
    public class EnregistrementDomainService : ServiceBase, IEnregistrementDomainService
    {
        /// <summary>
        /// An expression-bodied property, so DataServices is read again on every use.
        /// </summary>
        private static EnregistrementDataService Enregistrements => DataServices.EnregistrementDataService;

        /// <summary>
        /// Single throws when the record has no fiche row. An ISU gets its fiche only at its first
        /// ValidateTitres (NouvelleFiche), so every block that calls this fails on an ISU whose
        /// titles were never validated.
        /// </summary>
        private static Enregistrement_Fiche Fiche(int idEnregistrement, RefonteDataContext rdc)
        {
            return rdc.Enregistrement_Fiche.Single(f => f.IdEnregistrement == idEnregistrement);
        }

        /// <summary>
        /// Looks up the ISU row itself by its own id. Single throws when no such row exists, so
        /// callers need not check for null.
        /// </summary>
        private static Enregistrement_Enregistrement Isu(int idIsu, RefonteDataContext rdc)
        {
            return rdc.Enregistrement_Enregistrement.Single(ee => ee.Id == idIsu);
        }

        /// <summary>The record's open dialogue sheets of one card block.</summary>
        private static IList<EnregistrementFD> FichesOuvertes(int idEnregistrement, BlockGestion block, RefonteDataContext rdc)
        {
            // The enum is turned into a plain short before the query, so the comparison with the
            // IdBlockGestion column uses a constant value.
            short idBlock = (short)block;
            // A sheet counts as open while DateResolution is null. FicheDialogueAnswer sets that
            // date, so an answered sheet drops out of every block's list. The rows are sorted by
            // Id in the query, and AsEnumerable moves the mapping through GetEnregistrementFD into
            // memory over the loaded rows.
            return rdc.Enregistrement_FicheDialogue.Where(fd => fd.IdEnregistrement == idEnregistrement && fd.IdBlockGestion == idBlock && fd.DateResolution == null)
                .OrderBy(fd => fd.Id).AsEnumerable().Select(ControleActionDataService.GetEnregistrementFD).ToList();
        }

        #region Fiche, gestion

        public EnregistrementFiche GetEnregistrementFiche(int idEnregistrement)
        {
            // The card header needs only the record's id and its category. The category is read
            // from the fiche, so this call also fails for an ISU that has no fiche yet.
            return Run(rdc => new EnregistrementFiche(idEnregistrement, Fiche(idEnregistrement, rdc).IdCategorie));
        }

        public EnregistrementGestion GetEnregistrementGestion(int idEnregistrement)
        {
            return Run(rdc =>
            {
                // ServerCreate gives the server-built contract, and only its state is filled here.
                // The stored IdEtat byte is cast to the Etat enum without any range check.
                var gestion = EnregistrementGestion.ServerCreate(idEnregistrement);
                gestion.Etat = (Etat)Fiche(idEnregistrement, rdc).IdEtat;
                return gestion;
            });
        }

        public void UpdateEnregistrementGestion(EnregistrementGestion enregistrementGestion)
        {
            // The write right is demanded before Run opens a context, so a user without it changes
            // nothing and queries nothing.
            CustomPrincipal.DemandRole(Habilitation.Enregistrement.Gestion.Ecriture);
            Run(rdc =>
            {
                var fiche = Fiche(enregistrementGestion.IdEnregistrement, rdc);
                // The state is written back as its byte value. The stored accessibility is then
                // computed again from the updated fiche, so the step before submitting must stay
                // after the state change.
                fiche.IdEtat = (byte)enregistrementGestion.Etat;
                fiche.SetCalculatedAccessibilite();
                // The label passed to SubmitChanges names the operation the write belongs to. The
                // helpers that ValidateTitres runs on their own pass ValidateTitres' label too.
                rdc.SubmitChanges("Enregistrement.UpdateEnregistrementGestion");
            });
        }

        #endregion

        #region Titles

        private static Enregistrement_RedactionTitre RedactionTitre(int idEnregistrement, long idBlocTitre, RefonteDataContext rdc)
        {
            // A title block id is a long that packs a kind together with a row id
            // (EncodeIdBlocTitre). Only the Redaction kind points at an editable row; the work and
            // series kinds describe validated data, so asking to edit one is treated as "not being
            // edited".
            int id;
            if (EnregistrementUtils.DecodeIdBlocTitre(idBlocTitre, out id) != TypeBlocTitre.Redaction)
                throw new InvalidStateException("Les titres de l'enregistrement ne sont pas en cours de modification.");
            // Matching the record as well as the id keeps a client from reaching another record's
            // redaction title. Single throws when the pair is not found.
            return rdc.Enregistrement_RedactionTitre.Single(t => t.Id == id && t.IdEnregistrement == idEnregistrement);
        }

        public BlocTitre GetBlocTitre(int idEnregistrement, long idBlocTitre)
        {
            return Run(rdc =>
            {
                var bloc = BlocTitre.ServerCreate(idEnregistrement, idBlocTitre);
                // The client reads both lists on every title; a main title being edited fills them (FillTitresProperties).
                bloc.TitreEnsemblePropertyList = new List<BlocTitre.TitreEnsembleProperties>();
                bloc.TitreContenuPropertyList = new List<BlocTitre.TitreContenuProperties>();
                // DecodeIdBlocTitre fills id with a meaning that depends on the kind: a redaction
                // title's row id, a work id, or a series id in the default branch.
                int id;
                switch (EnregistrementUtils.DecodeIdBlocTitre(idBlocTitre, out id))
                {
                    case TypeBlocTitre.Redaction:
                        // RedactionTitre decodes the id again and checks that the title belongs to
                        // this record before any field is copied into the block.
                        var t = RedactionTitre(idEnregistrement, idBlocTitre, rdc);
                        bloc.Rang = (byte)t.Rang;
                        bloc.IdTypeTitre = t.IdTypeTitre;
                        bloc.IdNiveauCompletudeTitre = t.IdNiveauCompletudeTitre;
                        bloc.IsTitreEnsemble = t.IsOpp;
                        bloc.IsTitreContenu = t.IsContenu;
                        bloc.IsMentionGlobaleOPP = t.MentionGlobaleOPP;
                        bloc.IdOeuvre = t.IdOeuvre;
                        bloc.IdSerieRevue = t.IdSerieRevue;
                        // Empty, not null, for a work with no title of its own (StartEditTitres): the client reads it.
                        bloc.TitreDetails = t.Titre.TitreDetailsFromXml();
                        bloc.Mentions = EnregistrementUtils.MentionsFromXml(t.Mentions);
                        // ContributionsAuteurs holds only this title's own author links.
                        // Contributions resolves their normed forms in one batch per kind of
                        // author.
                        foreach (var contribution in Contributions(t.Enregistrement_RedactionTitreLiaisonAuteur.ToList(), rdc))
                            bloc.ContributionsAuteurs.Add(contribution);
                        // _AllContributionsAuteurs gathers the author links of every redaction
                        // title of the record, so the client sees the authors already used on the
                        // other titles. The filter goes through the link's title navigation to
                        // reach the record id.
                        foreach (var contribution in Contributions(rdc.Enregistrement_RedactionTitreLiaisonAuteur.Where(l => l.Enregistrement_RedactionTitre.IdEnregistrement == idEnregistrement).ToList(), rdc))
                            bloc._AllContributionsAuteurs.Add(contribution);
                        // Every redaction title of the record is passed in. FillTitresProperties
                        // keeps only set and content titles, and fills lists only when t is the
                        // main title.
                        FillTitresProperties(bloc, t, rdc.Enregistrement_RedactionTitre.Where(o => o.IdEnregistrement == idEnregistrement).ToList());
                        // Set titles and the main title share one ranking (IsContenu false), and
                        // content titles have their own. Example: main title rank 1, set titles
                        // ranks 1 and 2: for the main title a title of rank 2 exists in its group,
                        // so _IsLast is false; for the set title of rank 2 it is true.
                        bloc._IsLast = !rdc.Enregistrement_RedactionTitre.Any(o => o.IdEnregistrement == idEnregistrement && o.IsContenu == t.IsContenu && o.Rang > t.Rang);
                        break;
                    case TypeBlocTitre.Oeuvre:
                        // A validated work title as StartEditTitres copies it: a set, main or content title, the work's own title when the record has none.
                        var to = TitresOeuvres(Fiche(idEnregistrement, rdc)).First(o => o.IdOeuvre == id);
                        // The record's own title row for this work, if there is one. It is used
                        // here only for the significance flag.
                        var tmn = rdc.Enregistrement_TitreMentionNumerotation.FirstOrDefault(o => o.IdEnregistrement == idEnregistrement && o.IdOeuvre == id);
                        bloc.IdOeuvre = id;
                        bloc.Rang = (byte)to.Rang;
                        bloc.IdTypeTitre = to.IdTypeTitre;
                        bloc.IsTitreEnsemble = to.IsOpp;
                        bloc.IsTitreContenu = to.IsContenu;
                        // A work title with no title row of the record counts as significant;
                        // otherwise the row's Significatif flag decides.
                        bloc.IsSignificatif = tmn == null || tmn.Significatif;
                        bloc.TitreDetails = to.Titre.TitreDetailsFromXml();
                        bloc.Mentions = EnregistrementUtils.MentionsFromXml(to.Mentions);
                        break;
                    default:
                        // The series kind carries only the series id. Its author and property
                        // lists stay as the empty ones set above.
                        bloc.IdSerieRevue = id;
                        break;
                }
                // Both the redaction and the work cases can set IdOeuvre, and either one gets the
                // tree of the work's parents from the data service.
                if (bloc.IdOeuvre.HasValue)
                    bloc._OeuvreTreeInfo = Enregistrements.GetOeuvreMaitreTree(bloc.IdOeuvre.Value, rdc);
                // Sheets are attached by title rank. A sheet with no RangTitre is compared as 0,
                // so it shows only on a block whose rank for sheets is 0.
                short rangTitre = bloc.GetRangTitreForFicheDialogue();
                bloc._FichesDialogueList = FichesOuvertes(idEnregistrement, BlockGestion.IdTitre, rdc).Where(fd => (fd.RangTitre ?? 0) == rangTitre).ToList();
                return bloc;
            });
        }

        public void UpdateBlocTitre(BlocTitre blocTitre)
        {
            Run(rdc =>
            {
                // The title is fetched through RedactionTitre, so updating a block that is not a
                // redaction title, or that belongs to another record, throws before anything
                // changes.
                var t = RedactionTitre(blocTitre.IdEnregistrement, blocTitre.IdBlocTitre, rdc);
                // A converted title (set, main or content) sends the lists of its former kind: only one that was the main title saves them.
                bool principal = !t.IsOpp && !t.IsContenu;
                t.IsOpp = blocTitre.IsTitreEnsemble;
                t.IsContenu = blocTitre.IsTitreContenu;
                t.Rang = blocTitre.Rang;
                t.IdTypeTitre = blocTitre.IdTypeTitre;
                t.IdNiveauCompletudeTitre = blocTitre.IdNiveauCompletudeTitre;
                t.MentionGlobaleOPP = blocTitre.IsMentionGlobaleOPP;
                t.IdOeuvre = blocTitre.IdOeuvre;
                t.IdSerieRevue = blocTitre.IdSerieRevue;
                // The title and mentions are stored as XML, serialized from the contracts the
                // client sent.
                t.Titre = TitreCalipseUtils.TitreDetailsToXml(blocTitre.TitreDetails);
                t.Mentions = EnregistrementUtils.MentionsToXml(blocTitre.Mentions);
                // The title's contributions are saved before the properties of the other titles,
                // both into the same context and submitted together at the end.
                SaveContributions(t, blocTitre.ContributionsAuteurs, rdc);
                // The lists are applied to the record's set and content titles as stored in the
                // database. SaveTitresProperties deletes any of those rows missing from both
                // lists, which is why only a former main title's lists are trusted here.
                if (principal)
                    SaveTitresProperties(blocTitre, rdc.Enregistrement_RedactionTitre.Where(o => o.IdEnregistrement == t.IdEnregistrement && (o.IsOpp || o.IsContenu)).ToList(), rdc);
                rdc.SubmitChanges("Enregistrement.UpdateBlocTitre");
            });
        }

        /// <summary>
        /// A main title (neither a set nor a content title) lists the record's set titles, with their numbering and dependence,
        /// and its content titles, with their type and priority, each in rank order; other titles list none.
        /// </summary>
        public static void FillTitresProperties(BlocTitre bloc, Enregistrement_RedactionTitre titre, IList<Enregistrement_RedactionTitre> titres)
        {
            // Both lists are replaced by new empty ones first, so a title that is not the main
            // title returns empty lists rather than null.
            bloc.TitreEnsemblePropertyList = new List<BlocTitre.TitreEnsembleProperties>();
            bloc.TitreContenuPropertyList = new List<BlocTitre.TitreContenuProperties>();
            if (titre.IsOpp || titre.IsContenu)
                return;
            // Set titles come in their stored rank order. Each property's id is encoded back as a
            // Redaction block id, the same key SaveTitresProperties uses to find the row again.
            foreach (var t in titres.Where(o => o.IsOpp).OrderBy(o => o.Rang))
            {
                var p = BlocTitre.TitreEnsembleProperties.ServerCreate(EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Redaction, t.Id));
                // TitreText gives the display text, and "" when the XML gives no title.
                p._Titre = TitreText(t);
                p.Numerotation = t.Numerotation;
                p.IsTitreDependant = t.TitreDependant;
                bloc.TitreEnsemblePropertyList.Add(p);
            }
            // Content titles follow the same pattern as the set titles, in their own rank order.
            // They carry their type and priority flag instead of numbering and dependence.
            foreach (var t in titres.Where(o => o.IsContenu).OrderBy(o => o.Rang))
            {
                var p = BlocTitre.TitreContenuProperties.ServerCreate(EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Redaction, t.Id));
                p._Titre = TitreText(t);
                p.IdTypeTitre = t.IdTypeTitre;
                p.Prioritaire = t.TitreContenuPrioritaire;
                bloc.TitreContenuPropertyList.Add(p);
            }
        }

        private static string TitreText(Enregistrement_RedactionTitre t)
        {
            // The null check below covers the case where the XML yields no title details.
            var titre = t.Titre.TitreDetailsFromXml(true);
            return titre == null ? "" : titre.ToString();
        }

        /// <summary>
        /// The main title's lists into the record's set and content titles (given): each ranked from 1 in its list's order, with
        /// its numbering and dependence, or type and priority; a title the user took out of its list goes, with its authors.
        /// </summary>
        public static void SaveTitresProperties(BlocTitre bloc, IList<Enregistrement_RedactionTitre> titres, RefonteDataContext rdc)
        {
            // Both lists must be present. If either one is null, nothing is ranked and nothing is
            // deleted, so a block sent without its lists cannot drop titles.
            if (bloc.TitreEnsemblePropertyList == null || bloc.TitreContenuPropertyList == null)
                return;
            // The dictionary is keyed by the encoded block id that FillTitresProperties put on
            // each property. Row ids are unique, so no key repeats.
            var byId = titres.ToDictionary(t => EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Redaction, t.Id));
            short rang = 0;
            foreach (var p in bloc.TitreEnsemblePropertyList)
            {
                // The indexer throws KeyNotFoundException when the client sends an id that is not
                // one of this record's set or content titles, for example the main title's own id.
                var t = byId[p.IdBlocTitre];
                // The ranks are rewritten from the list order. Example: set list [A, C] gives A
                // rank 1 and C rank 2, whatever their ranks were before.
                t.Rang = ++rang;
                // A null numbering is stored as "" because the column holds text, never null,
                // here.
                t.Numerotation = p.Numerotation ?? "";
                t.TitreDependant = p.IsTitreDependant;
            }
            // The counter restarts, so content titles are ranked from 1 in their own list,
            // separately from the set titles.
            rang = 0;
            foreach (var p in bloc.TitreContenuPropertyList)
            {
                var t = byId[p.IdBlocTitre];
                t.Rang = ++rang;
                t.IdTypeTitre = p.IdTypeTitre;
                t.TitreContenuPrioritaire = p.Prioritaire;
            }
            // gardes holds every id still present in either list. Example: the record has set
            // titles 5 and 7 and the list sends only 5, so title 7 is deleted along with its
            // author links.
            var gardes = new HashSet<long>(bloc.TitreEnsemblePropertyList.Select(p => p.IdBlocTitre).Concat(bloc.TitreContenuPropertyList.Select(p => p.IdBlocTitre)));
            DeleteRedactionTitres(byId.Where(kv => !gardes.Contains(kv.Key)).Select(kv => kv.Value).ToList(), rdc);
        }

        public void AddBlocTitre(int idEnregistrement, bool titreEnsemble, bool titreContenu)
        {
            Run(rdc =>
            {
                // Having no redaction title means the titles are not being edited. The first row
                // is also needed, since its nature is copied onto the new title.
                var titres = rdc.Enregistrement_RedactionTitre.Where(t => t.IdEnregistrement == idEnregistrement).ToList();
                if (titres.Count == 0)
                    throw new InvalidStateException("Les titres de l'enregistrement ne sont pas en cours de modification.");
                // The new title's rank follows the highest rank in its group (content or not), and
                // DefaultIfEmpty makes an empty group start at 1. Example: main title 1 and set
                // titles 1 and 2, then a new set title gets 3. A new content title starts its own
                // group (NouveauGroupe), and its title is an empty TitreDetails serialized to XML.
                rdc.Enregistrement_RedactionTitre.InsertOnSubmit(new Enregistrement_RedactionTitre
                {
                    IdEnregistrement = idEnregistrement,
                    IdRedactionTitreNature = titres[0].IdRedactionTitreNature,
                    Rang = (short)(titres.Where(t => t.IsContenu == titreContenu).Select(t => (int)t.Rang).DefaultIfEmpty(0).Max() + 1),
                    IsOpp = titreEnsemble,
                    IsContenu = titreContenu,
                    NouveauGroupe = titreContenu,
                    Numerotation = "",
                    Titre = TitreCalipseUtils.TitreDetailsToXml(new DataContracts.Domain.TitreDetails()),
                });
                // The new row gets its id on this submit, and a following GetBlocTitre reads it
                // through its encoded block id.
                rdc.SubmitChanges("Enregistrement.AddBlocTitre");
            });
        }

        public void DeleteBlocTitre(BlocTitre blocTitre)
        {
            Run(rdc =>
            {
                // RedactionTitre checks the kind and the record before the delete.
                var t = RedactionTitre(blocTitre.IdEnregistrement, blocTitre.IdBlocTitre, rdc);
                // The title's author links are queued for deletion in the same submit as the
                // title, so no link is left pointing at a deleted title.
                rdc.Enregistrement_RedactionTitreLiaisonAuteur.DeleteAllOnSubmit(t.Enregistrement_RedactionTitreLiaisonAuteur);
                rdc.Enregistrement_RedactionTitre.DeleteOnSubmit(t);
                rdc.SubmitChanges("Enregistrement.DeleteBlocTitre");
            });
        }

        public BlocTitreProduit GetBlocTitreProduit(int idEnregistrement, long idBlocTitre)
        {
            return Run(rdc =>
            {
                var t = RedactionTitre(idEnregistrement, idBlocTitre, rdc);
                // The product block reads the title XML as plain TitreDetails, the same form a
                // work's title uses.
                var bloc = BlocTitreProduit.ServerCreate(idEnregistrement, idBlocTitre, t.Titre.TitreDetailsFromXml());
                // A product's title depends on no set title: its row keeps the product's significance in TitreDependant until validation.
                bloc.Significatif = t.TitreDependant;
                return bloc;
            });
        }

        public void UpdateBlocTitreProduit(BlocTitreProduit blocTitreProduit)
        {
            Run(rdc =>
            {
                // Saving a product block always marks the title IsProduit, whatever the flag was
                // before.
                var t = RedactionTitre(blocTitreProduit.IdEnregistrement, blocTitreProduit.IdBlocTitre, rdc);
                t.Titre = TitreCalipseUtils.TitreDetailsToXml(blocTitreProduit.TitreDetails);
                t.IsProduit = true;
                // The significance goes back into TitreDependant, the column GetBlocTitreProduit
                // and SaveRacine read it from.
                t.TitreDependant = blocTitreProduit.Significatif;
                rdc.SubmitChanges("Enregistrement.UpdateBlocTitreProduit");
            });
        }

        public BlocTitreRevue GetBlocTitreRevue(int idEnregistrement, long idBlocTitre)
        {
            return Run(rdc =>
            {
                // A periodical's title XML holds groups of titles (TitreRevueDetails), not the
                // single title a work or product stores.
                var t = RedactionTitre(idEnregistrement, idBlocTitre, rdc);
                var bloc = BlocTitreRevue.ServerCreate(idEnregistrement, idBlocTitre, TitreCalipseUtils.TitreRevueDetailsFromXml(t.Titre));
                // The periodical's contributions are read the same way as a work title's, through
                // Contributions.
                foreach (var contribution in Contributions(t.Enregistrement_RedactionTitreLiaisonAuteur.ToList(), rdc))
                    bloc.ContributionsAuteurs.Add(contribution);
                // The periodical's series are its set titles, read fresh from the database.
                var series = SeriesRevue(idEnregistrement, rdc);
                // Only links that name a series are looked up, all in one call. A proposed series
                // has no id yet.
                var titresSeries = SerieDataService.GetIssnTitresAutorites(series.Where(o => o.IdSerieRevue.HasValue).Select(o => o.IdSerieRevue.Value).ToList(), rdc);
                // A linked series takes its title from the lookup. A proposal passes null, and
                // LiaisonSerieRevue then falls back on the proposal's normed title.
                foreach (var serie in series.OrderBy(o => o.Rang))
                    bloc.LiaisonSerieRevueList.Add(LiaisonSerieRevue(serie, serie.IdSerieRevue.HasValue ? titresSeries[serie.IdSerieRevue.Value][1] : null));
                // Unlike GetBlocTitre, every open sheet of the title block is listed here, with no
                // filter on the title rank.
                bloc._FichesDialogueList = FichesOuvertes(idEnregistrement, BlockGestion.IdTitre, rdc);
                return bloc;
            });
        }

        public void UpdateBlocTitreRevue(BlocTitreRevue blocTitreRevue)
        {
            Run(rdc =>
            {
                var t = RedactionTitre(blocTitreRevue.IdEnregistrement, blocTitreRevue.IdBlocTitre, rdc);
                // The periodical title is stored back in its grouped XML form.
                t.Titre = TitreCalipseUtils.TitreRevueDetailsToXml(blocTitreRevue.TitreRevueDetails);
                // The main title's series is the first link that names one. Example: links
                // [proposal, series 12, series 30] give 12; with no linked series it becomes null.
                t.IdSerieRevue = blocTitreRevue.LiaisonSerieRevueList.Select(l => l.IdSerieRevue).FirstOrDefault(id => id.HasValue);
                // The contributions and then the series links are saved into the context, and the
                // single submit after them writes everything together.
                SaveContributions(t, blocTitreRevue.ContributionsAuteurs, rdc);
                SaveLiaisonsSerieRevue(t, blocTitreRevue.LiaisonSerieRevueList, SeriesRevue(t.IdEnregistrement, rdc), rdc);
                rdc.SubmitChanges("Enregistrement.UpdateBlocTitreRevue");
            });
        }

        /// <summary>A periodical's series links: its set titles, which the data layer shows as its series (IsSerieRevue).</summary>
        private static List<Enregistrement_RedactionTitre> SeriesRevue(int idEnregistrement, RefonteDataContext rdc)
        {
            // Materialized so it can be handed to the matching in SaveLiaisonsSerieRevue as a
            // plain list.
            return rdc.Enregistrement_RedactionTitre.Where(o => o.IdEnregistrement == idEnregistrement && o.IsOpp).ToList();
        }

        /// <summary>A series link from its set title: the series linked (its title given) or the series proposed, with its numbering.</summary>
        public static BlocTitreRevue.LiaisonSerieRevue LiaisonSerieRevue(Enregistrement_RedactionTitre serie, string titreSerie)
        {
            // A link's id is its set title's encoded Redaction block id, which is the key
            // SaveLiaisonsSerieRevue matches on when saving.
            var liaison = BlocTitreRevue.LiaisonSerieRevue.ServerCreate(EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Redaction, serie.Id));
            liaison.IdSerieRevue = serie.IdSerieRevue;
            // The proposal is parsed only when the set title names no series. For a linked series
            // it stays null.
            liaison.PropositionSerieRevue = serie.IdSerieRevue.HasValue ? null : serie.Titre.TitreDetailsFromXml();
            // The given series title wins. Otherwise the displayed title is the proposal's normed
            // form.
            liaison._Titre = titreSerie ?? liaison.PropositionSerieRevue.TitreNorme();
            // A null numbering is shown as "".
            liaison.Numerotation = serie.Numerotation ?? "";
            return liaison;
        }

        /// <summary>
        /// The series links into the periodical's set titles (given), as LiaisonSerieRevue reads them: a link keeps its title, a new one gets
        /// a complete one, a link taken out of the list goes; each ranked from 1.
        /// </summary>
        public static void SaveLiaisonsSerieRevue(Enregistrement_RedactionTitre titre, IList<BlocTitreRevue.LiaisonSerieRevue> liaisons, IList<Enregistrement_RedactionTitre> series, RefonteDataContext rdc)
        {
            // The rank counter is captured by the setter callback and raised once per call, so the
            // first link handled gets rank 1.
            short rang = 0;
            // Links are matched to set titles by encoded block id. A new set title is made
            // complete, of nature 1 and flagged IsOpp.
            rdc.UpdateDbRecords(series, liaisons, o => EnregistrementUtils.EncodeIdBlocTitre(TypeBlocTitre.Redaction, o.Id), l => l.IdBlocTitre,
                () => new Enregistrement_RedactionTitre { IdEnregistrement = titre.IdEnregistrement, IdRedactionTitreNature = 1, IsOpp = true, IdNiveauCompletudeTitre = NiveauCompletudeTitre.IdComplet },
                (o, l) =>
                {
                    o.Rang = ++rang;
                    o.IdSerieRevue = l.IdSerieRevue;
                    // A linked series keeps no title of its own. A proposal keeps its title XML
                    // with IdSerieRevue null, which is exactly what SaveSeriesProposees later
                    // looks for to create the series.
                    o.Titre = l.IdSerieRevue.HasValue ? null : TitreCalipseUtils.TitreDetailsToXml(l.PropositionSerieRevue);
                    o.Numerotation = l.Numerotation ?? "";
                    return true;
                });
        }

        /// <summary>A title's author contributions in rank order, each with the normed form of the author, person, body or congress linked, or of the form proposed.</summary>
        private static List<ContributionAuteur> Contributions(IList<Enregistrement_RedactionTitreLiaisonAuteur> liens, RefonteDataContext rdc)
        {
            // One lookup per kind of author, each over distinct ids only, so a title with many
            // contributions makes at most four calls.
            var auteurs = AuteurDataService.GetFormesAutoritesForLocalAuteurData(liens.Where(l => l.IdAuteur.HasValue).Select(l => l.IdAuteur.Value).Distinct().ToList(), rdc, false);
            var personnes = PersonneDataService.GetFormesXml(liens.Where(l => l.IdPersonne.HasValue).Select(l => l.IdPersonne.Value).Distinct().ToList(), rdc, false);
            var collectivites = CollectiviteDataService.GetFormesXml(liens.Where(l => l.IdCollectivite.HasValue).Select(l => l.IdCollectivite.Value).Distinct().ToList(), rdc);
            var congres = CongresDataService.GetFormesXml(liens.Where(l => l.IdCongres.HasValue).Select(l => l.IdCongres.Value).Distinct().ToList(), rdc);
            // Links are listed by rank. Each one's normed form comes from the first id it holds,
            // in the order author, person, body, congress; with none it is null and ToContribution
            // falls back on the proposal.
            return liens.OrderBy(l => l.Rang).Select(l => ToContribution(l,
                l.IdAuteur.HasValue ? auteurs[l.IdAuteur.Value].Libelle
                : l.IdPersonne.HasValue ? personnes[l.IdPersonne.Value].GetFormeNormee()
                : l.IdCollectivite.HasValue ? collectivites[l.IdCollectivite.Value].GetFormeNormee()
                : l.IdCongres.HasValue ? congres[l.IdCongres.Value].GetFormeNormee() : null,
                l.IdAuteur.HasValue && auteurs[l.IdAuteur.Value].IdCategorie == Constants.Auteur.Categorie.IdInconnu)).ToList();
        }

        /// <summary>One contribution of a title; a proposed author (no id) is the form in PropositionAuteur (pp, cl or cg around it), and its normed form when none is given.</summary>
        public static ContributionAuteur ToContribution(Enregistrement_RedactionTitreLiaisonAuteur lien, string formeNormee, bool auteurInconnu)
        {
            // The contribution keeps the link row's id, so SaveContributions can match it back to
            // the same row.
            var contribution = ContributionAuteur.ServerCreate(lien.Id);
            contribution.IdCodeContribution = lien.IdCodeContribution;
            contribution.IdLanguesTraduction = lien.IdLanguesTraductionList;
            contribution.IdAuteur = lien.IdAuteur;
            contribution.IdPersonne = lien.IdPersonne;
            contribution.IdCollectivite = lien.IdCollectivite;
            contribution.IdCongres = lien.IdCongres;
            contribution.IsAuteurInconnu = auteurInconnu;
            contribution.FormeNominaleAuteur = lien.FormeNominaleAuteur;
            contribution.Privilege = lien.Privilege;
            // A proposal is a wrapper element whose first child holds the form. No proposal, or an
            // empty wrapper, leaves forme null and skips the switch.
            var forme = lien.PropositionAuteur == null ? null : lien.PropositionAuteur.Elements().FirstOrDefault();
            if (forme != null)
            {
                // The wrapper's local name says the kind. A name that is none of the three sets no
                // proposal, and the normed form stays as given.
                switch (lien.PropositionAuteur.Name.LocalName)
                {
                    case EnregistrementDataService.PropositionAuteurPP:
                        contribution.PropositionPersonneForme = AuteurFormeXml.PersonneFromXml(new DataContracts.Domain.Personne.PersonneFormeData(), forme);
                        // ?? keeps a normed form already given by the linked entity and falls back
                        // on the proposal's only when none was given.
                        formeNormee = formeNormee ?? FormeXml.FormeNormeePersonne(forme);
                        break;
                    case EnregistrementDataService.PropositionAuteurCL:
                        contribution.PropositionCollectiviteForme = AuteurFormeXml.CollectiviteFromXml(new DataContracts.Domain.Collectivite.CollectiviteFormeData(), forme);
                        formeNormee = formeNormee ?? FormeXml.FormeNormeeCollectivite(forme);
                        break;
                    case EnregistrementDataService.PropositionAuteurCG:
                        contribution.PropositionCongresForme = AuteurFormeXml.CongresFromXml(new DataContracts.Domain.Congres.CongresFormeData(), forme);
                        formeNormee = formeNormee ?? FormeXml.FormeNormeeCongres(forme, false);
                        break;
                }
            }
            // With neither a linked entity nor a proposal, the normed form is the empty string,
            // never null.
            contribution.FormeNormeeAuteur = formeNormee ?? "";
            return contribution;
        }

        /// <summary>The title's contributions as the block lists them, ranked from 1.</summary>
        private static void SaveContributions(Enregistrement_RedactionTitre titre, IList<ContributionAuteur> contributions, RefonteDataContext rdc)
        {
            // The captured counter gives ranks 1, 2, 3 in the order the setter callback visits the
            // contributions.
            short rang = 0;
            rdc.UpdateDbRecords(titre.Enregistrement_RedactionTitreLiaisonAuteur, contributions, l => l.Id, c => c.Id,
                () => new Enregistrement_RedactionTitreLiaisonAuteur { Enregistrement_RedactionTitre = titre },
                (l, c) => { SetContribution(l, c, ++rang); return true; });
        }

        /// <summary>A contribution into its row: a proposed form goes as PropositionAuteur (pp, cl or cg around it), as ToContribution reads it.</summary>
        public static void SetContribution(Enregistrement_RedactionTitreLiaisonAuteur lien, ContributionAuteur contribution, short rang)
        {
            // The rank comes from the caller. SaveContributions numbers the links from 1.
            lien.Rang = rang;
            lien.IdCodeContribution = contribution.IdCodeContribution;
            // The translation languages are stored as XML built from the id list.
            lien.IdLanguesTraduction = GlobalDataService.IdLanguesListToXml(contribution.IdLanguesTraduction, true);
            lien.IdAuteur = contribution.IdAuteur;
            lien.IdPersonne = contribution.IdPersonne;
            lien.IdCollectivite = contribution.IdCollectivite;
            lien.IdCongres = contribution.IdCongres;
            // A null nominal form is stored as "".
            lien.FormeNominaleAuteur = contribution.FormeNominaleAuteur ?? "";
            lien.Privilege = contribution.Privilege;
            // At most one proposal is kept, chosen in the order person, body, congress. When the
            // contribution has none, the column becomes null, clearing any older proposal.
            lien.PropositionAuteur = contribution.PropositionPersonneForme != null ? new XElement(EnregistrementDataService.PropositionAuteurPP, AuteurFormeXml.PersonneToXml(contribution.PropositionPersonneForme))
                : contribution.PropositionCollectiviteForme != null ? new XElement(EnregistrementDataService.PropositionAuteurCL, AuteurFormeXml.CollectiviteToXml(contribution.PropositionCollectiviteForme))
                : contribution.PropositionCongresForme != null ? new XElement(EnregistrementDataService.PropositionAuteurCG, AuteurFormeXml.CollectiviteToXml(contribution.PropositionCongresForme, contribution.PropositionCongresForme.Congres))
                : null;
        }

        /// <summary>Copies the record's titles into redaction titles (TitresEnregistrement), where they are edited, each author with the nominal form the record gives it or the author's own; the redaction takes the record's kind.</summary>
        public void StartEditTitres(int idEnregistrement, int enregistrementVersion)
        {
            Run(rdc =>
            {
                // Existing redaction titles mean an edit is already under way. A second start
                // would copy the titles a second time on top of them.
                if (rdc.Enregistrement_RedactionTitre.Any(t => t.IdEnregistrement == idEnregistrement))
                    throw new InvalidStateException("Les titres de l'enregistrement sont déjà en cours de modification.");
                bool revue, produit;
                // TitresEnregistrement sets revue and produit through its out parameters, and
                // those flags then give the redaction its kind.
                InsertTitres(TitresEnregistrement(Fiche(idEnregistrement, rdc), out revue, out produit), rdc);
                // Single requires the record to have exactly one redaction row.
                SetKind(rdc.Enregistrement_Redaction.Single(r => r.IdEnregistrement == idEnregistrement), revue, produit);
                // The copied titles, their author links and the redaction's kind are all saved in
                // this one submit.
                rdc.SubmitChanges("Enregistrement.StartEditTitres");
            });
        }

        /// <summary>The ISU's kind while it is written (its redaction's flags): a periodical, a product, else a work.</summary>
        private static void SetKind(Enregistrement_Redaction redaction, bool revue, bool produit)
        {
            // IsOeuvre is the default: it is set only when neither of the other two flags is.
            redaction.IsOeuvre = !revue && !produit;
            redaction.IsRevue = revue;
            redaction.IsProduit = produit;
        }

        /// <summary>
        /// The record's titles as the data layer shows them, as redaction titles, by its kind: a periodical's main title (of nature
        /// TitleRevue) with its authors, and a set title a series it belongs to (category 3) with its numbering; a product's title,
        /// its significance kept in TitreDependant; a work's (TitresOeuvres).
        /// </summary>
        public static List<Enregistrement_RedactionTitre> TitresEnregistrement(Enregistrement_Fiche fiche, out bool revue, out bool produit)
        {
            // A record with no editorial root yields no periodical or product part, and falls
            // through to the work titles.
            var racine = fiche.Enregistrement_RacineEditoriale;
            var titreRevue = racine == null ? null : racine.Enregistrement_RacineEditorialeRevue;
            var titreProduit = racine == null ? null : racine.Enregistrement_RacineEditorialeProduit;
            revue = titreRevue != null;
            // A periodical part wins over a product part: produit is set only when there is no
            // periodical part.
            produit = !revue && titreProduit != null;
            if (produit)
                return new List<Enregistrement_RedactionTitre> { new Enregistrement_RedactionTitre
                {
                    // A product has a single title of rank 1. Its significance is held in
                    // TitreDependant, which GetBlocTitreProduit and SaveRacine read.
                    IdEnregistrement = fiche.IdEnregistrement, IdRedactionTitreNature = 1, Rang = 1, IdNiveauCompletudeTitre = NiveauCompletudeTitre.IdComplet, IsProduit = true, Numerotation = "",
                    Titre = titreProduit.Titre, TitreDependant = titreProduit.Significatif,
                } };
            if (!revue)
                return TitresOeuvres(fiche);
            // The periodical's main title is of nature TitleRevue, complete, and copies the
            // periodical part's title XML as it is.
            var titre = new Enregistrement_RedactionTitre { IdEnregistrement = fiche.IdEnregistrement, IdRedactionTitreNature = RedactionTitreNature.TitleRevue, Rang = 1, IdNiveauCompletudeTitre = NiveauCompletudeTitre.IdComplet, Numerotation = "", Titre = titreRevue.Titre };
            short rang = 0;
            // Authors are renumbered from 1 in rank order. Example: stored ranks 2, 5, 9 become 1,
            // 2, 3. A null nominal form is filled later by InsertTitres.
            foreach (var l in titreRevue.Enregistrement_RacineEditorialeRevueLiaisonAuteur.OrderBy(l => l.Rang))
                titre.Enregistrement_RedactionTitreLiaisonAuteur.Add(new Enregistrement_RedactionTitreLiaisonAuteur
                {
                    Rang = ++rang, IdCodeContribution = l.IdCodeContribution, IdLanguesTraduction = l.IdLanguesTraduction, IdAuteur = l.IdAuteur, FormeNominaleAuteur = l.FormeNominale, Privilege = l.Privilege,
                });
            var titres = new List<Enregistrement_RedactionTitre> { titre };
            rang = 0;
            // Only the record's periodical series become set titles, ranked from 1. Each one's
            // part number becomes the set title's numbering.
            foreach (var l in fiche.Enregistrement_LiaisonSerie.Where(l => IsSerieRevue(l.Serie_Serie)).OrderBy(l => l.Rang))
                titres.Add(new Enregistrement_RedactionTitre { IdEnregistrement = fiche.IdEnregistrement, IdRedactionTitreNature = 1, Rang = ++rang, IdNiveauCompletudeTitre = NiveauCompletudeTitre.IdComplet, IsOpp = true, IdSerieRevue = l.IdSerie, Numerotation = l.NumeroPartie });
            // The main title takes the first series set title's series, or null when the record
            // has none.
            titre.IdSerieRevue = titres.Skip(1).Select(t => t.IdSerieRevue).FirstOrDefault();
            return titres;
        }

        /// <summary>A series a periodical belongs to: of category 3, its fiche's or, where the fiche has none, its ObvoLio notice's (as the data layer reads a periodical's).</summary>
        private static bool IsSerieRevue(Serie_Serie serie)
        {
            // The category comes from the series' fiche, or from its ObvoLio notice when there is
            // no fiche. When both are missing, the comparison with null is false.
            return (serie.Serie_Fiche?.IdCategorie ?? serie.Serie_LiaisonObvoLio?.ObvoLio_Serie.IdCategorie) == Constants.Serie.Categorie.IdRevue;
        }

        /// <summary>Inserts the redaction titles started, each author with the nominal form it has or the author's own.</summary>
        private static void InsertTitres(List<Enregistrement_RedactionTitre> titres, RefonteDataContext rdc)
        {
            // The links are collected from the association collections of titles that are not yet
            // inserted.
            var liens = titres.SelectMany(t => t.Enregistrement_RedactionTitreLiaisonAuteur).ToList();
            // IdAuteur.Value expects every link to name an author. The authority forms of all of
            // them are fetched in one call.
            var formes = AuteurDataService.GetFormesAutorites(liens.Select(l => l.IdAuteur.Value).Distinct().ToList(), false, rdc, false);
            // Only links with no nominal form of their own take the author's authority label.
            foreach (var lien in liens.Where(l => l.FormeNominaleAuteur == null))
                lien.FormeNominaleAuteur = formes[lien.IdAuteur.Value].Libelle;
            // The author links go in with their titles through the association, in the same submit
            // as the caller's.
            rdc.Enregistrement_RedactionTitre.InsertAllOnSubmit(titres);
        }

        /// <summary>
        /// The record's work titles as the data layer shows them (EnregistrementTitrailleFactory.GenerateForOeuvres), as complete redaction
        /// titles: the parents of the record's work that have a title row of the record, as set titles in its order; the record's work, as
        /// the main title; for a collective work, the works it contains, as content titles in their order. A work with no title row of the
        /// record has the work's own title (a content title then starts its own group). Each has its work's authors, with the record's nominal form (null when it has none) and privilege.
        /// </summary>
        public static List<Enregistrement_RedactionTitre> TitresOeuvres(Enregistrement_Fiche fiche)
        {
            // The record's work is the one its editorial root names. No root or no work gives an
            // empty list.
            var oc = fiche.Enregistrement_RacineEditoriale == null ? null : fiche.Enregistrement_RacineEditoriale.Oeuvre_Oeuvre;
            if (oc == null)
                return new List<Enregistrement_RedactionTitre>();
            // The record's title rows are keyed by work id, so each work's row is found in a
            // single lookup.
            var tmns = fiche.Enregistrement_TitreMentionNumerotation.ToDictionary(t => t.IdOeuvre);
            // Parent works are kept only when the record has a title row for them, and they are
            // ordered by that row's RangOPP. Each set title carries the dependence flag of its
            // grouping link.
            return TitresOeuvres(fiche.IdEnregistrement, oc, oc.LiaisonRegroupe_OeuvreLie.Where(l => tmns.ContainsKey(l.IdOeuvre)).OrderBy(l => tmns[l.IdOeuvre].RangOPP)
                .Select(l => Tuple.Create(l.Oeuvre_Oeuvre, l.TitreDependant)), tmns, fiche.Enregistrement_LiaisonAuteur.ToDictionary(l => l.IdLiaisonAuteur));
        }

        /// <summary>The titles of work oc as TitresOeuvres makes them, with the set titles given (their work, dependence), the record's titles and author links of them (by work, by work-author link).</summary>
        public static List<Enregistrement_RedactionTitre> TitresOeuvres(int idEnregistrement, Oeuvre_Oeuvre oc, IEnumerable<Tuple<Oeuvre_Oeuvre, bool>> ensembles,
            IDictionary<int, Enregistrement_TitreMentionNumerotation> tmns, IDictionary<int, Enregistrement_LiaisonAuteur> auteurs)
        {
            var titres = new List<Enregistrement_RedactionTitre>();
            // A local function that builds one redaction title and adds it to titres, so parents,
            // main work and contents share the same defaults.
            Enregistrement_RedactionTitre Titre(Oeuvre_Oeuvre oeuvre, int rang, bool opp, bool contenu)
            {
                Enregistrement_TitreMentionNumerotation tmn;
                // With no title row of the record, tmn stays null and each ?? below falls back:
                // the work's own title, "" numbering, type 0, not a priority, and NouveauGroupe
                // equal to contenu.
                tmns.TryGetValue(oeuvre.Id, out tmn);
                var titre = new Enregistrement_RedactionTitre
                {
                    IdEnregistrement = idEnregistrement, IdRedactionTitreNature = 1, Rang = (short)rang, IdNiveauCompletudeTitre = NiveauCompletudeTitre.IdComplet, IsOpp = opp, IsContenu = contenu,
                    IdOeuvre = oeuvre.Id, MentionGlobaleOPP = oeuvre.MentionGlobaleOPP, Titre = tmn?.Titre ?? oeuvre.Titre, Mentions = tmn?.Mentions, Numerotation = tmn?.Numerotation ?? "",
                    IdTypeTitre = tmn?.IdTypeTitre ?? 0, NouveauGroupe = tmn?.NouveauGroupe ?? contenu, TitreContenuPrioritaire = tmn?.TitreContenuPrioritaire ?? false,
                };
                short rangAuteur = 0;
                // The work's authors are renumbered from 1. A record link found for an author
                // gives its nominal form and privilege; otherwise privilege comes from the
                // contribution code.
                foreach (var ola in oeuvre.Oeuvre_LiaisonAuteur.OrderBy(l => l.Rang))
                {
                    Enregistrement_LiaisonAuteur ela;
                    auteurs.TryGetValue(ola.Id, out ela);
                    titre.Enregistrement_RedactionTitreLiaisonAuteur.Add(new Enregistrement_RedactionTitreLiaisonAuteur
                    {
                        Rang = ++rangAuteur, IdCodeContribution = ola.IdCodeContribution, IdLanguesTraduction = ola.IdLanguesTraduction, IdAuteur = ola.IdAuteur,
                        FormeNominaleAuteur = ela?.FormeNominale, Privilege = ela?.Privilege ?? Privilege.IsCodeContributionPrivileged(ola.IdCodeContribution),
                    });
                }
                titres.Add(titre);
                return titre;
            }
            // Set titles are ranked from 1 in the order given. Their dependence is set on the
            // returned title after it is built.
            int rangOpp = 0;
            foreach (var e in ensembles)
                Titre(e.Item1, ++rangOpp, true, false).TitreDependant = e.Item2;
            // The main title is always rank 1 in the non-content group, which it shares with the
            // set titles.
            Titre(oc, 1, false, false);
            int rangContenu = 0;
            // Only a work of category OCT adds its contained works as content titles, ordered by
            // the link's RangOeuvreLie.
            if (oc.IdCategorie == Constants.Oeuvre.Categorie.IdOCT)
                foreach (var l in oc.Oeuvre_LiaisonComprend.OrderBy(l => l.RangOeuvreLie))
                    Titre(l.IdOeuvreLieOeuvre_Oeuvre, ++rangContenu, false, true);
            return titres;
        }

        /// <summary>
        /// The redaction titles become the record's: their authors and a periodical's series still to be made are made
        /// (SaveAuteursContributions, SaveSeriesProposees); a new ISU gets its record (NouvelleFiche); a work's title with no work makes its
        /// work (CategorieOeuvre), in a first save; the set and content titles' works are linked to the main title's work (LierTitres); the
        /// editorial root takes the record's kind (SaveRacine); each title's work becomes a record's title (a title row it had keeps what
        /// redaction titles have no column for) and its authors the work's authors (SaveAuteursOeuvre); the redaction titles go.
        /// </summary>
        public void ValidateTitres(int idEnregistrement, int enregistrementVersion)
        {
            // Authors and series are created first, each in its own Run with its own submits. They
            // are therefore saved before the titles are read, and they stay even if a later step
            // fails.
            SaveAuteursContributions(idEnregistrement);
            SaveSeriesProposees(idEnregistrement);
            Run(rdc =>
            {
                // Non-content titles come first (false sorts before true), then each group by
                // rank.
                var titres = rdc.Enregistrement_RedactionTitre.Where(t => t.IdEnregistrement == idEnregistrement).OrderBy(t => t.IsContenu).ThenBy(t => t.Rang).ToList();
                if (titres.Count == 0)
                    throw new InvalidStateException("Les titres de l'enregistrement ne sont pas en cours de modification.");
                // The redaction, and so the kind, are reached through the first title. The check
                // above guarantees there is one.
                var redaction = titres[0].Enregistrement_Redaction;
                bool oeuvre = !redaction.IsRevue && !redaction.IsProduit;
                // The factory picks which title is the main one. Single throws if no title has the
                // id it returns.
                var principal = titres.Single(t => t.Id == EnregistrementTitrailleFactory.IdTitrePrincipal(titres));
                // Only a work creates works. Each title with none gets a new proposed work whose
                // category CategorieOeuvre derives from the set of titles.
                foreach (var t in titres.Where(t => oeuvre && t.IdOeuvre == null))
                    t.Oeuvre_Oeuvre = NouvelleOeuvre(t, CategorieOeuvre(t, titres), rdc);
                // An ISU validated for the first time has no fiche, and NouvelleFiche makes it
                // along with its root.
                var fiche = rdc.Enregistrement_Fiche.SingleOrDefault(f => f.IdEnregistrement == idEnregistrement) ?? NouvelleFiche(idEnregistrement, redaction.IsRevue, rdc);
                // This first submit gives the new works and the fiche their ids. The filter on
                // t.IdOeuvre below relies on those ids being filled in.
                rdc.SubmitChanges("Enregistrement.ValidateTitres");
                if (oeuvre)
                {
                    // Links are made only for a work: set titles' works group the main work, and
                    // it contains the content titles' works.
                    LierTitres(principal.Oeuvre_Oeuvre, titres, rdc);
                    // Each title's global OPP mention flag is stored on its work.
                    titres.ForEach(t => t.Oeuvre_Oeuvre.MentionGlobaleOPP = t.MentionGlobaleOPP);
                }
                // The root takes the kind, for every kind, before the title rows are matched.
                SaveRacine(fiche, principal, titres, redaction.IsRevue, redaction.IsProduit, rdc);
                // Title rows are matched by work id to the work titles. For a periodical or
                // product the filtered source is empty.
                rdc.UpdateDbSet(rdc.Enregistrement_TitreMentionNumerotation.Where(t => t.IdEnregistrement == idEnregistrement).ToList(), titres.Where(t => oeuvre && t.IdOeuvre != null),
                    tmn => tmn.IdOeuvre, t => t.IdOeuvre.Value, idOeuvre =>
                    {
                        // A new title row starts from the table's defaults, then receives the
                        // record and work ids.
                        var tmn = Enregistrement_TitreMentionNumerotation.NewWithDefaults();
                        tmn.IdEnregistrement = idEnregistrement;
                        tmn.IdOeuvre = idOeuvre;
                        return tmn;
                    },
                    (tmn, t, rang) =>
                    {
                        tmn.Titre = t.Titre;
                        tmn.Mentions = t.Mentions;
                        tmn.Numerotation = t.Numerotation;
                        tmn.IdTypeTitre = t.IdTypeTitre;
                        tmn.NouveauGroupe = t.NouveauGroupe;
                        // The rank the matching passes in becomes RangOPP, which TitresOeuvres
                        // sorts the parents by the next time the titles are opened.
                        tmn.RangOPP = (byte)rang;
                        tmn.TitreContenuPrioritaire = t.TitreContenuPrioritaire;
                        // Each matched title's authors are written into its work's author links
                        // here.
                        SaveAuteursOeuvre(idEnregistrement, t, t.Oeuvre_Oeuvre, rdc);
                        return true;
                    });
                // The redaction titles and their author links are queued for deletion, so after
                // this submit the titles are no longer in edit.
                DeleteRedactionTitres(titres, rdc);
                rdc.SubmitChanges("Enregistrement.ValidateTitres");
            });
        }

        /// <summary>
        /// Each contribution of the record's redaction titles that names no author gets one, made by the code that makes it, each kept at
        /// once by its contribution: a new author of the form proposed (AuteurDomainService.Create*Forme), or the author of the person,
        /// body or congress given (AuteurDe).
        /// </summary>
        private static void SaveAuteursContributions(int idEnregistrement)
        {
            Run(rdc =>
            {
                // The list is materialized before the loop, because each pass submits.
                foreach (var l in rdc.Enregistrement_RedactionTitreLiaisonAuteur.Where(x => x.Enregistrement_RedactionTitre.IdEnregistrement == idEnregistrement && x.IdAuteur == null).ToList())
                {
                    // ToContribution is reused only to parse the proposal XML into its form
                    // contracts. No normed form is needed here.
                    var c = ToContribution(l, null, false);
                    // Each proposal creates its author through a new AuteurDomainService. A link
                    // with no proposal goes to AuteurDe.
                    l.IdAuteur = c.PropositionPersonneForme != null ? new AuteurDomainService().CreatePersonneForme(c.PropositionPersonneForme).Id
                        : c.PropositionCollectiviteForme != null ? new AuteurDomainService().CreateCollectiviteForme(c.PropositionCollectiviteForme).Id
                        : c.PropositionCongresForme != null ? new AuteurDomainService().CreateCongresForme(c.PropositionCongresForme).Id
                        : AuteurDe(l, rdc);
                    // The proposal is cleared only once an author has been found, so a link that
                    // still has none keeps its form.
                    if (l.IdAuteur.HasValue)
                        l.PropositionAuteur = null;
                    // Each link is saved as soon as it has its author.
                    rdc.SubmitChanges("Enregistrement.ValidateTitres");
                }
            });
        }

        /// <summary>
        /// The author of the person, body or congress a contribution names (null when it names none): a person or body that is no author
        /// yet is shared as one from its subject heading (MatiereDomainService.PartagerCommeAuteur); a congress gets one (as ObvoLio's).
        /// </summary>
        private static int? AuteurDe(Enregistrement_RedactionTitreLiaisonAuteur l, RefonteDataContext rdc)
        {
            // auteur is a function so it can be queried again once a creation step has run. It
            // returns the first author of the person, body or congress named, or null.
            Func<int?> auteur = () => l.IdPersonne.HasValue ? rdc.Auteur_AuteurPersonne.Where(a => a.IdPersonne == l.IdPersonne).Select(a => (int?)a.IdAuteur).FirstOrDefault()
                : l.IdCollectivite.HasValue ? rdc.Auteur_AuteurCollectivite.Where(a => a.IdCollectivite == l.IdCollectivite).Select(a => (int?)a.IdAuteur).FirstOrDefault()
                : l.IdCongres.HasValue ? rdc.Auteur_AuteurCongres.Where(a => a.IdCongres == l.IdCongres).Select(a => (int?)a.IdAuteur).FirstOrDefault() : null;
            // An existing author is returned at once. A link naming no person, body or congress
            // returns null, and the caller then keeps its proposal.
            if (auteur() != null || (l.IdPersonne ?? l.IdCollectivite ?? l.IdCongres) == null)
                return auteur();
            if (l.IdCongres.HasValue)
            {
                // A congress with no author gets a new congress author, and the submit gives it
                // its id.
                var congres = new Auteur_AuteurCongres { Auteur_Auteur = AuteurDomainService.NewAuteur(Constants.Auteur.Categorie.IdCongres, rdc), IdCongres = l.IdCongres.Value };
                rdc.Auteur_AuteurCongres.InsertOnSubmit(congres);
                rdc.SubmitChanges("Enregistrement.ValidateTitres");
                return congres.IdAuteur;
            }
            // A person or body with no author is looked for among the subject-heading authorities.
            var idMatiere = l.IdPersonne.HasValue ? rdc.Matiere_AutoritePersonne.Where(m => m.IdPersonne == l.IdPersonne).Select(m => (int?)m.IdAutorite).FirstOrDefault()
                : rdc.Matiere_AutoriteCollectivite.Where(m => m.IdCollectivite == l.IdCollectivite).Select(m => (int?)m.IdAutorite).FirstOrDefault();
            // Sharing the authority is expected to create the author, which the repeated auteur()
            // call below then finds.
            if (idMatiere.HasValue)
                new MatiereDomainService().PartagerCommeAuteur(idMatiere.Value);
            // Still no author means the contribution cannot be validated. The exception names its
            // nominal form.
            return auteur() ?? throw new InvalidStateException("Un auteur de la contribution « " + l.FormeNominaleAuteur + " » ne peut être créé.");
        }

        /// <summary>A periodical's proposed series (a set title with a title and no series) becomes a series, made by the series creation (a proposal, of category periodical), kept at once by its title.</summary>
        private static void SaveSeriesProposees(int idEnregistrement)
        {
            Run(rdc =>
            {
                // Only a periodical's set titles with no series but with a title are proposals.
                // The list is materialized because each pass submits.
                foreach (var t in rdc.Enregistrement_RedactionTitre.Where(t => t.IdEnregistrement == idEnregistrement && t.Enregistrement_Redaction.IsRevue && t.IsOpp && t.IdSerieRevue == null && t.Titre != null).ToList())
                {
                    // The series is created as a periodical series, with the proposal as its key
                    // title. Its id is read back from the entity reference the call returns.
                    t.IdSerieRevue = new SerieDomainService().CreateOrUpdateNewSerie(null, new DataContracts.Domain.Serie.SerieSignaletique { IdCategorieSerieWelnolia = Constants.Serie.Categorie.IdRevue },
                        new DataContracts.Domain.Serie.SerieTitres { TitreCle = t.Titre.TitreDetailsFromXml() }, null, null).EntiteReference.Id;
                    // With its series set and its title cleared, the set title now reads as a
                    // linked series in LiaisonSerieRevue.
                    t.Titre = null;
                    rdc.SubmitChanges("Enregistrement.ValidateTitres");
                }
            });
        }

        /// <summary>
        /// The record's editorial root holds the titles' kind alone, as the data layer reads exactly one: a work's main work; a
        /// periodical's title and authors (one a key), and its series links (category 3, NumeroPartie never null) in its set titles'
        /// order; a product's title and significance. The root's other kinds go, and with the work the record's author links (its
        /// title rows go with its titles).
        /// </summary>
        public static void SaveRacine(Enregistrement_Fiche fiche, Enregistrement_RedactionTitre principal, IList<Enregistrement_RedactionTitre> titres, bool revue, bool produit, RefonteDataContext rdc)
        {
            // A root is created when the fiche has none.
            var racine = fiche.Enregistrement_RacineEditoriale ?? (fiche.Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale());
            // The root names a work only for a work. A periodical or product clears it.
            racine.Oeuvre_Oeuvre = revue || produit ? null : principal.Oeuvre_Oeuvre;
            // A periodical or product drops the record's author links. With the work they refine
            // gone from the root, they have nothing left to refine.
            if (revue || produit)
                rdc.Enregistrement_LiaisonAuteur.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonAuteur);
            var titreRevue = racine.Enregistrement_RacineEditorialeRevue;
            // The periodical part is created when the kind becomes periodical, and deleted
            // together with its authors when it stops being one.
            if (revue && titreRevue == null)
                rdc.Enregistrement_RacineEditorialeRevue.InsertOnSubmit(titreRevue = new Enregistrement_RacineEditorialeRevue { Enregistrement_RacineEditoriale = racine });
            else if (!revue && titreRevue != null)
            {
                rdc.Enregistrement_RacineEditorialeRevueLiaisonAuteur.DeleteAllOnSubmit(titreRevue.Enregistrement_RacineEditorialeRevueLiaisonAuteur);
                rdc.Enregistrement_RacineEditorialeRevue.DeleteOnSubmit(titreRevue);
            }
            if (revue)
            {
                titreRevue.Titre = principal.Titre;
                // Only linked authors count, in rank order, with one per author and role, keeping
                // the first. Example: A as author (rank 1), B as illustrator (2), A as author (3)
                // gives A then B.
                var auteurs = principal.Enregistrement_RedactionTitreLiaisonAuteur.Where(c => c.IdAuteur.HasValue).OrderBy(c => c.Rang).GroupBy(c => (c.IdAuteur.Value, c.IdCodeContribution)).Select(g => g.First());
                // Root author links are matched by the (author, role) pair, and a new link is made
                // from that pair.
                rdc.UpdateDbSet(titreRevue.Enregistrement_RacineEditorialeRevueLiaisonAuteur, auteurs, l => (l.IdAuteur, l.IdCodeContribution), c => (c.IdAuteur.Value, c.IdCodeContribution),
                    k => new Enregistrement_RacineEditorialeRevueLiaisonAuteur { Enregistrement_RacineEditorialeRevue = titreRevue, IdAuteur = k.Item1, IdCodeContribution = k.Item2 },
                    (l, c, rang) =>
                    {
                        l.Rang = rang;
                        l.IdLanguesTraduction = c.IdLanguesTraduction;
                        // An empty nominal form is stored as null on the root author link.
                        l.FormeNominale = c.FormeNominaleAuteur == "" ? null : c.FormeNominaleAuteur;
                        l.Privilege = c.Privilege;
                        return true;
                    });
                // Only the record's periodical series links are matched, against the set titles
                // that name a series. Each link gets its rank and, as NumeroPartie, the title's
                // numbering.
                rdc.UpdateDbSet(fiche.Enregistrement_LiaisonSerie.Where(l => IsSerieRevue(l.Serie_Serie)).ToList(), titres.Where(t => t.IsOpp && t.IdSerieRevue.HasValue), l => l.IdSerie, t => t.IdSerieRevue.Value,
                    id => new Enregistrement_LiaisonSerie { IdEnregistrement = fiche.IdEnregistrement, IdSerie = id },
                    (l, t, rang) => { l.Rang = (short)rang; l.NumeroPartie = t.Numerotation ?? ""; return true; });
            }
            var titreProduit = racine.Enregistrement_RacineEditorialeProduit;
            // The product part is created or deleted the same way as the periodical part.
            if (produit && titreProduit == null)
                rdc.Enregistrement_RacineEditorialeProduit.InsertOnSubmit(titreProduit = new Enregistrement_RacineEditorialeProduit { Enregistrement_RacineEditoriale = racine });
            else if (!produit && titreProduit != null)
                rdc.Enregistrement_RacineEditorialeProduit.DeleteOnSubmit(titreProduit);
            if (produit)
            {
                // A product needs a title element, so a missing one becomes an empty "ts" element.
                titreProduit.Titre = principal.Titre ?? new XElement("ts");
                // The significance comes back out of TitreDependant, where the product's redaction
                // title kept it.
                titreProduit.Significatif = principal.TitreDependant;
            }
        }

        /// <summary>The category of the work a title with none makes: a set title's is OPP, a main title's with content titles OCT, any other OS.</summary>
        public static byte CategorieOeuvre(Enregistrement_RedactionTitre titre, IEnumerable<Enregistrement_RedactionTitre> titres)
        {
            // Example: a set title gives OPP whatever else there is; a main title gives OCT when
            // at least one content title exists; a content title, or a main title without content
            // titles, gives OS.
            return titre.IsOpp ? Constants.Oeuvre.Categorie.IdOPP : !titre.IsContenu && titres.Any(t => t.IsContenu) ? Constants.Oeuvre.Categorie.IdOCT : Constants.Oeuvre.Categorie.IdOS;
        }

        /// <summary>A new work of the title, proposed by the user as the services' other creations are.</summary>
        private static Oeuvre_Oeuvre NouvelleOeuvre(Enregistrement_RedactionTitre titre, byte idCategorie, RefonteDataContext rdc)
        {
            // The new work is proposed, active, of unknown type and media, with an empty ISTC. It
            // is created by the current user, at the context's time.
            var oeuvre = new Oeuvre_Oeuvre
            {
                IdType = Constants.Oeuvre.Type.IdInconnu, IdCategorie = idCategorie, IdMedia = Constants.Oeuvre.Media.IdInconnu, Titre = titre.Titre, ISTC = "",
                IdEtat = (byte)Etat.Propose, IdStatut = (byte)Statut.Actif, IdSource = (byte)Source.Welnolia, IdFournisseur = (byte)Constants.Systeme.Fournisseur.Welnolia,
                QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id,
            };
            // It is inserted with the first submit of ValidateTitres, which gives the title its
            // IdOeuvre.
            rdc.Oeuvre_Oeuvre.InsertOnSubmit(oeuvre);
            return oeuvre;
        }

        /// <summary>
        /// A new ISU's record, at its first validation: its fiche (what its NOT NULL columns need, in redaction, a book or a periodical until its
        /// physical description says otherwise) and editorial root; a volume made by "créer un volume" becomes the last contained element of its set's record.
        /// </summary>
        private static Enregistrement_Fiche NouvelleFiche(int idEnregistrement, bool revue, RefonteDataContext rdc)
        {
            // A new fiche is a book, or a periodical for a periodical, in redaction, proposed,
            // with empty edition statements and distributor fields, and an empty editorial root.
            var fiche = new Enregistrement_Fiche
            {
                IdEnregistrement = idEnregistrement, IdCategorie = revue ? Constants.DescriptionPhysique.Categorie.IdRevue : Constants.DescriptionPhysique.Categorie.IdLivre,
                IdNiveauCompletude = NiveauCompletude.IdRedaction,
                IdEtat = (byte)Etat.Propose, IdSource = (byte)Source.Welnolia, IdFournisseur = (byte)Constants.Systeme.Fournisseur.Welnolia,
                QuandCreation = rdc.Now, IdUtilisateurCreation = CustomPrincipal.Current.Id, MentionEdition1 = "", MentionEdition2 = "", Diffuseur = "", CNUFDiffuseur = "",
                Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale(),
            };
            // The stored accessibility is computed before the insert, from the defaults just set.
            fiche.SetCalculatedAccessibilite();
            rdc.Enregistrement_Fiche.InsertOnSubmit(fiche);
            // The record this ISU was created as a volume of, as TitresInitialisation stored it.
            // It is null for any other start.
            var idVolumeDe = rdc.Enregistrement_Redaction.Where(r => r.IdEnregistrement == idEnregistrement).Select(r => r.IdEnregistrementCreerUnVolume).SingleOrDefault();
            // The new record is added as the set record's next contained element, after its last
            // one.
            if (idVolumeDe.HasValue)
                rdc.Enregistrement_ElementContenu.InsertOnSubmit(new Enregistrement_ElementContenu
                {
                    IdEnregistrement = idVolumeDe.Value, IdTypeElement = (byte)TypeElement.Enregistrement, IdEnregistrementContenu = idEnregistrement, Description = "",
                    Rang = RangElementSuivant(idVolumeDe.Value, rdc),
                });
            return fiche;
        }

        /// <summary>
        /// The set titles' works group the main work (Oeuvre_LiaisonRegroupe, with each title's dependence) and the main work contains the
        /// content titles' works (Oeuvre_LiaisonComprend), as the data layer reads a record's titles back; a link that isn't yet is added last.
        /// </summary>
        public static void LierTitres(Oeuvre_Oeuvre oc, IList<Enregistrement_RedactionTitre> titres, RefonteDataContext rdc)
        {
            // For each set title, the existing grouping link from its work to the main work is
            // looked for.
            foreach (var t in titres.Where(t => t.IsOpp))
            {
                var lien = oc.LiaisonRegroupe_OeuvreLie.FirstOrDefault(l => l.Oeuvre_Oeuvre == t.Oeuvre_Oeuvre);
                // A missing link is added after the set work's own grouping links. Example: links
                // ranked 1 and 2 give rank 3.
                if (lien == null)
                    rdc.Oeuvre_LiaisonRegroupe.InsertOnSubmit(lien = new Oeuvre_LiaisonRegroupe
                    {
                        RangOeuvreLie = (short)(t.Oeuvre_Oeuvre.Oeuvre_LiaisonRegroupe.Select(l => (int)l.RangOeuvreLie).DefaultIfEmpty(0).Max() + 1),
                        Oeuvre_Oeuvre = t.Oeuvre_Oeuvre, IdOeuvreLieOeuvre_Oeuvre = oc,
                    });
                // The dependence is copied onto every link, both existing and new.
                lien.TitreDependant = t.TitreDependant;
            }
            // Content titles whose work the main work does not yet contain are added. Setting
            // Oeuvre_Oeuvre to oc adds each new link to oc's collection, so the next Max sees it.
            // Example: existing ranks 1 and 2 give new ranks 3, 4.
            foreach (var t in titres.Where(t => t.IsContenu && !oc.Oeuvre_LiaisonComprend.Any(l => l.IdOeuvreLieOeuvre_Oeuvre == t.Oeuvre_Oeuvre)))
                rdc.Oeuvre_LiaisonComprend.InsertOnSubmit(new Oeuvre_LiaisonComprend
                {
                    RangOeuvreLie = (short)(oc.Oeuvre_LiaisonComprend.Select(l => (int)l.RangOeuvreLie).DefaultIfEmpty(0).Max() + 1),
                    Oeuvre_Oeuvre = oc, IdOeuvreLieOeuvre_Oeuvre = t.Oeuvre_Oeuvre,
                });
        }

        /// <summary>
        /// A validated title's authors (its contributions that name an author) become its work's author links, in its order, the inverse of
        /// StartEditTitres: a link of the same author and role stays, others are added, with the record's nominal form and privilege of
        /// each; a link the title no longer has goes, with what records gave it.
        /// </summary>
        public static void SaveAuteursOeuvre(int idEnregistrement, Enregistrement_RedactionTitre titre, Oeuvre_Oeuvre oeuvre, RefonteDataContext rdc)
        {
            // A working copy of the work's author links. Every link the title still uses is
            // removed from it, and what is left is deleted at the end.
            var anciens = oeuvre.Oeuvre_LiaisonAuteur.ToList();
            int rang = 0;
            foreach (var c in titre.Enregistrement_RedactionTitreLiaisonAuteur.Where(c => c.IdAuteur.HasValue).OrderBy(c => c.Rang))
            {
                // A link is reused only for the same author and role. A second contribution with
                // the same pair finds the first one already removed and gets a new link.
                var lien = anciens.FirstOrDefault(l => l.IdAuteur == c.IdAuteur && l.IdCodeContribution == c.IdCodeContribution);
                if (lien == null)
                    rdc.Oeuvre_LiaisonAuteur.InsertOnSubmit(lien = new Oeuvre_LiaisonAuteur { Oeuvre_Oeuvre = oeuvre, IdAuteur = c.IdAuteur.Value, IdCodeContribution = c.IdCodeContribution });
                anciens.Remove(lien);
                // The work's links are renumbered from 1 in the title's order.
                lien.Rang = ++rang;
                lien.IdLanguesTraduction = c.IdLanguesTraduction;
                // Each record keeps its own nominal form and privilege on the work link. A missing
                // record link is created.
                var ela = lien.Enregistrement_LiaisonAuteur.FirstOrDefault(l => l.IdEnregistrement == idEnregistrement);
                if (ela == null)
                    rdc.Enregistrement_LiaisonAuteur.InsertOnSubmit(ela = new Enregistrement_LiaisonAuteur { IdEnregistrement = idEnregistrement, Oeuvre_LiaisonAuteur = lien });
                ela.FormeNominale = c.FormeNominaleAuteur == "" ? null : c.FormeNominaleAuteur;
                ela.Privilege = c.Privilege;
            }
            // A link the title no longer has is deleted along with the record links every record
            // gave it, and only then does the work link itself go.
            foreach (var lien in anciens)
                rdc.Enregistrement_LiaisonAuteur.DeleteAllOnSubmit(lien.Enregistrement_LiaisonAuteur);
            rdc.Oeuvre_LiaisonAuteur.DeleteAllOnSubmit(anciens);
        }

        public void CancelEditTitres(int idEnregistrement, int enregistrementVersion)
        {
            Run(rdc =>
            {
                // Cancelling with no titles in edit simply deletes nothing. No state is checked.
                DeleteRedactionTitres(rdc.Enregistrement_RedactionTitre.Where(t => t.IdEnregistrement == idEnregistrement).ToList(), rdc);
                rdc.SubmitChanges("Enregistrement.CancelEditTitres");
            });
        }

        private static void DeleteRedactionTitres(IList<Enregistrement_RedactionTitre> titres, RefonteDataContext rdc)
        {
            // Author links are queued before their titles, so both go in the caller's submit.
            foreach (var t in titres)
                rdc.Enregistrement_RedactionTitreLiaisonAuteur.DeleteAllOnSubmit(t.Enregistrement_RedactionTitreLiaisonAuteur);
            rdc.Enregistrement_RedactionTitre.DeleteAllOnSubmit(titres);
        }

        public void ConvertToOeuvre(int idEnregistrement, int enregistrementVersion)
        {
            // Each conversion passes exactly one of its three kind flags as true.
            Convert(idEnregistrement, true, false, false, "Enregistrement.ConvertToOeuvre");
        }

        public void ConvertToRevue(int idEnregistrement, int enregistrementVersion)
        {
            Convert(idEnregistrement, false, true, false, "Enregistrement.ConvertToRevue");
        }

        public void ConvertToProduit(int idEnregistrement, int enregistrementVersion)
        {
            Convert(idEnregistrement, false, false, true, "Enregistrement.ConvertToProduit");
        }

        private static void Convert(int idEnregistrement, bool oeuvre, bool revue, bool produit, string typeTransaction)
        {
            Run(rdc =>
            {
                // The record must have its redaction row. The conversion touches only redaction
                // titles and the redaction's flags.
                ConvertTitres(rdc.Enregistrement_Redaction.Single(r => r.IdEnregistrement == idEnregistrement), revue, produit, rdc);
                rdc.SubmitChanges(typeTransaction);
            });
        }

        /// <summary>
        /// The ISU's kind (work, periodical or product) while it is written, and its main title with it (ConvertTitre). A periodical's series
        /// rows (its set titles) go when it becomes another kind, which holds no series: a work would make an untitled set work of each.
        /// </summary>
        public static void ConvertTitres(Enregistrement_Redaction redaction, bool revue, bool produit, RefonteDataContext rdc)
        {
            var titres = redaction.Enregistrement_RedactionTitre.ToList();
            // Only the main title changes form. The factory picks it from the list.
            foreach (var t in titres.Where(t => t.Id == EnregistrementTitrailleFactory.IdTitrePrincipal(titres)))
                ConvertTitre(t, redaction.IsRevue, revue, produit);
            // Leaving periodical deletes its set titles, which are its series links.
            if (redaction.IsRevue && !revue)
                DeleteRedactionTitres(titres.Where(t => t.IsOpp).ToList(), rdc);
            // The kind flags are written last, after both steps above have read the old kind.
            SetKind(redaction, revue, produit);
        }

        /// <summary>A main title of the kind given, as the data layer reads it: a periodical's of nature TitleRevue, its title in groups; a product's flagged; a work's neither. A periodical's or product's is complete (its block sets no completeness level).</summary>
        public static void ConvertTitre(Enregistrement_RedactionTitre titre, bool deRevue, bool revue, bool produit)
        {
            // Leaving periodical keeps the first title of the first group that has one. With none
            // it serializes null.
            if (deRevue && !revue)
                titre.Titre = TitreCalipseUtils.TitreDetailsToXml(TitreCalipseUtils.TitreRevueDetailsFromXml(titre.Titre).GroupeDeTitresList.SelectMany(g => g.TitreDetails).FirstOrDefault());
            else if (revue && !deRevue)
            {
                // Becoming a periodical wraps the single title in one group.
                var titreRevue = new DataContracts.Domain.TitreRevueDetails();
                titreRevue.GroupeDeTitresList.Add(new DataContracts.Domain.TitreRevueDetails.GroupeDeTitres { TitreDetails = { titre.Titre.TitreDetailsFromXml() } });
                titre.Titre = TitreCalipseUtils.TitreRevueDetailsToXml(titreRevue);
            }
            // The nature follows the kind: TitleRevue for a periodical, 1 otherwise.
            titre.IdRedactionTitreNature = revue ? RedactionTitreNature.TitleRevue : (byte)1;
            titre.IsProduit = produit;
            if (revue || produit)
                titre.IdNiveauCompletudeTitre = NiveauCompletudeTitre.IdComplet;
        }

        public void UnlinkEnregistrementLie(int idIsu, int version)
        {
            Run(rdc =>
            {
                // Only the link is cleared. The record it pointed to is not touched.
                Isu(idIsu, rdc).IdEnregistrementLie = null;
                rdc.SubmitChanges("Enregistrement.UnlinkEnregistrementLie");
            });
        }

        public GroupesDeTitresContenus GetGroupesDeTitresContenus(int idIsu)
        {
            return Run(rdc =>
            {
                var result = GroupesDeTitresContenus.ServerCreate(idIsu);
                GroupesDeTitresContenus.GroupeDeTitre groupe = null;
                // Only content titles, in rank order. A group starts at the first title and at
                // each title flagged NouveauGroupe. Example: ranks 1 (new), 2, 3 (new) give groups
                // [1, 2] and [3].
                foreach (var t in rdc.Enregistrement_RedactionTitre.Where(t => t.IdEnregistrement == idIsu && t.IsContenu).OrderBy(t => t.Rang).ToList())
                {
                    if (groupe == null || t.NouveauGroupe)
                    {
                        groupe = GroupesDeTitresContenus.GroupeDeTitre.ServerCreate();
                        // A group's mentions, and the mentions computed from its authors' nominal
                        // forms, come from its first title.
                        groupe.Mentions = EnregistrementUtils.MentionsFromXml(t.Mentions);
                        groupe._MentionsCalculees = DataServices.MentionsCalculeesFactory.BuildMentionsCalculees(t.Enregistrement_RedactionTitreLiaisonAuteur.OrderBy(l => l.Rang), l => l.FormeNominaleAuteur, false);
                        result.GroupesDeTitres.Add(groupe);
                    }
                    // A title with no details is shown as "".
                    var titre = t.Titre.TitreDetailsFromXml(true);
                    groupe.Titres.Add(IdLibelle.New(t.Id, titre == null ? "" : titre.ToString()));
                }
                // The block lists every open sheet of the title block.
                result._FichesDialogueList = FichesOuvertes(idIsu, BlockGestion.IdTitre, rdc);
                return result;
            });
        }

        /// <summary>Each group starts a new group on its first title, which carries the group's mentions; titles follow the groups' order.</summary>
        public void UpdateGroupesDeTitresContenus(GroupesDeTitresContenus groupesDeTitresContenus)
        {
            Run(rdc =>
            {
                int idEnregistrement = groupesDeTitresContenus.IdEnregistrement;
                // Keyed by id, so each title the client sends is found directly. An id that is not
                // a content title of this record throws at the indexer.
                var titres = rdc.Enregistrement_RedactionTitre.Where(t => t.IdEnregistrement == idEnregistrement && t.IsContenu).ToDictionary(t => t.Id);
                short rang = 0;
                foreach (var groupe in groupesDeTitresContenus.GroupesDeTitres)
                {
                    bool first = true;
                    foreach (var titre in groupe.Titres)
                    {
                        var t = titres[titre.Id];
                        // Ranks run on across groups. Example: groups [a, b] and [c] give a 1, b
                        // 2, c 3, with a and c flagged as new groups.
                        t.Rang = ++rang;
                        t.NouveauGroupe = first;
                        if (first)
                            t.Mentions = EnregistrementUtils.MentionsToXml(groupe.Mentions);
                        first = false;
                    }
                }
                rdc.SubmitChanges("Enregistrement.UpdateGroupesDeTitresContenus");
            });
        }

        #endregion

        #region Physical description, events, commercial information

        public BlocDescriptionPhysique GetBlocDescriptionPhysique(int idEnregistrement, int idIsu)
        {
            return Run(rdc =>
            {
                var fiche = Fiche(idEnregistrement, rdc);
                var bloc = BlocDescriptionPhysique.ServerCreate(idEnregistrement);
                // The description comes from the data service. The flags below come straight from
                // the fiche.
                bloc.DescriptionPhysiqueData = Enregistrements.GetDescriptionPhysiqueData(idEnregistrement, rdc);
                bloc.ElementsContenus = ElementsContenus(idEnregistrement, rdc);
                bloc.LivreEnMain = fiche.LivreEnMain;
                bloc.POD = fiche.POD;
                bloc.CNL = fiche.CNL;
                bloc.ContenuCoffret = fiche.ContenuCoffret;
                bloc.FichesDialogueOuvertes = FichesOuvertes(idEnregistrement, BlockGestion.IdDescriptionPhysique, rdc);
                // RDUE rows are listed by id, each with the label from its ONIX list.
                bloc.EnregistrementsRDUE = fiche.Enregistrement_RDUE.OrderBy(r => r.Id)
                    .Select(r => new EnregistrementRDUE { IdONIX = r.IdONIX, Libelle = r.LibelleFr, Description = r.Description, ONIXLibelle = r.Onix_List79_RDUE.Libelle }).ToList();
                return bloc;
            });
        }

        /// <summary>Saves the category, the physical description, the contained elements (in the list's order) and the record's flags; true when the new category's default VAT differs from its prices' VAT.</summary>
        public bool UpdateBlocDescriptionPhysique(BlocDescriptionPhysique blocDescriptionPhysique)
        {
            // The description is checked before any context is opened.
            Enregistrements.CheckValid(blocDescriptionPhysique.DescriptionPhysiqueData);
            return Run(rdc =>
            {
                var fiche = Fiche(blocDescriptionPhysique.IdEnregistrement, rdc);
                // The old category's default VAT is read before SaveDescriptionPhysique overwrites
                // IdCategorie.
                bool tvaChanged = Enregistrements.GetDefaultTva(fiche.IdCategorie) != Enregistrements.GetDefaultTva(blocDescriptionPhysique.DescriptionPhysiqueData.IdCategorie);
                SaveDescriptionPhysique(blocDescriptionPhysique.DescriptionPhysiqueData, fiche);
                // A null list leaves the contents as they are.
                if (blocDescriptionPhysique.ElementsContenus != null)
                {
                    // Every contained ISU is checked for a containment loop before anything
                    // changes.
                    foreach (var e in blocDescriptionPhysique.ElementsContenus.ElementList.Where(e => e.IdIsuContenu.HasValue))
                        CheckBoucleContenu(fiche.IdEnregistrement, e.IdIsuContenu.Value, rdc);
                    // A byte counter, so ranks run 1, 2, 3 in the list's order.
                    byte rang = 0;
                    // Elements are matched by id. The setter writes the rank, type and
                    // description, with null stored as "".
                    rdc.UpdateDbRecords(fiche.Enregistrement_ElementContenu, blocDescriptionPhysique.ElementsContenus.ElementList, ec => ec.Id, e => e.IdElementContenu,
                        () => new Enregistrement_ElementContenu { IdEnregistrement = fiche.IdEnregistrement },
                        (ec, e) => { ec.Rang = ++rang; ec.IdTypeElement = (byte)e.TypeElement; ec.Description = e.Description ?? ""; return true; });
                }
                fiche.LivreEnMain = blocDescriptionPhysique.LivreEnMain;
                fiche.POD = blocDescriptionPhysique.POD;
                fiche.CNL = blocDescriptionPhysique.CNL;
                fiche.ContenuCoffret = blocDescriptionPhysique.ContenuCoffret;
                fiche.SetCalculatedAccessibilite();
                rdc.SubmitChanges("Enregistrement.UpdateBlocDescriptionPhysique");
                // True only when the default VAT changes and some EAN has a market with a
                // distribution that already has a price.
                return tvaChanged && fiche.Enregistrement_EAN.Any(e => e.Enregistrement_Marche.Any(m => m.Enregistrement_Distribution.Any(d => d.Enregistrement_Prix.Any())));
            });
        }

        /// <summary>
        /// The description as DescriptionPhysiqueUtils.FromLinq reads it back: the flags, the profile and units serialized, a book's
        /// dimensions in their columns, and for the record the category and a digital one's distributor and PNB.
        /// </summary>
        public static void SaveDescriptionPhysique(DescriptionPhysiqueData data, Enregistrement_Fiche fiche)
        {
            // A fiche with no description row gets one.
            var edp = fiche.Enregistrement_DescriptionPhysique ?? (fiche.Enregistrement_DescriptionPhysique = new Enregistrement_DescriptionPhysique());
            edp.PackPromotionnel = data.PackPromotionnel;
            edp.KitEducatif = data.KitEducatif;
            edp.CoffretLivres = data.CoffretLivres;
            edp.ProduitMixte = data.ProduitMixte;
            edp.AccessibilitesJsonList = data.AccessibilitesJsonList;
            // The profile and units are stored as binary, serialized by SerializationHelper.
            edp.Profil = SerializationHelper.ConvertToBinary(data.Profil);
            edp.Unites = SerializationHelper.ConvertToBinary(data.Unites);
            // Only a book profile writes the dimension columns. Other profiles leave them as they
            // were.
            var livres = data.Profil as DescriptionPhysiqueData.PDD_PhysiqueLivres;
            if (livres != null)
            {
                edp.Epaisseur = livres.EpaisseurMm;
                edp.Largeur = livres.LargeurMm;
                edp.Hauteur = livres.HauteurMm;
                edp.Poids = livres.Poids;
            }
            fiche.IdCategorie = data.IdCategorie;
            // The distributor, its CNUF and PNB are saved only for a digital category, with null
            // text stored as "".
            if (Constants.DescriptionPhysique.Categorie.IsNumerique(data.IdCategorie))
            {
                fiche.Diffuseur = data.Diffuseur ?? "";
                fiche.CNUFDiffuseur = data.CNUFDiffuseur ?? "";
                fiche.PNB = data.PNB;
            }
        }

        public BlocEvenements GetBlocEvenement(int idEnregistrement)
        {
            // The events come from a lookup keyed by record, newest first. A null link list gives
            // an event with no linked records.
            return Run(rdc => BlocEvenements.ServerCreate(idEnregistrement,
                EnregistrementDataService.GetEvenementDataLookup(new[] { idEnregistrement }, rdc)[idEnregistrement].OrderByDescending(e => e.Quand).Select(e =>
                {
                    var evenement = new Evenement { TypeEvenement = e.TypeEvenement, Quand = e.Quand };
                    foreach (var lien in e.IdEnregistrementLiéQuandList ?? new List<Tuple<int, DateTime>>())
                        evenement.LienEnregistrementList.Add(new Evenement.LienEnregistrement { IdEnregistrement = lien.Item1, Quand = lien.Item2 });
                    return evenement;
                }).ToList()));
        }

        public InformationsCommerciales GetInformationsCommerciales(int idEnregistrement)
        {
            return Run(rdc =>
            {
                var fiche = Fiche(idEnregistrement, rdc);
                var info = InformationsCommerciales.ServerCreate(idEnregistrement);
                // The category comes from the data service, which reads it through the fiche.
                info._CategorieEnregistrement = EnregistrementDataService.GetCategorieEnregistrementWithFiche(idEnregistrement, rdc);
                info.Marques = EnregistrementDataService.GetMarques(fiche, rdc);
                info.Series = EnregistrementDataService.GetSeries(fiche, rdc);
                info.EanData = Enregistrements.GetEanData(fiche, rdc);
                FillIsbnsMentions(info, fiche);
                if (fiche.IdActeurJuridiqueOrigineContenu.HasValue)
                {
                    // The content's origin is filled only when the fiche names one, with its label
                    // and distributor CNUF.
                    var origine = DataServices.ActeurJuridiqueDataService.GetActeurJuridiqueListData(fiche.IdActeurJuridiqueOrigineContenu.Value, rdc);
                    info.ActeurJuridiqueOrigineContenu = new InformationsCommerciales.ActeurJuridique(fiche.IdActeurJuridiqueOrigineContenu.Value, origine.Libelle, origine.CNUFDistributeur);
                }
                info.DefaultTva = Enregistrements.GetDefaultTva(fiche.IdCategorie);
                info.IdCategorie = fiche.IdCategorie;
                info.EmpecherAccessibilite = fiche.EmpecherAccessibilite;
                info.EditeurHorsPerimetre = fiche.EditeurHorsPerimetre;
                info.DateEmbargo = fiche.DateEmbargo;
                info.DateLeveeEmbargoDiffusion = fiche.DateLeveeEmbargoDiffusion;
                info.NumeroLH_AP = fiche.NumeroLH_AP;
                info.NumeroLH_LDS = fiche.NumeroLH_LDS;
                // A record with no preceding records is absent from the dictionary, and gets an
                // empty list.
                info.Precedents = Enregistrements.GetPrecedentDictionary(idEnregistrement, rdc).TryGetValue(idEnregistrement, out var precedents)
                    ? precedents.Select(id => new InformationsCommerciales.LienEnregistrement(id)).ToList() : new List<InformationsCommerciales.LienEnregistrement>();
                info.Suivants = Enregistrements.GetSuivantDictionary(idEnregistrement, rdc).TryGetValue(idEnregistrement, out var suivants)
                    ? suivants.Select(id => new InformationsCommerciales.LienEnregistrement(id)).ToList() : new List<InformationsCommerciales.LienEnregistrement>();
                // At most one paper record, taken from the fiche's own column.
                info.VersParent = fiche.IdEnregistrementPapier.HasValue
                    ? new List<InformationsCommerciales.LienEnregistrement> { new InformationsCommerciales.LienEnregistrement(fiche.IdEnregistrementPapier.Value) } : new List<InformationsCommerciales.LienEnregistrement>();
                // The digital records are those whose fiche points at this one as its paper
                // record.
                info.VersEnfants = rdc.Enregistrement_Fiche.Where(f => f.IdEnregistrementPapier == idEnregistrement).Select(f => f.IdEnregistrement).ToList()
                    .Select(id => new InformationsCommerciales.LienEnregistrement(id)).ToList();
                info.FichesDialogueOuvertes = FichesOuvertes(idEnregistrement, BlockGestion.IdInformationsCommerciales, rdc);
                return info;
            });
        }

        /// <summary>The record's ISBN-10s and ISBN-13s in rank order, and its edition statements that are not empty.</summary>
        public static void FillIsbnsMentions(InformationsCommerciales info, Enregistrement_Fiche fiche)
        {
            // ISBN-10s and ISBN-13s each come from their own table, in rank order, and keep their
            // row ids for saving.
            info.ISBNs = fiche.Enregistrement_ISBN.OrderBy(i => i.Rang).Select(i => new InformationsCommerciales.Isbn(i.ISBN, i.Type, i.InPrint) { Id = i.Id }).ToList();
            info.ISBN13s = fiche.Enregistrement_ISBN13.OrderBy(i => i.Rang).Select(i => new InformationsCommerciales.Isbn(i.ISBN, i.Type, i.InPrint) { Id = i.Id }).ToList();
            // Only the non-empty of the two edition statement columns are listed.
            info.MentionEdition = new[] { fiche.MentionEdition1, fiche.MentionEdition2 }.Where(m => !string.IsNullOrEmpty(m)).ToList();
        }

        public void UpdateInformationsCommerciales(InformationsCommerciales informationsCommerciales)
        {
            Run(rdc =>
            {
                // The whole block is saved by SaveInformationsCommerciales into this context, then
                // submitted once.
                SaveInformationsCommerciales(informationsCommerciales, Fiche(informationsCommerciales.IdEnregistrement, rdc), rdc);
                rdc.SubmitChanges("Enregistrement.UpdateInformationsCommerciales");
            });
        }

        /// <summary>
        /// Saves the record's commercial flags and embargo dates (the diffusion embargo's end, a right of its own, only when it changes), its stored
        /// accessibility computed from them, LH numbers, content origin, edition statements, brands, preceding and following records, series, paper record, ISBNs and EANs with their markets.
        /// </summary>
        public static void SaveInformationsCommerciales(InformationsCommerciales info, Enregistrement_Fiche fiche, RefonteDataContext rdc)
        {
            // The right is demanded only when the date changes, so saving the block with the date
            // unchanged needs no extra right.
            if (info.DateLeveeEmbargoDiffusion != fiche.DateLeveeEmbargoDiffusion)
                CustomPrincipal.DemandRole(Habilitation.Enregistrement.DateLeveeEmbargoDiffusion);
            fiche.EmpecherAccessibilite = info.EmpecherAccessibilite;
            fiche.EditeurHorsPerimetre = info.EditeurHorsPerimetre;
            fiche.DateEmbargo = info.DateEmbargo;
            fiche.SetCalculatedAccessibilite();
            fiche.DateLeveeEmbargoDiffusion = info.DateLeveeEmbargoDiffusion;
            fiche.NumeroLH_AP = info.NumeroLH_AP;
            fiche.NumeroLH_LDS = info.NumeroLH_LDS;
            // A null content origin clears the column.
            fiche.IdActeurJuridiqueOrigineContenu = info.ActeurJuridiqueOrigineContenu == null ? (int?)null : info.ActeurJuridiqueOrigineContenu.Id;
            // A null list leaves the statements unchanged. Only the first two are kept, and a
            // missing one becomes "".
            if (info.MentionEdition != null)
            {
                fiche.MentionEdition1 = info.MentionEdition.ElementAtOrDefault(0) ?? "";
                fiche.MentionEdition2 = info.MentionEdition.ElementAtOrDefault(1) ?? "";
            }
            // A null list leaves the paper record unchanged. An empty list clears it.
            if (info.VersParent != null)
                fiche.IdEnregistrementPapier = info.VersParent.Select(l => (int?)l.Enregistrement.Id).FirstOrDefault();
            if (info.Marques != null)
            {
                // Brand ids are made distinct, keeping the order of first appearance.
                var idsMarque = info.Marques.Select(m => m.EntiteReference.Id).Distinct().ToList();
                var libelles = MarqueDataService.GetFormeLongueReferenceActive(idsMarque, rdc);
                // A new brand link takes the brand's active long form as its nominal form, or a
                // placeholder built from its number when there is none.
                rdc.UpdateDbSet(fiche.Enregistrement_LiaisonMarque, idsMarque, l => l.IdMarque,
                    id => new Enregistrement_LiaisonMarque { IdEnregistrement = fiche.IdEnregistrement, IdMarque = id, FormeNominale = libelles[id] ?? "«" + Constants.Societe.Marque.NoCalipse(id) + "»" });
                // The data layer lists a record's brands from its editorial root, in their order.
                var racine = fiche.Enregistrement_RacineEditoriale ?? (fiche.Enregistrement_RacineEditoriale = new Enregistrement_RacineEditoriale());
                // The root's brands follow the same ids, ranked. The callback returns true only
                // when a rank moved.
                rdc.UpdateDbSet(racine.Enregistrement_RacineEditorialeMarque, idsMarque, m => m.IdMarque, id => id,
                    id => new Enregistrement_RacineEditorialeMarque { Enregistrement_RacineEditoriale = racine, IdMarque = id },
                    (m, id, rang) => { bool changed = m.Rang != rang; m.Rang = (short)rang; return changed; });
            }
            if (info.Precedents != null)
                rdc.UpdateDbSet(fiche.Enregistrement_Precedent.Where(p => p.IdEnregistrementLie.HasValue).ToList(), info.Precedents.Select(l => l.Enregistrement.Id).Distinct(), p => p.IdEnregistrementLie.Value,
                    id => new Enregistrement_Precedent { IdEnregistrement = fiche.IdEnregistrement, IdEnregistrementLie = id });
            if (info.Suivants != null)
                rdc.UpdateDbSet(fiche.IdEnregistrementEnregistrement_Precedent.ToList(), info.Suivants.Select(l => l.Enregistrement.Id).Distinct(), p => p.IdEnregistrement,
                    id => new Enregistrement_Precedent { IdEnregistrement = id, IdEnregistrementLie = fiche.IdEnregistrement });
            if (info.Series != null)
            {
                rdc.UpdateDbSet(fiche.Enregistrement_LiaisonSerie, info.Series, l => l.IdSerie, s => s.Serie.IdSerie,
                    id => new Enregistrement_LiaisonSerie { IdEnregistrement = fiche.IdEnregistrement, IdSerie = id },
                    (l, s, rang) =>
                    {
                        // The inverse of the data layer's GetNumerosParties (NumeroPartie never null).
                        bool changed = l.Rang != rang;
                        l.Rang = (short)rang;
                        // At most three part numbers are kept. The link counts as changed when its
                        // numbers or its rank changed.
                        return l.SetNumerosParties(Math.Min(s.Serie.Parties, 3), s.NumerosParties) || changed;
                    });
            }
            if (info.ISBNs != null)
            {
                int rangIsbn = 0;
                // ISBN rows are matched by id and renumbered from 1 in the list's order. ISBN-13s
                // below follow the same pattern.
                rdc.UpdateDbRecords(fiche.Enregistrement_ISBN, info.ISBNs, i => i.Id, i => i.Id, () => new Enregistrement_ISBN { IdEnregistrement = fiche.IdEnregistrement },
                    (i, data) => { i.ISBN = data.Value; i.Type = data.Type; i.InPrint = data.InPrint; i.Rang = ++rangIsbn; return true; });
            }
            if (info.ISBN13s != null)
            {
                int rangIsbn13 = 0;
                rdc.UpdateDbRecords(fiche.Enregistrement_ISBN13, info.ISBN13s, i => i.Id, i => i.Id, () => new Enregistrement_ISBN13 { IdEnregistrement = fiche.IdEnregistrement },
                    (i, data) => { i.ISBN = data.Value; i.Type = data.Type; i.InPrint = data.InPrint; i.Rang = ++rangIsbn13; return true; });
            }
            if (info.EanData != null)
            {
                // An EAN that goes takes its markets and its cover-element links with it.
                foreach (var ean in fiche.Enregistrement_EAN.Where(e => !info.EanData.Any(data => data.Id == e.Id)).ToList())
                {
                    SaveMarches(ean, new List<InformationsCommerciales.LocalMarcheData>(), rdc);
                    rdc.Enregistrement_Image.DeleteAllOnSubmit(ean.Enregistrement_Image);
                    rdc.Enregistrement_Argumentaire.DeleteAllOnSubmit(ean.Enregistrement_Argumentaire);
                    rdc.Enregistrement_TableDesMatieres.DeleteAllOnSubmit(ean.Enregistrement_TableDesMatieres);
                }
                // A byte counter, so EAN ranks run 1, 2, 3.
                byte rangEan = 0;
                rdc.UpdateDbRecords(fiche.Enregistrement_EAN, info.EanData, e => e.Id, e => e.Id,
                    () => new Enregistrement_EAN { IdEnregistrement = fiche.IdEnregistrement, Designation = "" },
                    (e, data) =>
                    {
                        e.EAN = data.Value;
                        e.Type = data.Type;
                        e.Rang = ++rangEan;
                        // Null market data leaves the EAN's markets untouched.
                        if (data.MarcheData != null)
                            SaveMarches(e, data.MarcheData, rdc);
                        return true;
                    });
            }
        }

        /// <summary>The EAN's markets, each with its distributions and their prices (the HT/VAT pairs in order); a market that goes takes its distributions with it, and they their prices.</summary>
        private static void SaveMarches(Enregistrement_EAN ean, IList<InformationsCommerciales.LocalMarcheData> marches, RefonteDataContext rdc)
        {
            // A market missing from the list has its distributions queued for deletion before the
            // markets are matched.
            foreach (var marche in ean.Enregistrement_Marche.Where(m => !marches.Any(data => data.Id == m.Id)))
                rdc.Enregistrement_Distribution.DeleteAllOnSubmit(marche.Enregistrement_Distribution);
            rdc.UpdateDbRecords(ean.Enregistrement_Marche, marches, m => m.Id, m => m.Id, () => new Enregistrement_Marche { Enregistrement_EAN = ean },
                (m, data) =>
                {
                    m.IdPays = data.IdPays;
                    m.IdDevise = data.IdDevise;
                    m.DateParution = data.DateParution;
                    m.AnneeEdition = data.AnneeEdition;
                    // Markets, their distributions and their prices are each matched by id, one
                    // level nested inside the other.
                    rdc.UpdateDbRecords(m.Enregistrement_Distribution, data.DistributionData, d => d.Id, d => d.Id, () => new Enregistrement_Distribution { Enregistrement_Marche = m, Gencod = "" },
                        (d, distribution) =>
                        {
                            d.IdDisponibilite = distribution.IdDisponibilite;
                            d.CodeDistributeur = distribution.CodeDistributeur ?? "";
                            d.IdDistributeur = distribution.Distributeur == null ? (int?)null : distribution.Distributeur.EntiteReference.Id;
                            rdc.UpdateDbRecords(d.Enregistrement_Prix, distribution.PrixData, p => p.Id, p => p.Id, () => new Enregistrement_Prix { Enregistrement_Distribution = d },
                                (p, prix) =>
                                {
                                    // Null HT/VAT pairs count as none. Example: two pairs fill
                                    // HT1/TVA1 and HT2/TVA2 and clear HT3/TVA3; a fourth pair is
                                    // not stored.
                                    var htTva = prix.PrixHtTva ?? new List<InformationsCommerciales.LocalPrixHtTva>();
                                    p.IdTypePrix = prix.IdTypePrix;
                                    p.DateDebut = prix.DateDebut;
                                    p.DateFin = prix.DateFin;
                                    p.PrixTTC = prix.PrixTtc;
                                    p.PrixHT1 = htTva.Count > 0 ? htTva[0].Ht : (decimal?)null;
                                    p.TVA1 = htTva.Count > 0 ? htTva[0].Tva : (decimal?)null;
                                    p.PrixHT2 = htTva.Count > 1 ? htTva[1].Ht : (decimal?)null;
                                    p.TVA2 = htTva.Count > 1 ? htTva[1].Tva : (decimal?)null;
                                    p.PrixHT3 = htTva.Count > 2 ? htTva[2].Ht : (decimal?)null;
                                    p.TVA3 = htTva.Count > 2 ? htTva[2].Tva : (decimal?)null;
                                    return true;
                                });
                            return true;
                        });
                    return true;
                });
        }

        #endregion

        #region Indexation, summary and notes

        public IndexationData GetIndexationData(int idEnregistrement)
        {
            return Run(rdc =>
            {
                var data = new IndexationData();
                // The data service fills the contract from the record's rows.
                Enregistrements.FillIndexationData(data, idEnregistrement, rdc);
                return data;
            });
        }

        /// <summary>Replaces the record's theme, genres (ranked), audiences, keywords, Dewey links (ranked), subject headings (ranked) and FEL CLIL.</summary>
        public void UpdateIndexationData(int idEnregistrement, IndexationData indexationData)
        {
            Run(rdc =>
            {
                var fiche = Fiche(idEnregistrement, rdc);
                // At most one theme: a value gives a one-item set, and null gives an empty set,
                // which removes the link.
                rdc.UpdateDbSet(rdc.Enregistrement_LiaisonTheme.Where(l => l.IdEnregistrement == idEnregistrement).ToList(),
                    indexationData.Theme.HasValue ? new[] { indexationData.Theme.Value } : new int[0], l => l.IdTheme,
                    id => new Enregistrement_LiaisonTheme { IdEnregistrement = idEnregistrement, IdTheme = id });
                // Genres are ranked in the list's order, and the callback reports only rank
                // changes.
                rdc.UpdateDbSet(fiche.Enregistrement_LiaisonGenre, indexationData.Genre ?? new List<int>(), l => l.IdGenre, g => g,
                    id => new Enregistrement_LiaisonGenre { IdEnregistrement = idEnregistrement, IdGenre = id },
                    (l, g, rang) => { bool changed = l.Rang != rang; l.Rang = (byte)rang; return changed; });
                // Audiences and keywords carry no rank, so their ids are made distinct and matched
                // as sets.
                rdc.UpdateDbSet(fiche.Enregistrement_LiaisonPublic, (indexationData.Public ?? new List<int>()).Distinct(), l => l.IdPublic,
                    id => new Enregistrement_LiaisonPublic { IdEnregistrement = idEnregistrement, IdPublic = id });
                rdc.UpdateDbSet(fiche.Enregistrement_LiaisonLexique, (indexationData.Lexiques ?? new List<int>()).Distinct(), l => l.IdLexiqueMotCle,
                    id => new Enregistrement_LiaisonLexique { IdEnregistrement = idEnregistrement, IdLexiqueMotCle = id });
                SaveDeweyVedettes(fiche, indexationData, rdc);
                // The FEL CLIL link follows the same pattern as the theme: one id or none.
                rdc.UpdateDbSet(rdc.Enregistrement_LiaisonCLIL.Where(l => l.IdEnregistrement == idEnregistrement).ToList(),
                    indexationData.IdCLIL_FEL.HasValue ? new[] { indexationData.IdCLIL_FEL.Value } : new int[0], l => l.IdCLIL,
                    id => new Enregistrement_LiaisonCLIL { IdEnregistrement = idEnregistrement, IdCLIL = id });
                rdc.SubmitChanges("Enregistrement.UpdateIndexationData");
            });
        }

        /// <summary>The Dewey links kept by their key (Dewey, geographic notation) and the subject headings by their id, as OeuvreDomainService saves a work's, each ranked in the list's order.</summary>
        public static void SaveDeweyVedettes(Enregistrement_Fiche fiche, IndexationData indexationData, RefonteDataContext rdc)
        {
            // Dewey links are keyed by the pair (Dewey, geographic notation) and ranked in the
            // list's order.
            rdc.UpdateDbSet(fiche.Enregistrement_LiaisonDewey, indexationData.Dewey ?? new List<LienDewey>(), l => (l.IdDewey, l.IdNotationGeographique), d => (d.IdDewey, d.IdNotationGeographique),
                key => new Enregistrement_LiaisonDewey { IdEnregistrement = fiche.IdEnregistrement, IdDewey = key.Item1, IdNotationGeographique = key.Item2 },
                (l, d, rang) =>
                {
                    l.OeuvreOuCritique = DataLayer.Services.LienDeweyHelpers.LienDeweyUtils.OCToDb(d.OeuvreOuCritique);
                    // A null literature country code is stored as "".
                    l.CodePaysLitterature = d.CodePaysLitterature ?? "";
                    l.Rang = (byte)rang;
                    return true;
                });
            byte rangVedette = 0;
            // Headings with no subjects are skipped, and are not saved at all.
            rdc.UpdateDbRecords(fiche.Enregistrement_LiaisonMatiere, (indexationData.Vedettes ?? new List<DataContracts.Data.Matiere.VedetteData>()).Where(v => v.Matieres != null && v.Matieres.Count > 0),
                l => l.Id, v => v.Id, () => new Enregistrement_LiaisonMatiere { IdEnregistrement = fiche.IdEnregistrement },
                (l, v) =>
                {
                    // The padding of six nulls makes indexes 0 to 5 always valid. Example:
                    // subjects [10, 20] give 10, 20 and four nulls. Subjects past the sixth are
                    // not stored.
                    var ids = v.Matieres.Select(m => (int?)m.EntiteReference.Id).Concat(Enumerable.Repeat((int?)null, 6)).ToList();
                    l.Rang = ++rangVedette;
                    // The filter above guarantees at least one subject, so the first id has a
                    // value.
                    l.IdMatiere1 = ids[0].Value;
                    l.IdMatiere2 = ids[1];
                    l.IdMatiere3 = ids[2];
                    l.IdMatiere4 = ids[3];
                    l.IdMatiere5 = ids[4];
                    l.IdMatiere6 = ids[5];
                    l.Sujet = v.Sujet;
                    return true;
                });
        }

        public IList<EnregistrementFD> GetIndexationFichesDialogue(int idEnregistrement)
        {
            return Run(rdc => EnregistrementDataService.GetIndexationFichesDialogue(idEnregistrement, rdc));
        }

        public ResumeNotesData GetResumeNotesData(int idEnregistrement)
        {
            return Run(rdc =>
            {
                var data = ResumeNotesData.ServerCreate();
                // The data service fills the summary and notes from the record.
                Enregistrements.FillResumeNotesData(data, idEnregistrement, rdc);
                return data;
            });
        }

        /// <summary>Saves the summary, its embargo (a right of its own, and only while the publication date allows it), writing languages and notes (one a type).</summary>
        public void UpdateResumeNotesData(int idEnregistrement, ResumeNotesData resumeNotesData)
        {
            Run(rdc =>
            {
                var fiche = Fiche(idEnregistrement, rdc);
                // The embargo right is demanded only when the flag changes.
                if (resumeNotesData.EmbargoResume != fiche.EmbargoResume)
                    CustomPrincipal.DemandRole(Habilitation.Enregistrement.EmbargoResume);
                fiche.Resume = resumeNotesData.Resume;
                fiche.EmbargoResume = resumeNotesData.EmbargoResume;
                // A null language list leaves the stored languages unchanged.
                if (resumeNotesData.IdLangueEcriture != null)
                    fiche.IdLanguesEcriture = GlobalDataService.IdLanguesListToXml(resumeNotesData.IdLangueEcriture, true);
                // Blank notes are dropped, and one note is kept per type, the last one sent.
                // Example: two notes of one type, "a" then "b", keep "b".
                var notes = (resumeNotesData.Notes ?? new List<ResumeNotesData.NoteData>()).Where(n => !string.IsNullOrWhiteSpace(n.Note))
                    .GroupBy(n => (byte)n.TypeNote).Select(g => g.Last()).ToList();
                // Notes are matched by type. The callback reports a change only when the text
                // differs.
                rdc.UpdateDbSet(fiche.Enregistrement_Note, notes, n => n.IdTypeNote, n => (byte)n.TypeNote,
                    id => new Enregistrement_Note { IdEnregistrement = idEnregistrement, IdTypeNote = id },
                    (n, data, rang) => { bool changed = n.Note != data.Note; n.Note = data.Note; return changed; });
                rdc.SubmitChanges("Enregistrement.UpdateResumeNotesData");
            });
        }

        #endregion

        #region Contents

        public ElementsContenus GetElementsContenus(int idEnregistrement)
        {
            // The contents block is read on its own through the same builder that
            // GetBlocDescriptionPhysique uses.
            return Run(rdc => ElementsContenus(idEnregistrement, rdc));
        }

        private static ElementsContenus ElementsContenus(int idEnregistrement, RefonteDataContext rdc)
        {
            var result = DataContracts.Domain.Enregistrement.ElementsContenus.ServerCreate();
            // Elements are listed in rank order, and the ISU ids they contain are collected once,
            // distinct.
            var elements = rdc.Enregistrement_ElementContenu.Where(ec => ec.IdEnregistrement == idEnregistrement).OrderBy(ec => ec.Rang).ToList();
            var idsContenus = elements.Where(ec => ec.IdEnregistrementContenu.HasValue).Select(ec => ec.IdEnregistrementContenu.Value).Distinct().ToList();
            // The contained ISUs' titles in one pass of the title factory (none to read without them).
            var titrailles = idsContenus.Count == 0 ? null : Enregistrements.GetTitrailleNativeAndSortString(idsContenus, rdc);
            foreach (var ec in elements)
            {
                var element = ElementContenu.ServerCreate(ec.Id, ec.IdEnregistrementContenu);
                element.TypeElement = (TypeElement)ec.IdTypeElement;
                element.Description = ec.Description;
                // Only elements that contain an ISU get the ISU details.
                if (ec.IdEnregistrementContenu.HasValue)
                {
                    // A contained ISU stands for the record it is linked to (as EnregistrementDataService.FillTitresMentionsExportData reads it), or for its own.
                    int idContenu = ec.Enregistrement_Enregistrement.IdEnregistrementLie ?? ec.IdEnregistrementContenu.Value;
                    // The fiche of the record the element stands for, with its box flag and its
                    // first EAN by rank.
                    var contenu = rdc.Enregistrement_Fiche.Where(f => f.IdEnregistrement == idContenu).Select(f => new { f.ContenuCoffret, Ean = f.Enregistrement_EAN.OrderBy(e => e.Rang).Select(e => e.EAN).FirstOrDefault() }).SingleOrDefault();
                    // No fiche means the element is only an ISU, not yet a record.
                    element._OnlyIsu = contenu == null;
                    element._ContenuCoffret = contenu != null && contenu.ContenuCoffret;
                    element._EAN = contenu == null ? null : contenu.Ean;
                    // The number is built from the record stood for and its box flag.
                    element._NoCalipse = Enregistrement.NoCalipse(idContenu, element._ContenuCoffret);
                    // The titles are looked up by the contained ISU's own id.
                    element._TitrailleIsu = titrailles[ec.IdEnregistrementContenu.Value][0];
                }
                result.ElementList.Add(element);
            }
            return result;
        }

        /// <summary>The rank of a record's next contained element, after its last (1 for its first).</summary>
        private static byte RangElementSuivant(int idEnregistrement, RefonteDataContext rdc)
        {
            // Max on a nullable gives null for a record with no elements, so its first element
            // gets rank 1.
            return (byte)((rdc.Enregistrement_ElementContenu.Where(e => e.IdEnregistrement == idEnregistrement).Max(e => (int?)e.Rang) ?? 0) + 1);
        }

        /// <summary>A new ISU, in the record's batch and written by the same editor, as the record's last contained element.</summary>
        public ElementContenu NewIsuContenu(int idEnregistrement)
        {
            // The current user is read before the context is opened.
            int idUtilisateur = CustomPrincipal.Current.Id;
            return Run(rdc =>
            {
                // The parent ISU's batch, basket and editor. With no parent the new ISU has no
                // batch, and the current user becomes its editor.
                var parent = rdc.Enregistrement_Enregistrement.Where(ee => ee.Id == idEnregistrement).Select(ee => new { ee.IdLot, ee.IdPanier, ee.Enregistrement_Redaction.IdUtilisateurRedacteur }).SingleOrDefault();
                var isu = new Enregistrement_Enregistrement { IdLot = parent == null ? null : parent.IdLot, IdPanier = parent == null ? null : parent.IdPanier };
                // The new redaction is created now, due now, with no native EAN. IsNouveautePure
                // makes CheckAndSaveUO count it as a creation.
                isu.Enregistrement_Redaction = new Enregistrement_Redaction
                {
                    QuandCreation = rdc.Now, IdUtilisateurCreation = idUtilisateur, QuandLivraisonPrevu = rdc.Now, EanNatif = "",
                    IdUtilisateurRedacteur = parent == null ? idUtilisateur : parent.IdUtilisateurRedacteur, IsNouveautePure = true,
                };
                rdc.Enregistrement_Enregistrement.InsertOnSubmit(isu);
                var ec = new Enregistrement_ElementContenu
                {
                    IdEnregistrement = idEnregistrement, IdTypeElement = (byte)TypeElement.Enregistrement, Enregistrement_Enregistrement = isu, Description = "",
                    Rang = RangElementSuivant(idEnregistrement, rdc),
                };
                rdc.Enregistrement_ElementContenu.InsertOnSubmit(ec);
                // The submit gives the ISU and the element their ids, which the returned element
                // needs.
                rdc.SubmitChanges("Enregistrement.NewIsuContenu");
                // A new ISU has no fiche yet, so the element is returned as ISU-only without
                // querying.
                var element = ElementContenu.ServerCreate(ec.Id, isu.Id);
                element.TypeElement = TypeElement.Enregistrement;
                element._OnlyIsu = true;
                element._NoCalipse = Enregistrement.NoCalipse(isu.Id, false);
                return element;
            });
        }

        public void DeleteElementContenuTypeEnregistrement(int idEnregistrement, int idElementContenu)
        {
            Run(rdc =>
            {
                // Only an element of type record belonging to this record is deleted. The ISU it
                // contains stays.
                rdc.Enregistrement_ElementContenu.DeleteOnSubmit(rdc.Enregistrement_ElementContenu.Single(ec => ec.Id == idElementContenu && ec.IdEnregistrement == idEnregistrement && ec.IdTypeElement == (byte)TypeElement.Enregistrement));
                rdc.SubmitChanges("Enregistrement.DeleteElementContenuTypeEnregistrement");
            });
        }

        #endregion

        #region ISU: initialisation, editor, validation

        public Initialisation GetInitialisation(int idIsu)
        {
            return Run(rdc =>
            {
                var isu = Isu(idIsu, rdc);
                var redaction = isu.Enregistrement_Redaction;
                var init = Initialisation.ServerCreate(idIsu);
                // An ISU can be initialised only when it has a redaction, no redaction titles and
                // no fiche.
                init._CanBeInitialised = redaction != null && !redaction.Enregistrement_RedactionTitre.Any() && !rdc.Enregistrement_Fiche.Any(f => f.IdEnregistrement == idIsu);
                init.IdEnregistrementLie = isu.IdEnregistrementLie;
                // The action's fields are the client's, set by the action chosen (UpdateInitialisation): a kind left on the redaction would mix with it.
                return init;
            });
        }

        /// <summary>
        /// Starts the ISU by the Recherche/Contrôle action chosen: linked to a record, or with the redaction titles the action implies
        /// (TitresInitialisation), which the title editor then edits and validates. An action that would make a record contain itself is refused.
        /// </summary>
        public void UpdateInitialisation(Initialisation initialisation)
        {
            Run(rdc =>
            {
                var isu = Isu(initialisation.IdIsu, rdc);
                var redaction = isu.Enregistrement_Redaction;
                // Linking to a record replaces the titles path.
                if (initialisation.IdEnregistrementLie.HasValue)
                {
                    // The records that contain the ISU then contain the record it is linked to.
                    foreach (int idContenant in rdc.Enregistrement_ElementContenu.Where(ec => ec.IdEnregistrementContenu == isu.Id).Select(ec => ec.IdEnregistrement).ToList())
                        CheckBoucleContenu(idContenant, initialisation.IdEnregistrementLie.Value, rdc);
                    isu.IdEnregistrementLie = initialisation.IdEnregistrementLie;
                }
                else
                {
                    // The titles path refuses to run while titles are already in edit.
                    if (redaction.Enregistrement_RedactionTitre.Any())
                        throw new InvalidStateException("Les titres de l'enregistrement sont déjà en cours de modification.");
                    // For a volume, the cloned record will contain this ISU (NouvelleFiche), so
                    // that is checked for a loop first.
                    if (initialisation.IdEnregistrementClone.HasValue && initialisation.CréerUnVolume)
                        CheckBoucleContenu(initialisation.IdEnregistrementClone.Value, isu.Id, rdc);
                    // The lookups are passed as functions, so TitresInitialisation loads only what
                    // the chosen action needs.
                    InsertTitres(TitresInitialisation(initialisation, redaction, id => rdc.Oeuvre_Oeuvre.Single(o => o.Id == id), id => Fiche(id, rdc)), rdc);
                }
                rdc.SubmitChanges("Enregistrement.UpdateInitialisation");
            });
        }

        /// <summary>
        /// The redaction titles that start the ISU (not linked) for the action chosen, and its kind (its redaction's flags):
        /// another edition of a record (IdEnregistrementClone): the record's titles; a volume of it (with CréerUnVolume): the record's work
        /// as the set title of an empty main title, the record kept as the one the volume goes into; a work (IdOeuvre): its titles, with
        /// its set (IdOeuvreOpp) as set title; a periodical (IdSerieRevue): a periodical main title with its series link; else an empty
        /// work, periodical or product title.
        /// </summary>
        public static List<Enregistrement_RedactionTitre> TitresInitialisation(Initialisation init, Enregistrement_Redaction redaction, Func<int, Oeuvre_Oeuvre> oeuvre, Func<int, Enregistrement_Fiche> fiche)
        {
            int id = redaction.IdEnregistrement;
            var titres = new List<Enregistrement_RedactionTitre>();
            bool revue = false, produit = false;
            // Cleared first, so only the volume path sets it again.
            redaction.IdEnregistrementCreerUnVolume = null;
            if (init.IdEnregistrementClone.HasValue && init.CréerUnVolume)
            {
                // The cloned record's main work title becomes the set title, keeping its rank of
                // 1, and an empty main title of rank 1 is added after it.
                titres.AddRange(TitresOeuvres(fiche(init.IdEnregistrementClone.Value)).Where(t => !t.IsOpp && !t.IsContenu));
                titres.ForEach(t => t.IsOpp = true);
                titres.Add(new Enregistrement_RedactionTitre { IdRedactionTitreNature = 1, Rang = 1, Numerotation = "" });
                redaction.IdEnregistrementCreerUnVolume = init.IdEnregistrementClone;
            }
            else if (init.IdEnregistrementClone.HasValue)
                titres.AddRange(TitresEnregistrement(fiche(init.IdEnregistrementClone.Value), out revue, out produit));
            else if (init.IdOeuvre.HasValue)
            {
                var oc = oeuvre(init.IdOeuvre.Value);
                // The set title's dependence comes from the work's grouping link to that set.
                var ensembles = init.IdOeuvreOpp.HasValue
                    ? new[] { Tuple.Create(oeuvre(init.IdOeuvreOpp.Value), oc.LiaisonRegroupe_OeuvreLie.Any(l => l.IdOeuvre == init.IdOeuvreOpp.Value && l.TitreDependant)) }
                    : new Tuple<Oeuvre_Oeuvre, bool>[0];
                // Empty dictionaries give the work's own titles and null nominal forms, which
                // InsertTitres then fills.
                titres.AddRange(TitresOeuvres(id, oc, ensembles, new Dictionary<int, Enregistrement_TitreMentionNumerotation>(), new Dictionary<int, Enregistrement_LiaisonAuteur>()));
            }
            else if (init.IdSerieRevue.HasValue)
            {
                // Both the periodical main title and its set title name the series.
                revue = true;
                titres.Add(new Enregistrement_RedactionTitre { IdRedactionTitreNature = RedactionTitreNature.TitleRevue, Rang = 1, IdNiveauCompletudeTitre = NiveauCompletudeTitre.IdComplet, Numerotation = "", IdSerieRevue = init.IdSerieRevue });
                titres.Add(new Enregistrement_RedactionTitre { IdRedactionTitreNature = 1, Rang = 1, IdNiveauCompletudeTitre = NiveauCompletudeTitre.IdComplet, IsOpp = true, Numerotation = "", IdSerieRevue = init.IdSerieRevue });
            }
            else if (init.IsNewOeuvre || init.IsNewRevue || init.IsNewProduit)
            {
                revue = init.IsNewRevue;
                produit = !revue && init.IsNewProduit;
                // A periodical's or product's block sets no completeness level: its title starts complete, or GetProblemeCollection's TitreIncomplet never lets it be validated.
                titres.Add(new Enregistrement_RedactionTitre { IdRedactionTitreNature = revue ? RedactionTitreNature.TitleRevue : (byte)1, Rang = 1, IdNiveauCompletudeTitre = revue || produit ? NiveauCompletudeTitre.IdComplet : NiveauCompletudeTitre.IdNouveau, Numerotation = "", IsProduit = produit });
            }
            // Every title, including those copied from another record, gets this ISU's id.
            titres.ForEach(t => t.IdEnregistrement = id);
            // With no action matched, the list stays empty and the kind becomes work.
            SetKind(redaction, revue, produit);
            return titres;
        }

        /// <summary>Refuses to have the record (or ISU) idContenu contained in idContenant when that makes a record contain itself (BoucleContenu).</summary>
        private static void CheckBoucleContenu(int idContenant, int idContenu, RefonteDataContext rdc)
        {
            // A contained ISU stands for the record it is linked to.
            Func<int, List<int>> contenus = id => rdc.Enregistrement_ElementContenu.Where(ec => ec.IdEnregistrement == id && ec.IdEnregistrementContenu != null)
                .Select(ec => ec.Enregistrement_Enregistrement.IdEnregistrementLie ?? ec.IdEnregistrementContenu.Value).ToList();
            // The contained id is replaced by the record it is linked to. Single throws for an
            // unknown ISU.
            int idRecord = rdc.Enregistrement_Enregistrement.Where(ee => ee.Id == idContenu).Select(ee => ee.IdEnregistrementLie ?? ee.Id).Single();
            if (BoucleContenu(idContenant, idRecord, contenus))
                throw new EnregistrementContenuLoopException("La présence d'une boucle d'enregistrements contenus a été détectée.");
        }

        /// <summary>True when containing idContenu in idContenant makes a record contain itself: idContenu is idContenant or contains it, directly or through others (contenus: the records a record contains).</summary>
        public static bool BoucleContenu(int idContenant, int idContenu, Func<int, List<int>> contenus)
        {
            // A depth-first walk with a visited set, so cycles already present still end. Example:
            // A contains B and B contains C; putting A into C walks A, B, C, meets C and returns
            // true.
            var vus = new HashSet<int>();
            var aVoir = new Stack<int>(new[] { idContenu });
            while (aVoir.Count > 0)
            {
                int id = aVoir.Pop();
                if (id == idContenant)
                    return true;
                if (vus.Add(id))
                    contenus(id).ForEach(aVoir.Push);
            }
            return false;
        }

        public void AssignRedacteur(int idIsu, int versionRedaction, int? idUtilisateurRedacteur)
        {
            // A single assignment uses the bulk path. The version argument is not passed on.
            BulkAssignRedacteur(new List<int> { idIsu }, idUtilisateurRedacteur);
        }

        public void BulkAssignRedacteur(List<int> idsIsu, int? idUtilisateurRedacteur)
        {
            // The right is demanded once, before the context is opened.
            CustomPrincipal.DemandRole(Habilitation.Isu.AssignerRedacteur);
            Run(rdc =>
            {
                foreach (var redaction in rdc.Enregistrement_Redaction.Where(r => idsIsu.Contains(r.IdEnregistrement)))
                {
                    redaction.IdUtilisateurRedacteur = idUtilisateurRedacteur;
                    // Clearing the editor clears the assignment date too. Ids with no redaction
                    // are skipped.
                    redaction.QuandUtilisateurRedacteur = idUtilisateurRedacteur.HasValue ? rdc.Now : (DateTime?)null;
                }
                rdc.SubmitChanges("Enregistrement.AssignRedacteur");
            });
        }

        public IsuValidation GetIsuValidation(int idIsu)
        {
            return Run(rdc =>
            {
                var isu = Isu(idIsu, rdc);
                var validation = IsuValidation.ServerCreate(idIsu);
                validation.Valide = isu.QuandValidationRED.HasValue;
                validation._DateEmbargoLot = isu.Lot_Lot == null ? null : isu.Lot_Lot.DateEmbargo;
                // The embargo is the date on the linked record's fiche, or on the ISU's own; with
                // no fiche it is null.
                validation.DateEmbargo = rdc.Enregistrement_Fiche.Where(f => f.IdEnregistrement == (isu.IdEnregistrementLie ?? idIsu)).Select(f => f.DateEmbargo).SingleOrDefault();
                validation._ConditionManquanteCollection = ConditionsManquantes(idIsu, rdc);
                return validation;
            });
        }

        /// <summary>What the ISU's record (the one it is linked to, or its own) still lacks; its work, periodical or product is its editorial root's.</summary>
        private static ICollection<IsuValidation.ConditionManquante> ConditionsManquantes(int idIsu, RefonteDataContext rdc)
        {
            // With no fiche, the link to a work or product is the only condition reported.
            var fiche = FicheIsu(Isu(idIsu, rdc), rdc);
            if (fiche == null)
                return new List<IsuValidation.ConditionManquante> { IsuValidation.ConditionManquante.LienVersOeuvreOuProduit };
            var racine = fiche.Enregistrement_RacineEditoriale;
            // The root counts when it names a work or has a periodical or product part. Redaction
            // titles of the record mean titles are still in edit.
            return ConditionsManquantes(
                racine != null && (racine.IdOeuvre.HasValue || racine.Enregistrement_RacineEditorialeRevue != null || racine.Enregistrement_RacineEditorialeProduit != null),
                fiche.Enregistrement_LiaisonMarque.Any(),
                fiche.Enregistrement_EAN.Any(),
                fiche.Enregistrement_EAN.Any(e => e.Enregistrement_Marche.Any(m => m.DateParution != null)),
                rdc.Enregistrement_LiaisonTheme.Any(l => l.IdEnregistrement == fiche.IdEnregistrement),
                fiche.Enregistrement_LiaisonGenre.Any(),
                fiche.Enregistrement_LiaisonPublic.Any(),
                rdc.Enregistrement_RedactionTitre.Any(t => t.IdEnregistrement == fiche.IdEnregistrement),
                fiche.IdDescriptionPhysique.HasValue);
        }

        /// <summary>The ISU's record: the one it is linked to, or its own; null while it has none.</summary>
        private static Enregistrement_Fiche FicheIsu(Enregistrement_Enregistrement isu, RefonteDataContext rdc)
        {
            int idEnregistrement = isu.IdEnregistrementLie ?? isu.Id;
            // SingleOrDefault returns null while the record has no fiche.
            return rdc.Enregistrement_Fiche.SingleOrDefault(f => f.IdEnregistrement == idEnregistrement);
        }

        /// <summary>What a record still lacks to be validated, from what it has.</summary>
        public static ICollection<IsuValidation.ConditionManquante> ConditionsManquantes(bool hasOeuvreOuProduit, bool hasMarque, bool hasEan, bool hasDateParution,
            bool hasTheme, bool hasGenre, bool hasPublic, bool titresEnModification, bool hasDescriptionPhysique)
        {
            // Conditions are added in a fixed order, one per missing item.
            var conditions = new List<IsuValidation.ConditionManquante>();
            if (!hasOeuvreOuProduit) conditions.Add(IsuValidation.ConditionManquante.LienVersOeuvreOuProduit);
            if (!hasMarque) conditions.Add(IsuValidation.ConditionManquante.LienVersMarque);
            if (!hasEan) conditions.Add(IsuValidation.ConditionManquante.PresenceEAN);
            if (!hasDateParution) conditions.Add(IsuValidation.ConditionManquante.DateParutionRenseignee);
            if (!hasTheme) conditions.Add(IsuValidation.ConditionManquante.IndexationTheme);
            if (!hasGenre) conditions.Add(IsuValidation.ConditionManquante.IndexationGenre);
            if (!hasPublic) conditions.Add(IsuValidation.ConditionManquante.IndexationPublic);
            if (titresEnModification) conditions.Add(IsuValidation.ConditionManquante.ValidationOuAnnulationTitres);
            if (!hasDescriptionPhysique) conditions.Add(IsuValidation.ConditionManquante.DescriptionPhysique);
            return conditions;
        }

        /// <summary>True while the ISU's batch is not closed.</summary>
        public bool CheckLotIsOpen(IsuValidation isuValidation)
        {
            // An unknown ISU, or one with no batch, gives false.
            return Run(rdc => rdc.Enregistrement_Enregistrement.Where(ee => ee.Id == isuValidation.IdIsu).Select(ee => ee.Lot_Lot != null && !ee.Lot_Lot.Ferme).SingleOrDefault());
        }

        /// <summary>
        /// Validates (or un-validates) the ISU and its record (ValiderFiche), sets the record's embargo and computes its stored accessibility; a validation with conditions missing needs force.
        /// </summary>
        public void UpdateIsuValidation(IsuValidation isuValidation, bool force, bool isLateDateUpdate)
        {
            int idUtilisateur = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var isu = Isu(isuValidation.IdIsu, rdc);
                var fiche = FicheIsu(isu, rdc);
                // Validation runs only when the ISU is not yet validated.
                if (isuValidation.Valide && !isu.QuandValidationRED.HasValue)
                {
                    var manquantes = ConditionsManquantes(isuValidation.IdIsu, rdc);
                    // Missing conditions block the validation unless force is true. Their names
                    // are joined into the message.
                    if (manquantes.Count > 0 && !force)
                        throw new InvalidStateException("Validation impossible : " + string.Join(", ", manquantes));
                    isu.QuandValidationRED = rdc.Now;
                    isu.IdUtilisateurValidationRED = idUtilisateur;
                    if (fiche != null)
                    {
                        fiche.QuandValidationRED = rdc.Now;
                        fiche.IdUtilisateurValidationRED = idUtilisateur;
                        // The fiche gets the same validation time and user as the ISU, and its
                        // state through ValiderFiche.
                        ValiderFiche(fiche, isu.Enregistrement_Redaction, true);
                    }
                }
                else if (!isuValidation.Valide && isu.QuandValidationRED.HasValue)
                {
                    isu.QuandValidationRED = null;
                    isu.IdUtilisateurValidationRED = null;
                    if (fiche != null)
                        ValiderFiche(fiche, isu.Enregistrement_Redaction, false);
                }
                // The embargo and the computed accessibility are written whether or not the
                // validation changed.
                if (fiche != null)
                {
                    fiche.DateEmbargo = isuValidation.DateEmbargo;
                    fiche.SetCalculatedAccessibilite();
                }
                rdc.SubmitChanges("Enregistrement.UpdateIsuValidation");
            });
        }

        /// <summary>
        /// The record's state on (un-)validation: valid, the state it had kept by the ISU's redaction (IdEtatBackup); put back on
        /// un-validation (proposed when none was kept).
        /// </summary>
        public static void ValiderFiche(Enregistrement_Fiche fiche, Enregistrement_Redaction redaction, bool valide)
        {
            // Example: a fiche in state X is validated, so X is kept and the state becomes valid;
            // un-validated, it returns to X, or to proposed when nothing was kept or the redaction
            // is missing.
            if (valide && redaction != null)
                redaction.IdEtatBackup = fiche.IdEtat;
            fiche.IdEtat = valide ? (byte)Etat.Valide : redaction?.IdEtatBackup ?? (byte)Etat.Propose;
        }

        /// <summary>
        /// Once validated, the ISU's work units (UO) from the calculation table: creation or change, of a book in hand
        /// or a forthcoming one (a late date update counts as forthcoming), by record type and category; logged in the UO history.
        /// </summary>
        public void CheckAndSaveUO(IsuValidation isuValidation, bool isLateDateUpdate)
        {
            Run(rdc =>
            {
                var isu = Isu(isuValidation.IdIsu, rdc);
                var fiche = FicheIsu(isu, rdc);
                // Nothing is done for an ISU that is not validated, has no fiche or has no record
                // type.
                if (!isu.QuandValidationRED.HasValue || fiche == null || !isu.IdTypeEnregistrement.HasValue)
                    return;
                byte idCategorie = (byte)EnregistrementDataService.GetCategorieEnregistrementWithFiche(fiche.IdEnregistrement, rdc);
                // With no calculation row for the type and category, nothing is saved.
                var calcul = rdc.Enregistrement_CalculUO.SingleOrDefault(c => c.IdTypeEnregistrement == isu.IdTypeEnregistrement.Value && c.IdCategorieEnregistrement == idCategorie);
                if (calcul == null)
                    return;
                bool creation = isu.Enregistrement_Redaction != null && isu.Enregistrement_Redaction.IsNouveautePure;
                bool livre = fiche.LivreEnMain && !isLateDateUpdate;
                // Example: a creation with the book in hand takes UOCreaLivre; a late date update
                // forces the AP column. A null value gives 0.
                double uo = (creation ? (livre ? calcul.UOCreaLivre : calcul.UOCreaAP) : (livre ? calcul.UOModifLivre : calcul.UOModifAP)) ?? 0;
                isu.UO = uo;
                // Each calculation adds a history row, marked P for a product and O otherwise.
                rdc.Enregistrement_HistoriqueUO.InsertOnSubmit(new Enregistrement_HistoriqueUO
                {
                    IdISU = isu.Id, IdEnregistrement = fiche.IdEnregistrement, IdCategorie = idCategorie, IdTypeEnregistrement = isu.IdTypeEnregistrement.Value,
                    UO = uo, DateChange = rdc.Now, OeuvreVsProduit = isu.Enregistrement_Redaction != null && isu.Enregistrement_Redaction.IsProduit ? "P" : "O",
                });
                rdc.SubmitChanges("Enregistrement.CheckAndSaveUO");
            });
        }

        #endregion

        #region Dialogue sheets

        public EnregistrementFD NewFicheDialogue(int idEnregistrement, short idTypeControleAction, string libelleTypeControleAction, string question, short? rangTitre)
        {
            // The title rank is checked against the sheet type before any context is opened.
            if (!FicheDialogue.IsRangTitreValid(new[] { idTypeControleAction }, rangTitre))
                throw new InvalidClientDataException("Ce type de fiche dialogue n'accepte pas le rang de titre " + rangTitre);
            int idUtilisateur = CustomPrincipal.Current.Id;
            return Run(rdc =>
            {
                var fd = new Enregistrement_FicheDialogue
                {
                    IdEnregistrement = idEnregistrement, IdType = idTypeControleAction, RangTitre = rangTitre, Question = question, IdEmetteur = idUtilisateur,
                    IdBlockGestion = (short)ControleActionDataService.GetBlockGestionForIdTypeControleActionFicheDialogue(idTypeControleAction),
                    // The control/action list reads each C/A and, for a sheet's, the sheet linked to it (its signature has no source: empty).
                    Systeme_ControleAction = new Systeme_ControleAction { IdType = idTypeControleAction, Libelle = libelleTypeControleAction ?? "", Signature = "", IdEmetteur = idUtilisateur, DateCreation = rdc.Now },
                };
                rdc.Enregistrement_FicheDialogue.InsertOnSubmit(fd);
                rdc.SubmitChanges("Enregistrement.NewFicheDialogue");
                // The submit gives the sheet its id before it is mapped back.
                return ControleActionDataService.GetEnregistrementFD(fd);
            });
        }

        /// <summary>Sets the question of a sheet already open and returns it.</summary>
        public EnregistrementFD FicheDialogueQuestion(int idFicheDialogue, string question)
        {
            return Run(rdc =>
            {
                var fd = rdc.Enregistrement_FicheDialogue.Single(f => f.Id == idFicheDialogue);
                // The question is replaced whether or not the sheet is still open.
                fd.Question = question;
                rdc.SubmitChanges("Enregistrement.FicheDialogueQuestion");
                return ControleActionDataService.GetEnregistrementFD(fd);
            });
        }

        /// <summary>Answers and closes the sheet; unless answerOnly, its control/action is resolved too.</summary>
        public EnregistrementFD FicheDialogueAnswer(int idFicheDialogue, string reponse, bool answerOnly)
        {
            return Run(rdc =>
            {
                var fd = rdc.Enregistrement_FicheDialogue.Single(f => f.Id == idFicheDialogue);
                fd.Reponse = reponse;
                // Setting the resolution date closes the sheet, which FichesOuvertes then stops
                // listing.
                fd.DateResolution = rdc.Now;
                // Unless answerOnly, the linked control/action is resolved at the same time.
                if (!answerOnly && fd.Systeme_ControleAction != null)
                    fd.Systeme_ControleAction.DateResolution = rdc.Now;
                rdc.SubmitChanges("Enregistrement.FicheDialogueAnswer");
                return ControleActionDataService.GetEnregistrementFD(fd);
            });
        }

        #endregion

        #region Deletion

        /// <summary>What the deletion would touch, as shown before the password is asked.</summary>
        public string GetEnregistrementDeletionImpact(int idEnregistrement)
        {
            return Run(rdc => DeletionImpact(
                rdc.Enregistrement_EAN.Count(e => e.IdEnregistrement == idEnregistrement),
                rdc.Enregistrement_Enregistrement.Count(ee => ee.IdEnregistrementLie == idEnregistrement || ee.Id == idEnregistrement),
                rdc.Enregistrement_ElementContenu.Count(ec => ec.IdEnregistrementContenu == idEnregistrement),
                rdc.Enregistrement_Fiche.Count(f => f.IdEnregistrementPapier == idEnregistrement),
                rdc.Enregistrement_Fiche.Where(f => f.IdEnregistrement == idEnregistrement).SelectMany(f => f.Commercialisation_Commercialisable.Commercialisation_LienHierarchie).Count()));
        }

        /// <summary>
        /// The record's rows that the database keeps it by and the card's blocks don't delete: its ISBNs and ISBN-13s, its events
        /// with their links either way, its preceding-record links either way, its RDUE, summaries, movement and online book, and the
        /// inherited marketing links it takes or leaves explicitly (its own marketing links keep it, see the impact).
        /// </summary>
        public static void DeleteLignesFiche(Enregistrement_Fiche fiche, RefonteDataContext rdc)
        {
            // These rows are queued for deletion in the caller's submit, none is sent here.
            rdc.Enregistrement_ISBN.DeleteAllOnSubmit(fiche.Enregistrement_ISBN);
            rdc.Enregistrement_ISBN13.DeleteAllOnSubmit(fiche.Enregistrement_ISBN13);
            foreach (var evenement in fiche.Enregistrement_Evenement)
            {
                // Event links are deleted both ways, from and to each event.
                rdc.Enregistrement_EvenementLien.DeleteAllOnSubmit(evenement.Enregistrement_EvenementLien);
                rdc.Enregistrement_EvenementLien.DeleteAllOnSubmit(evenement.EvenementLien_EvenementLie);
            }
            rdc.Enregistrement_Evenement.DeleteAllOnSubmit(fiche.Enregistrement_Evenement);
            rdc.Enregistrement_Precedent.DeleteAllOnSubmit(fiche.Enregistrement_Precedent);
            rdc.Enregistrement_Precedent.DeleteAllOnSubmit(fiche.IdEnregistrementEnregistrement_Precedent);
            rdc.Enregistrement_RDUE.DeleteAllOnSubmit(fiche.Enregistrement_RDUE);
            rdc.Enregistrement_Resume.DeleteAllOnSubmit(fiche.Enregistrement_Resume);
            // The movement and the online book are single rows, deleted only when present.
            if (fiche.Enregistrement_Mouvement != null)
                rdc.Enregistrement_Mouvement.DeleteOnSubmit(fiche.Enregistrement_Mouvement);
            if (fiche.Enregistrement_LivreEnLigne != null)
                rdc.Enregistrement_LivreEnLigne.DeleteOnSubmit(fiche.Enregistrement_LivreEnLigne);
            if (fiche.Commercialisation_Commercialisable != null)
                rdc.Commercialisation_LienHierarchieHeritage.DeleteAllOnSubmit(fiche.Commercialisation_Commercialisable.Commercialisation_LienHierarchieHeritage.ToList());
        }

        /// <summary>The deletion impact text; contained-in and digital links, and the record's own marketing links, forbid the deletion.</summary>
        public static string DeletionImpact(int eans, int isus, int contenants, int numeriques, int commercialisations)
        {
            // Example: 2 EANs, 1 ISU and no blocking link give two lines, the EANs' and the ISUs'.
            var lines = new List<string> { string.Format("{0} EAN et leurs marchés, distributions, prix et éléments de couverture liés seront supprimés.", eans) };
            if (isus > 0)
                lines.Add(string.Format("{0} unité(s) de saisie seront marquées « fiche supprimée ».", isus));
            if (contenants > 0)
                lines.Add(string.Format("Suppression impossible : l'enregistrement est contenu dans {0} autre(s) enregistrement(s).", contenants));
            if (numeriques > 0)
                lines.Add(string.Format("Suppression impossible : {0} enregistrement(s) numérique(s) pointent vers cet enregistrement papier.", numeriques));
            if (commercialisations > 0)
                lines.Add(string.Format("Suppression impossible : l'enregistrement a {0} lien(s) de commercialisation.", commercialisations));
            // The lines are joined with the platform's newline.
            return string.Join(Environment.NewLine, lines);
        }

        public string DeleteEnregistrement(int idEnregistrement, string password, bool confirmed)
        {
            // The right is demanded, and the user read, before the context is opened.
            CustomPrincipal.DemandRole(Habilitation.Enregistrement.Suppression);
            int idUtilisateur = CustomPrincipal.Current.Id;
            return Run(rdc =>
            {
                // The password is checked before the confirmation, and both before any link check.
                if (!IsCurrentUserPassword(password, rdc))
                    throw new InvalidClientDataException("Mot de passe incorrect : l'enregistrement n'a pas été supprimé.");
                if (!confirmed)
                    throw new InvalidClientDataException("Suppression non confirmée : l'enregistrement n'a pas été supprimé.");
                // The same containment and digital links that the impact reports block the
                // deletion.
                if (rdc.Enregistrement_ElementContenu.Any(ec => ec.IdEnregistrementContenu == idEnregistrement) || rdc.Enregistrement_Fiche.Any(f => f.IdEnregistrementPapier == idEnregistrement))
                    throw new InvalidStateException("Suppression impossible : l'enregistrement est lié à d'autres enregistrements.");
                var fiche = Fiche(idEnregistrement, rdc);
                if (fiche.Commercialisation_Commercialisable != null && fiche.Commercialisation_Commercialisable.Commercialisation_LienHierarchie.Any())
                    throw new InvalidStateException("Suppression impossible : l'enregistrement a des liens de commercialisation.");
                // The record's own ISU is marked « fiche supprimée »; the ISUs linked to it lose the link (its key) and are marked « lien supprimé ».
                foreach (var isu in rdc.Enregistrement_Enregistrement.Where(ee => ee.Id == idEnregistrement || ee.IdEnregistrementLie == idEnregistrement).ToList())
                {
                    // An ISU linked to the record loses the link and is flagged as having lost it.
                    if (isu.IdEnregistrementLie == idEnregistrement)
                    {
                        isu.IdEnregistrementLie = null;
                        isu.EnregistrementLieSupprime = true;
                    }
                    if (isu.Id == idEnregistrement)
                        isu.FicheSupprime = true;
                    // The record's own ISU gets one deleted-fiche row, never a second one.
                    if (isu.Id == idEnregistrement && !rdc.Enregistrement_FicheSupprime.Any(s => s.IdEnregistrement == isu.Id))
                        rdc.Enregistrement_FicheSupprime.InsertOnSubmit(new Enregistrement_FicheSupprime { IdEnregistrement = isu.Id, IdSource = fiche.IdSource, IdFournisseur = fiche.IdFournisseur, QuandCreation = rdc.Now, IdUtilisateurCreation = idUtilisateur });
                }
                DeleteLignesFiche(fiche, rdc);
                // Each EAN's prices, distributions, markets and cover element links are queued
                // before the EAN itself.
                foreach (var ean in fiche.Enregistrement_EAN)
                {
                    foreach (var marche in ean.Enregistrement_Marche)
                    {
                        foreach (var distribution in marche.Enregistrement_Distribution)
                            rdc.Enregistrement_Prix.DeleteAllOnSubmit(distribution.Enregistrement_Prix);
                        rdc.Enregistrement_Distribution.DeleteAllOnSubmit(marche.Enregistrement_Distribution);
                    }
                    rdc.Enregistrement_Marche.DeleteAllOnSubmit(ean.Enregistrement_Marche);
                    rdc.Enregistrement_Image.DeleteAllOnSubmit(ean.Enregistrement_Image);
                    rdc.Enregistrement_Argumentaire.DeleteAllOnSubmit(ean.Enregistrement_Argumentaire);
                    rdc.Enregistrement_TableDesMatieres.DeleteAllOnSubmit(ean.Enregistrement_TableDesMatieres);
                }
                rdc.Enregistrement_EAN.DeleteAllOnSubmit(fiche.Enregistrement_EAN);
                rdc.Enregistrement_LiaisonAuteur.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonAuteur);
                rdc.Enregistrement_LiaisonMarque.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonMarque);
                rdc.Enregistrement_LiaisonSerie.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonSerie);
                rdc.Enregistrement_LiaisonGenre.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonGenre);
                rdc.Enregistrement_LiaisonPublic.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonPublic);
                rdc.Enregistrement_LiaisonLexique.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonLexique);
                rdc.Enregistrement_LiaisonDewey.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonDewey);
                rdc.Enregistrement_LiaisonMatiere.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonMatiere);
                rdc.Enregistrement_LiaisonTitreForme.DeleteAllOnSubmit(fiche.Enregistrement_LiaisonTitreForme);
                rdc.Enregistrement_LiaisonTheme.DeleteAllOnSubmit(rdc.Enregistrement_LiaisonTheme.Where(l => l.IdEnregistrement == idEnregistrement));
                rdc.Enregistrement_LiaisonCLIL.DeleteAllOnSubmit(rdc.Enregistrement_LiaisonCLIL.Where(l => l.IdEnregistrement == idEnregistrement));
                rdc.Enregistrement_Note.DeleteAllOnSubmit(fiche.Enregistrement_Note);
                rdc.Enregistrement_ElementContenu.DeleteAllOnSubmit(fiche.Enregistrement_ElementContenu);
                rdc.Enregistrement_TitreMentionNumerotation.DeleteAllOnSubmit(fiche.Enregistrement_TitreMentionNumerotation);
                // The fiche is queued last, after every row listed above.
                rdc.Enregistrement_Fiche.DeleteOnSubmit(fiche);
                rdc.SubmitChanges("Enregistrement.DeleteEnregistrement");
                // The box flag is read from the fiche object still in memory after the submit.
                return string.Format("L'enregistrement {0} a été supprimé.", Enregistrement.NoCalipse(idEnregistrement, fiche.ContenuCoffret));
            });
        }

        #endregion

        #region Grouped change

        /// <summary>Applies the grouped change to each record on its French market; records where it can't apply are returned with the cause.</summary>
        public IList<ModificationGroupeeRejet> ModificationGroupee(ModificationGroupee modificationGroupee)
        {
            var m = modificationGroupee;
            // Each right is demanded once for the whole change, before the context is opened.
            if (m.DateLeveeEmbargoDiffusion.HasValue)
                CustomPrincipal.DemandRole(Habilitation.Enregistrement.DateLeveeEmbargoDiffusion);
            if (m.EmbargoResumeChange != Operation.None)
                CustomPrincipal.DemandRole(Habilitation.Enregistrement.EmbargoResume);
            return Run(rdc =>
            {
                var rejets = new List<ModificationGroupeeRejet>();
                foreach (int idEnregistrement in m.IdsEnregistrement)
                {
                    var fiche = Fiche(idEnregistrement, rdc);
                    // Only the French market (IdPaysMarche) of each EAN is touched.
                    var marches = fiche.Enregistrement_EAN.SelectMany(e => e.Enregistrement_Marche).Where(mc => mc.IdPays == EnregistrementDataService.IdPaysMarche).ToList();
                    var distributions = marches.SelectMany(mc => mc.Enregistrement_Distribution).ToList();
                    // The earliest publication date decides whether a summary embargo is possible.
                    // With no dates, Min gives null.
                    var cause = Rejet(m, marches.Count, fiche.Enregistrement_EAN.Count, distributions.Count, distributions.SelectMany(d => d.Enregistrement_Prix).Count(),
                        Enregistrement_Fiche.EmbargoResumePossible(marches.Select(mc => mc.DateParution).Where(d => d.HasValue).Min()));
                    // A rejected record is left as it is, and the others still get the change.
                    if (cause.HasValue)
                    {
                        rejets.Add(new ModificationGroupeeRejet(idEnregistrement, cause.Value));
                        continue;
                    }
                    if (m.DispoChange != Operation.None)
                        distributions.ForEach(d => d.IdDisponibilite = m.IdDisponibilite);
                    if (m.DateParutChange != Operation.None)
                        marches.ForEach(mc => mc.DateParution = m.DateParutChange == Operation.Delete ? null : m.DateParution);
                    if (m.PrixTTCChange != Operation.None && m.PrixTTC.HasValue)
                        distributions.Single().Enregistrement_Prix.Single().PrixTTC = m.PrixTTC.Value;
                    if (m.DistributeurChange != Operation.None)
                        distributions.Single().IdDistributeur = m.DistributeurChange == Operation.Delete ? null : (int?)m.Distributeur.Id;
                    if (m.AccessChange != Operation.None)
                        SetAccessibilite(m, fiche);
                    if (m.EmbargoResumeChange != Operation.None)
                        fiche.EmbargoResume = m.EmbargoResume ?? false;
                }
                // One submit for all the records that were not rejected.
                rdc.SubmitChanges("Enregistrement.ModificationGroupee");
                return (IList<ModificationGroupeeRejet>)rejets;
            });
        }

        /// <summary>
        /// The grouped accessibility change sets only what its type names: the editor out of scope, accessibility prevented, the
        /// embargo date, accessibility restored (no longer prevented), the diffusion embargo's end; Delete clears what it names. The record's stored accessibility is computed again.
        /// </summary>
        public static void SetAccessibilite(ModificationGroupee m, Enregistrement_Fiche fiche)
        {
            // Example: Accessible with Delete sets EmpecherAccessibilite to true.
            bool set = m.AccessChange != Operation.Delete;
            switch ((TypeAccessibiliteChange?)m.IdTypeAccessibiliteChange)
            {
                case TypeAccessibiliteChange.EditeurHorsPerimetre:
                    fiche.EditeurHorsPerimetre = set;
                    break;
                case TypeAccessibiliteChange.Empecher:
                    fiche.EmpecherAccessibilite = set;
                    break;
                case TypeAccessibiliteChange.Embargo:
                    fiche.DateEmbargo = set ? m.DateEmbargo : null;
                    break;
                case TypeAccessibiliteChange.Accessible:
                    fiche.EmpecherAccessibilite = !set;
                    break;
                case TypeAccessibiliteChange.DateLeveeEmbargoDiffusion:
                    fiche.DateLeveeEmbargoDiffusion = set ? m.DateLeveeEmbargoDiffusion : null;
                    break;
            }
            // An unmatched type changes nothing, but the accessibility is still computed again.
            fiche.SetCalculatedAccessibilite();
        }

        /// <summary>Why the grouped change can't apply to a record (from the counts of its French markets, EANs, distributions and prices), or null.</summary>
        public static ModificationGroupeeRejet.CauseRejet? Rejet(ModificationGroupee m, int marchesFrancais, int eans, int distributions, int prix, bool embargoResumePossible)
        {
            // The market-related changes are availability, publication date, price and
            // distributor.
            bool marche = m.DispoChange != Operation.None || m.DateParutChange != Operation.None || m.PrixTTCChange != Operation.None || m.DistributeurChange != Operation.None;
            // The causes are tested in order and the first one wins. Example: a price change with
            // one French market, one distribution and no price gives PasDePrix.
            if (marche && marchesFrancais > 1)
                return ModificationGroupeeRejet.CauseRejet.MultiMarchéFrançais;
            if (marche && marchesFrancais == 0 && eans > 1)
                return ModificationGroupeeRejet.CauseRejet.MultiEANSansMarché;
            if ((m.PrixTTCChange != Operation.None || m.DistributeurChange != Operation.None) && distributions > 1)
                return ModificationGroupeeRejet.CauseRejet.MultiDistributeur;
            if (m.PrixTTCChange != Operation.None && m.PrixTTC.HasValue && prix == 0)
                return ModificationGroupeeRejet.CauseRejet.PasDePrix;
            if (m.PrixTTCChange != Operation.None && m.PrixTTC.HasValue && prix > 1)
                return ModificationGroupeeRejet.CauseRejet.MultiPrix;
            // A distributor change with no distribution reports MultiEANSansMarché.
            if (m.DistributeurChange != Operation.None && distributions == 0)
                return ModificationGroupeeRejet.CauseRejet.MultiEANSansMarché;
            if (m.EmbargoResumeChange != Operation.None && (m.EmbargoResume ?? false) && !embargoResumePossible)
                return ModificationGroupeeRejet.CauseRejet.EmbargoResumeImpossible;
            return null;
        }

        #endregion

        #region Cover elements

        /// <summary>Links the cover elements (images, arguments, tables of contents) to the EAN.</summary>
        public void AddBlob(int idEan, IList<EntiteReference> blobs)
        {
            CustomPrincipal.DemandRole(Habilitation.ElementsDeCouverture.Ecriture);
            Run(rdc =>
            {
                // Inserts are only queued. An unsupported type throws before the submit, so
                // nothing is linked.
                foreach (var blob in blobs)
                {
                    if (blob.IdTypeEntite == TypeEntite.IdImage)
                        rdc.Enregistrement_Image.InsertOnSubmit(new Enregistrement_Image { IdEAN = idEan, IdImage = blob.Id, DateDebut = rdc.Now });
                    else if (blob.IdTypeEntite == TypeEntite.IdArgumentaire)
                        rdc.Enregistrement_Argumentaire.InsertOnSubmit(new Enregistrement_Argumentaire { IdEAN = idEan, IdArgumentaire = blob.Id, DateDebut = rdc.Now });
                    else if (blob.IdTypeEntite == TypeEntite.IdTableDesMatieres)
                        rdc.Enregistrement_TableDesMatieres.InsertOnSubmit(new Enregistrement_TableDesMatieres { IdEAN = idEan, IdTableDesMatieres = blob.Id, DateDebut = rdc.Now });
                    else
                        throw new InvalidClientDataException("Type d'entité non géré : " + blob.IdTypeEntite);
                }
                rdc.SubmitChanges("Enregistrement.AddBlob");
            });
        }

        public bool UpdateCategorieBlob(IList<EntiteReference> blobs, CategorieBlob categorieBlob, bool force)
        {
            return ChangeBlobs(blobs, force, "Enregistrement.UpdateCategorieBlob", (rdc, images, argumentaires, tables) =>
            {
                // Every blob of each type takes the new category.
                images.ForEach(b => b.IdCategorie = (byte)categorieBlob);
                argumentaires.ForEach(b => b.IdCategorie = (byte)categorieBlob);
                tables.ForEach(b => b.IdCategorie = (byte)categorieBlob);
            });
        }

        public bool DeleteBlob(IList<EntiteReference> blobs, bool force)
        {
            return ChangeBlobs(blobs, force, "Enregistrement.DeleteBlob", (rdc, images, argumentaires, tables) =>
            {
                // The blobs themselves are deleted after ChangeBlobs has removed their EAN links.
                rdc.Blob_Image.DeleteAllOnSubmit(images);
                rdc.Blob_Argumentaire.DeleteAllOnSubmit(argumentaires);
                rdc.Blob_TableDesMatieres.DeleteAllOnSubmit(tables);
            });
        }

        /// <summary>False, nothing done, when an element is still linked to an EAN and force is false; with force the links go first.</summary>
        private static bool ChangeBlobs(IList<EntiteReference> blobs, bool force, string typeTransaction,
            Action<RefonteDataContext, List<Blob_Image>, List<Blob_Argumentaire>, List<Blob_TableDesMatieres>> change)
        {
            CustomPrincipal.DemandRole(Habilitation.ElementsDeCouverture.Ecriture);
            // Ids are split by type. Any other type is ignored.
            var idsImage = blobs.Where(b => b.IdTypeEntite == TypeEntite.IdImage).Select(b => b.Id).ToList();
            var idsArgumentaire = blobs.Where(b => b.IdTypeEntite == TypeEntite.IdArgumentaire).Select(b => b.Id).ToList();
            var idsTable = blobs.Where(b => b.IdTypeEntite == TypeEntite.IdTableDesMatieres).Select(b => b.Id).ToList();
            return Run(rdc =>
            {
                var liensImage = rdc.Enregistrement_Image.Where(l => idsImage.Contains(l.IdImage)).ToList();
                var liensArgumentaire = rdc.Enregistrement_Argumentaire.Where(l => idsArgumentaire.Contains(l.IdArgumentaire)).ToList();
                var liensTable = rdc.Enregistrement_TableDesMatieres.Where(l => idsTable.Contains(l.IdTableDesMatieres)).ToList();
                // Without force, any remaining link makes it return false before anything changes.
                if (!force && (liensImage.Count > 0 || liensArgumentaire.Count > 0 || liensTable.Count > 0))
                    return false;
                // With force, the links are queued for deletion first, and the change is applied
                // in the same submit.
                rdc.Enregistrement_Image.DeleteAllOnSubmit(liensImage);
                rdc.Enregistrement_Argumentaire.DeleteAllOnSubmit(liensArgumentaire);
                rdc.Enregistrement_TableDesMatieres.DeleteAllOnSubmit(liensTable);
                change(rdc, rdc.Blob_Image.Where(b => idsImage.Contains(b.Id)).ToList(), rdc.Blob_Argumentaire.Where(b => idsArgumentaire.Contains(b.Id)).ToList(),
                    rdc.Blob_TableDesMatieres.Where(b => idsTable.Contains(b.Id)).ToList());
                rdc.SubmitChanges(typeTransaction);
                return true;
            });
        }

        #endregion
    }
}
