/*
 * Reads and saves a brand's signalétique, its management state and its ISBN segments with their
 * ranges, proposes free segments, and deletes the brand, each through Run with a data context.
 * Every write demands Marque.Ecriture first, stages its inserts and deletes, touches the brand
 * through DomainGestion and ends with a single SubmitChanges, so a thrown role check or lookup
 * leaves nothing saved. The static helpers NombrePlage, CapaciteSegment and NextSegment do the
 * ISBN arithmetic used when reading segments and proposing new ones. Appellations builds
 * appellation and label contracts on reading and writes their fields back on saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Brands: signalétique (appellations, products, specialities), management, ISBN segments, deletion.</summary>
    public class MarqueDomainService : ServiceBase, IMarqueDomainService
    {
        public MarqueSignaletique GetMarqueSignaletique(int idMarque)
        {
            return Run(rdc =>
            {
                // Single throws when no brand has this id.
                var m = rdc.Societe_Marque.Single(x => x.Id == idMarque);
                var s = DomainGestion.With(MarqueSignaletique.ServerCreate(idMarque), m);
                // Ordering by the boolean DateFin != "" puts open appellations (empty end date)
                // first, then the latest start date first among each group.
                s.AppellationList = m.Societe_AppellationMarque.OrderBy(a => a.DateFin != "").ThenByDescending(a => a.DateDebut)
                    .Select(a => Appellations.New(a.Id, a.FormeClassement, a.DateDebut, a.DateFin,
                        a.Societe_LibelleMarque.Select(l => Appellations.NewLibelle(l.Id, l.IdTypeLibelle, l.FormeLongue, l.FormeNormee, l.IdLocalitePays)))).ToList();
                s.IdDepartementEditorial = m.IdDepartementEditorial;
                s.IdProduitSet = m.Societe_SegmentationProduitMarque.Select(p => p.IdProduit).ToList();
                // The editorial departments offered are those of the brand's owning legal entity;
                // the label lookup must hold an entry for each id, and its first label is shown.
                var idsDe = rdc.Societe_DepartementEditorial.Where(de => de.IdActeurJuridique == m.IdActeurJuridiqueProprietaire).Select(de => de.Id).ToList();
                var libellesDe = ActeurJuridiqueDataService.GetDELibelleReferenceActive(idsDe, rdc);
                s._DepartementEditorialList = idsDe.Select(id => IdLibelle.New(id, libellesDe[id][0])).ToList();
                s.LieuDePublication = m.LieuDePublication;
                s.IdUtilisateurSuiviPar = m.IdUtilisateurSuiviPar;
                // The follow-up choice list comes from the users GetUtilisateursPP returns for
                // "CRE", shown by their code.
                s._SuiviParList = DataServices.SystemeDataService.GetUtilisateursPP("CRE", null, rdc).Select(u => IdLibelle.New(u.Id, u.Code)).ToList();
                s.Commentaire = m.Commentaire;
                s.CommentaireEditorial = m.CommentaireEditorial;
                s.CnufEditeur = m.CnufEditeur;
                s.AnnonceurLH = m.AnnonceurLH;
                s.Predictible = m.Predictible;
                s.PerimetreWelnolia = m.PerimetreWelnolia;
                s.IdSpecialiteList = m.Societe_SpecialiteMarque.Select(sp => sp.IdSpecialite).ToList();
                // Set when the owning legal entity's nationality is Canada.
                s._AjIsNationaliteCanada = m.Societe_ActeurJuridique.IdLocaliteNationalite == Localite.IdCanada;
                s.NoBtlf = m.NoBtlf;
                s.NoBtlf_New = m.NoBtlf_New;
                s.CoordonnéesPersonnelles = m.CoordonneesPersonnelles;
                return s;
            });
        }

        public void UpdateMarqueSignaletique(MarqueSignaletique marqueSignaletique)
        {
            // The role is demanded before the context is used, so a refused caller stages nothing.
            CustomPrincipal.DemandRole(Habilitation.Marque.Ecriture);
            Run(rdc =>
            {
                var s = marqueSignaletique;
                var m = rdc.Societe_Marque.Single(x => x.Id == s.IdMarque);
                // A dropped appellation goes with its labels (NO ACTION foreign keys), as on deletion.
                foreach (var dbA in m.Societe_AppellationMarque.Where(a => s.AppellationList == null || !s.AppellationList.Any(x => x.Id == a.Id)).ToList())
                    rdc.Societe_LibelleMarque.DeleteAllOnSubmit(dbA.Societe_LibelleMarque.ToList());
                // Existing appellations are matched by Id to the sent ones; new ones are created
                // attached to the brand, and the update delegate writes their fields and then
                // their labels.
                rdc.UpdateDbRecords(m.Societe_AppellationMarque.ToList(), s.AppellationList, a => a.Id, a => a.Id,
                    () => new Societe_AppellationMarque { Societe_Marque = m },
                    (dbA, a) =>
                    {
                        // Null classification form and dates are stored as empty strings.
                        Appellations.Set(a, v => dbA.FormeClassement = v, v => dbA.DateDebut = v, v => dbA.DateFin = v);
                        // Each appellation's labels are reconciled the same way, matched by Id.
                        rdc.UpdateDbRecords(dbA.Societe_LibelleMarque.ToList(), a.LibelleList, l => l.Id, l => l.Id,
                            () => new Societe_LibelleMarque { Societe_AppellationMarque = dbA },
                            (dbL, l) =>
                            {
                                dbL.IdTypeLibelle = l.IdTypeLibelle;
                                dbL.FormeLongue = l.FormeLongue ?? "";
                                dbL.FormeNormee = l.FormeNormee ?? "";
                                dbL.IdLocalitePays = l.IdLocalitePays;
                                return true;
                            });
                        return true;
                    });
                m.IdDepartementEditorial = s.IdDepartementEditorial;
                // Duplicate product ids are removed and a null list is passed as an empty one.
                rdc.UpdateDbSet(m.Societe_SegmentationProduitMarque.ToList(), (s.IdProduitSet ?? new List<short>()).Distinct(), p => p.IdProduit,
                    id => new Societe_SegmentationProduitMarque { Societe_Marque = m, IdProduit = id });
                rdc.UpdateDbSet(m.Societe_SpecialiteMarque.ToList(), (s.IdSpecialiteList ?? new List<short>()).Distinct(), p => p.IdSpecialite,
                    id => new Societe_SpecialiteMarque { Societe_Marque = m, IdSpecialite = id });
                m.LieuDePublication = s.LieuDePublication ?? "";
                // Changing the follow-up user needs a further role, demanded only when the value
                // really changes; a refusal throws before SubmitChanges, so none of the edits
                // above are saved.
                if (m.IdUtilisateurSuiviPar != s.IdUtilisateurSuiviPar)
                {
                    CustomPrincipal.DemandRole(Habilitation.Marque.SuiviParEcriture);
                    m.IdUtilisateurSuiviPar = s.IdUtilisateurSuiviPar;
                }
                m.Commentaire = s.Commentaire ?? "";
                m.CommentaireEditorial = s.CommentaireEditorial ?? "";
                m.CnufEditeur = s.CnufEditeur ?? "";
                m.AnnonceurLH = s.AnnonceurLH;
                m.Predictible = s.Predictible;
                m.PerimetreWelnolia = s.PerimetreWelnolia;
                m.NoBtlf = s.NoBtlf;
                m.NoBtlf_New = s.NoBtlf_New;
                // A null value leaves the stored personal-details flag as it was.
                if (s.CoordonnéesPersonnelles.HasValue) m.CoordonneesPersonnelles = s.CoordonnéesPersonnelles.Value;
                // Touch runs before SubmitChanges so its change commits with the rest.
                DomainGestion.Touch(m, rdc);
                rdc.SubmitChanges("Marque.UpdateMarqueSignaletique");
            });
        }

        public EntiteGestion GetMarqueGestion(int idMarque)
        {
            return Run(rdc =>
            {
                var m = rdc.Societe_Marque.Single(x => x.Id == idMarque);
                // State and status are read from the brand row and handed to DomainGestion with
                // the brand itself.
                return DomainGestion.Get(EntiteReference.NewForMarque(idMarque), m.IdEtat, m.IdStatut, m);
            });
        }

        public void UpdateMarqueGestion(EntiteGestion gestion)
        {
            CustomPrincipal.DemandRole(Habilitation.Marque.Ecriture);
            Run(rdc =>
            {
                var m = rdc.Societe_Marque.Single(x => x.Id == gestion.EntiteReference.Id);
                // Both values are compared as bytes; when neither differs the method returns
                // without history, touch or submit.
                bool etat = m.IdEtat != (byte)gestion.Etat, statut = m.IdStatut != (byte)gestion.Statut;
                if (!etat && !statut) return;
                // The history row holds only what changed: a state change alone stores IdEtat and
                // leaves IdStatut null.
                rdc.Societe_HistoriqueMarque.InsertOnSubmit(new Societe_HistoriqueMarque
                {
                    IdMarque = m.Id, Quand = rdc.Now, IdUtilisateur = CustomPrincipal.Current.Id,
                    IdEtat = etat ? (byte?)gestion.Etat : null, IdStatut = statut ? (byte?)gestion.Statut : null
                });
                m.IdEtat = (byte)gestion.Etat;
                m.IdStatut = (byte)gestion.Statut;
                DomainGestion.Touch(m, rdc);
                rdc.SubmitChanges("Marque.UpdateMarqueGestion");
            });
        }

        public MarqueSegmentsData GetMarqueSegments(int idMarque)
        {
            return Run(rdc =>
            {
                var m = rdc.Societe_Marque.Single(x => x.Id == idMarque);
                var data = DomainGestion.With(new MarqueSegmentsData { IdMarque = idMarque }, m);
                // Segments are listed in code order, each with its ranges in order of first code.
                foreach (var lien in m.Societe_LienMarqueSegmentISBN.OrderBy(l => l.Velralor_SegmentISBN.Code))
                {
                    var seg = lien.Velralor_SegmentISBN;
                    var segment = SegmentISBNData.ServerCreate(seg.Id);
                    segment.SegmentCode = seg.Code;
                    segment.SegmentAffichage = seg.Affichage;
                    segment.IdSequence = seg.IdSequenceISBN;
                    // True only when the segment has a sequence and that sequence's PourVELRALOR
                    // is non-zero.
                    segment.SequencePourVelralor = seg.Velralor_SequenceISBN != null && seg.Velralor_SequenceISBN.PourVELRALOR != 0;
                    segment.AttributionVelralor = seg.Velralor_AttributionSegmentISBN != null;
                    segment.HasVelralorData = seg.Velralor_AttributionSegmentISBN != null;
                    segment.Date = lien.DateDebut;
                    segment.EnvoyerAgenceInternationale = lien.EnvoyerAgenceInternationale;
                    // Counts every brand linked to the segment, this one included.
                    segment.NbLiaisonSegment = seg.Societe_LienMarqueSegmentISBN.Count;
                    foreach (var p in seg.Velralor_PlageISBN.OrderBy(p => p.CodeDebut))
                    {
                        var plage = PlageISBNData.ServerCreate(p.Id);
                        plage.Date = p.Date;
                        plage.NumeroDebut = p.CodeDebut;
                        plage.NumeroFin = p.CodeFin;
                        plage.IdExtension = p.IdExtension;
                        // A range from 1000 to 1999 gives 1000; see NombrePlage for ranges that
                        // give 0.
                        plage.Nombre = NombrePlage(p.CodeDebut, p.CodeFin);
                        segment.PlagesISBN.Add(plage);
                    }
                    data.SegmentsISBN.Add(segment);
                }
                return data;
            });
        }

        /// <summary>Numbers in an ISBN range from its first to its last code (0 when they are not numbers).</summary>
        public static int NombrePlage(string debut, string fin)
        {
            long d, f;
            // Both ends must parse and the end must not be below the start: 1000 to 1999 gives
            // 1999 - 1000 + 1 = 1000, while 1999 to 1000 or a non-numeric end gives 0.
            return long.TryParse(debut, out d) && long.TryParse(fin, out f) && f >= d ? (int)(f - d + 1) : 0;
        }

        /// <summary>
        /// Saves the brand's segments: a new one takes the segment of that code or makes it (in its sequence, which
        /// records it as attributed when the Velralor agency attributes it); dropped links go, with a segment no
        /// brand or attribution keeps; ranges are saved as sent.
        /// </summary>
        public void UpdateMarqueSegments(MarqueSegmentsData marqueSegments)
        {
            CustomPrincipal.DemandRole(Habilitation.Marque.Ecriture);
            Run(rdc =>
            {
                var m = rdc.Societe_Marque.Single(x => x.Id == marqueSegments.IdMarque);
                // Collects each link saved in this call; links of the brand not in it are removed
                // afterwards.
                var kept = new HashSet<Societe_LienMarqueSegmentISBN>();
                foreach (var s in marqueSegments.SegmentsISBN ?? new List<SegmentISBNData>())
                {
                    // Group separators are stripped before the code is looked up or stored.
                    var code = Shared.IsbnEanUtils.StripGroupSeparators(s.SegmentCode ?? "");
                    // With an id the segment must exist, as Single throws otherwise; without one
                    // it is looked up by code and created below when none has that code.
                    var seg = s.IdSegmentISBN.HasValue
                        ? rdc.Velralor_SegmentISBN.Single(x => x.Id == s.IdSegmentISBN.Value)
                        : rdc.Velralor_SegmentISBN.SingleOrDefault(x => x.Code == code);
                    if (seg == null)
                    {
                        // The display form defaults to the code when none is sent.
                        seg = new Velralor_SegmentISBN { Code = code, Affichage = string.IsNullOrEmpty(s.SegmentAffichage) ? code : s.SegmentAffichage, IdSequenceISBN = s.IdSequence };
                        rdc.Velralor_SegmentISBN.InsertOnSubmit(seg);
                    }
                    // An attribution is added only once per segment. The sequence's last
                    // attributed code moves forward only to a code that is ordinally greater and
                    // has the sequence's code length: with CodeAttribue 2345 and CodeDebut 2000,
                    // code 2350 is recorded, 2300 is not.
                    if (s.AttributionVelralor && seg.Velralor_AttributionSegmentISBN == null)
                    {
                        rdc.Velralor_AttributionSegmentISBN.InsertOnSubmit(new Velralor_AttributionSegmentISBN
                        {
                            Velralor_SegmentISBN = seg, IdActeurJuridiqueDestinataire = m.IdActeurJuridiqueProprietaire, DateAttribution = rdc.Now
                        });
                        var sequence = s.IdSequence.HasValue ? rdc.Velralor_SequenceISBN.SingleOrDefault(x => x.Id == s.IdSequence.Value) : null;
                        if (sequence != null && string.Compare(code, sequence.CodeAttribue ?? "", StringComparison.Ordinal) > 0 && code.Length == sequence.CodeDebut.Length)
                            sequence.CodeAttribue = code;
                    }
                    // A segment created in this call still has Id 0 until submit and so cannot
                    // have a link yet; otherwise the brand's existing link to it is reused.
                    var lien = seg.Id == 0 ? null : m.Societe_LienMarqueSegmentISBN.SingleOrDefault(l => l.IdSegmentISBN == seg.Id);
                    if (lien == null)
                    {
                        lien = new Societe_LienMarqueSegmentISBN { Societe_Marque = m, Velralor_SegmentISBN = seg };
                        rdc.Societe_LienMarqueSegmentISBN.InsertOnSubmit(lien);
                    }
                    kept.Add(lien);
                    lien.DateDebut = s.Date;
                    lien.EnvoyerAgenceInternationale = s.EnvoyerAgenceInternationale;
                    // The segment's ranges are reconciled by Id with the sent ones, null codes
                    // stored as empty strings.
                    rdc.UpdateDbRecords(seg.Velralor_PlageISBN.ToList(), s.PlagesISBN, p => p.Id, p => p.Id,
                        () => new Velralor_PlageISBN { Velralor_SegmentISBN = seg },
                        (dbP, p) => { dbP.CodeDebut = p.NumeroDebut ?? ""; dbP.CodeFin = p.NumeroFin ?? ""; dbP.Date = p.Date; dbP.IdExtension = p.IdExtension; return true; });
                }
                // A dropped link is deleted, and its segment goes with its ranges only when it has
                // no Velralor attribution and all its links are this brand's.
                foreach (var lien in m.Societe_LienMarqueSegmentISBN.Where(l => !kept.Contains(l)).ToList())
                {
                    rdc.Societe_LienMarqueSegmentISBN.DeleteOnSubmit(lien);
                    var seg = lien.Velralor_SegmentISBN;
                    if (seg.Velralor_AttributionSegmentISBN == null && seg.Societe_LienMarqueSegmentISBN.All(l => l.IdMarque == m.Id))
                    {
                        rdc.Velralor_PlageISBN.DeleteAllOnSubmit(seg.Velralor_PlageISBN.ToList());
                        rdc.Velralor_SegmentISBN.DeleteOnSubmit(seg);
                    }
                }
                DomainGestion.Touch(m, rdc);
                rdc.SubmitChanges("Marque.UpdateMarqueSegments");
            });
        }

        /// <summary>
        /// The sequences of the nationality whose segments hold nombre ISBNs; proposing also gives each one the next
        /// free segment (sequences that are full are left out).
        /// </summary>
        public SegmentsISBNPropositionData GetPropositionSegment(int idNationalite, int nombre, bool proposer)
        {
            return Run(rdc =>
            {
                var data = new SegmentsISBNPropositionData();
                // The nationality's sequences, ordered by first code, are materialized before the
                // loop.
                foreach (var seq in rdc.Velralor_SequenceISBN.Where(s => s.IdLocalitePays == idNationalite).OrderBy(s => s.CodeDebut).ToList())
                {
                    // Only sequences whose segments hold exactly nombre ISBNs are proposed: a
                    // first code of 8 digits gives 10^4 = 10000.
                    if (CapaciteSegment(seq.CodeDebut) != nombre) continue;
                    var proposition = new SegmentISBNPropositionData
                    {
                        IdSequence = seq.Id,
                        SegmentAttribue = "",
                        SegmentDebut = seq.CodeDebut,
                        SegmentFin = seq.CodeFin,
                        DernierAttribue = seq.CodeAttribue ?? "",
                        Commentaire = seq.Commentaire ?? "",
                        Nombre = nombre,
                        SequencePourVELRALOR = seq.PourVELRALOR != 0,
                        GroupeCode = seq.Velralor_GroupeISBN.Code,
                        GroupeAffichage = seq.Velralor_GroupeISBN.Affichage,
                    };
                    if (proposer)
                    {
                        var next = NextSegment(seq.CodeAttribue, seq.CodeDebut, seq.CodeFin);
                        // When proposing, a full sequence is skipped; without proposing every
                        // matching sequence is kept and SegmentAttribue stays empty.
                        if (next == null) continue;
                        proposition.SegmentAttribue = next;
                        proposition.SegmentVoulu = next;
                    }
                    data.Segment.Add(proposition);
                }
                return data;
            });
        }

        /// <summary>ISBNs a segment of that code holds: 10 to the power of the digits left before the check digit.</summary>
        public static long CapaciteSegment(string code)
        {
            // A 13-digit ISBN has 12 digits before the check digit, so code 978221 leaves 6 free
            // digits and 10^6 = 1000000 ISBNs; codes of 12 digits or more give 1.
            return (long)Math.Pow(10, 12 - Math.Min(code.Length, 12));
        }

        /// <summary>The segment after the last one attributed in a sequence (its first when none is); null past its end.</summary>
        public static string NextSegment(string dernierAttribue, string debut, string fin)
        {
            string next;
            // No last attributed code, or one below the first, starts at the first code; otherwise
            // the last is incremented and zero-padded to the first code's length, and long.Parse
            // throws when it is not a number.
            if (string.IsNullOrEmpty(dernierAttribue) || string.CompareOrdinal(dernierAttribue, debut) < 0)
                next = debut;
            else
                next = (long.Parse(dernierAttribue) + 1).ToString().PadLeft(debut.Length, '0');
            // With first 2000 and end 2999, last 2345 gives 2346; last 2999 gives 3000, past the
            // end, so null; 9999 gives 10000, longer than the first code, so null as well.
            return next.Length == debut.Length && string.CompareOrdinal(next, fin) <= 0 ? next : null;
        }

        /// <summary>What keeps the brand from being deleted (empty when nothing does).</summary>
        public string GetMarqueDeletionImpact(int idMarque)
        {
            return Run(rdc =>
            {
                var m = rdc.Societe_Marque.Single(x => x.Id == idMarque);
                // Each label is counted against this brand; missing optional rows count 0. Only
                // segments attributed by Velralor are counted, since the others are removed with
                // the brand by DeleteMarque.
                return ContactDomainService.ImpactText(new Dictionary<string, int>
                {
                    { "enregistrement(s)", m.Enregistrement_LiaisonMarque.Count },
                    { "rédaction(s) d'enregistrement", m.Enregistrement_Redaction.Count },
                    { "racine(s) éditoriale(s)", m.Enregistrement_RacineEditorialeMarque.Count },
                    { "série(s)", m.Serie_LiaisonMarque.Count },
                    { "série(s) ObvoLio", m.ObvoLio_SerieLiaisonMarque.Count },
                    { "dossier(s) Livres Hebdo", m.LivresHebdo_CampagneDossier.Count },
                    { "marque(s) de flux automatiques", m.FluxAuto_MarquesGestion.Count },
                    { "segment(s) ISBN attribué(s) par Velralor", m.Societe_LienMarqueSegmentISBN.Count(l => l.Velralor_SegmentISBN.Velralor_AttributionSegmentISBN != null) },
                    { "lien(s) de commercialisation", m.Commercialisation_Commercialisable == null ? 0 : m.Commercialisation_Commercialisable.Commercialisation_LienHierarchie.Count },
                    { "lien(s) de contact", m.Contact_Contactable == null ? 0 : m.Contact_Contactable.Contact_Lien.Count },
                    { "adresse(s)", m.MoyenDeLiaison_Adressable == null ? 0 : m.MoyenDeLiaison_Adressable.MoyenDeLiaison_Adresse.Count },
                });
            });
        }

        public bool DeleteMarque(int idMarque, string password)
        {
            CustomPrincipal.DemandRole(Habilitation.Marque.Ecriture);
            return Run(rdc =>
            {
                // A wrong password returns false before anything is staged.
                if (!IsCurrentUserPassword(password, rdc))
                    return false;
                var m = rdc.Societe_Marque.Single(x => x.Id == idMarque);
                // Labels are staged before their appellation, as the foreign keys do not cascade.
                foreach (var a in m.Societe_AppellationMarque.ToList())
                {
                    rdc.Societe_LibelleMarque.DeleteAllOnSubmit(a.Societe_LibelleMarque.ToList());
                    rdc.Societe_AppellationMarque.DeleteOnSubmit(a);
                }
                // Segments follow the same rule as in UpdateMarqueSegments: one with no
                // attribution and only this brand's links goes with its ranges.
                foreach (var lien in m.Societe_LienMarqueSegmentISBN.ToList())
                {
                    rdc.Societe_LienMarqueSegmentISBN.DeleteOnSubmit(lien);
                    var seg = lien.Velralor_SegmentISBN;
                    if (seg.Velralor_AttributionSegmentISBN == null && seg.Societe_LienMarqueSegmentISBN.All(l => l.IdMarque == m.Id))
                    {
                        rdc.Velralor_PlageISBN.DeleteAllOnSubmit(seg.Velralor_PlageISBN.ToList());
                        rdc.Velralor_SegmentISBN.DeleteOnSubmit(seg);
                    }
                }
                rdc.Societe_SegmentationProduitMarque.DeleteAllOnSubmit(m.Societe_SegmentationProduitMarque.ToList());
                rdc.Societe_SpecialiteMarque.DeleteAllOnSubmit(m.Societe_SpecialiteMarque.ToList());
                rdc.Societe_GestionMarque.DeleteAllOnSubmit(m.Societe_GestionMarque.ToList());
                rdc.Societe_GestionLockMarque.DeleteAllOnSubmit(m.Societe_GestionLockMarque.ToList());
                rdc.Societe_HistoriqueMarque.DeleteAllOnSubmit(m.Societe_HistoriqueMarque.ToList());
                // The inherited marketing links it takes or leaves explicitly go with it (its own links keep it, see the impact).
                if (m.Commercialisation_Commercialisable != null)
                    rdc.Commercialisation_LienHierarchieHeritage.DeleteAllOnSubmit(m.Commercialisation_Commercialisable.Commercialisation_LienHierarchieHeritage.ToList());
                // Buyout rows that name the brand are kept, with their brand reference cleared.
                foreach (var rachat in rdc.Societe_RachatMarque.Where(r => r.IdMarque == m.Id))
                    rachat.IdMarque = null;
                rdc.Societe_Marque.DeleteOnSubmit(m);
                // All staged deletes and updates commit together in this one submit.
                rdc.SubmitChanges("Marque.DeleteMarque");
                return true;
            });
        }
    }

    /// <summary>Appellations and their labels (legal entities, editorial departments, brands) as the signalétiques show them.</summary>
    internal static class Appellations
    {
        public static Appellation New(int id, string formeClassement, string dateDebut, string dateFin, IEnumerable<Libelle> libelles)
        {
            // Null dates become empty strings and labels are ordered by label type, which is the
            // order the signalétique shows them in.
            var a = Appellation.ServerCreate(id);
            a.FormeClassement = formeClassement;
            a.DateDebut = dateDebut ?? "";
            a.DateFin = dateFin ?? "";
            a.LibelleList = libelles.OrderBy(l => l.IdTypeLibelle).ToList();
            return a;
        }

        public static Libelle NewLibelle(int id, byte idTypeLibelle, string formeLongue, string formeNormee, int idLocalitePays)
        {
            var l = Libelle.ServerCreate(id);
            l.IdTypeLibelle = idTypeLibelle;
            l.FormeLongue = formeLongue;
            l.FormeNormee = formeNormee;
            l.IdLocalitePays = idLocalitePays;
            return l;
        }

        public static void Set(Appellation a, Action<string> formeClassement, Action<string> dateDebut, Action<string> dateFin)
        {
            // Each field goes through the caller's setter with null written as an empty string, so
            // the same code can fill any entity that has these three columns.
            formeClassement(a.FormeClassement ?? "");
            dateDebut(a.DateDebut ?? "");
            dateFin(a.DateFin ?? "");
        }
    }
}
