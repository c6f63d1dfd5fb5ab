/*
 * Assembles person data from three stores: a cache of authority forms, the local Personne tables
 * and imported ObvoLio records. Local data takes precedence and ObvoLio fills the gaps.
 * GetFormesXml resolves one authority form per id by trying the active cache, then local authority
 * forms, then ObvoLio forms, and each stage queries only the ids still unresolved;
 * GetFormesAutorite, GetSortFormes and GetFormesAutoritesForLocalAuteurData project that result
 * and give unresolved ids the value of Personne.NoCalipseAuteur. GetSearchFormes and
 * GetExportFormes list every form of each person, keeping the first authority form and demoting
 * later ones to rejected. FillAuteurSearchData and FillAuteurExportData fill caller-supplied
 * records in a fixed order: management row, local card, ObvoLio gap filling, defaults, then forms.
 */
using System;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Personne;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Personne;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers;
using System.Data.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services {
	public partial class PersonneDataService: PersonneTableData {
        /// <summary>
        /// Gathers the reference lists exposed through the PersonneTableData base into one
        /// TableData object for callers that need them together.
        /// </summary>
        public DataContracts.Personne.TableData GetTableData() {
            return new DataContracts.Personne.TableData {
                FormeNomList = FormeNomList,
                ProfessionList = ProfessionList,
                TypeNomList = TypeNomList,
                TypeQualificatifList = TypeQualificatifList,
                PersonnageFictifList = PersonnageFictifList,
                TitreNobiliaireList = TitreNobiliaireList,
                TitreReligieuxList = TitreReligieuxList,
                LigneeList = LigneeList,
                EpoqueList = EpoqueList,
                PeriodeHistoriqueList = PeriodeHistoriqueList,
			};
		}
        /// <summary>
        /// Sortable forms of the époque thresholds used by GetEpoquePeriodeHistorique, which passes
        /// its dates through the same ConvertToSortable call, so both sides of each ordinal
        /// comparison share one format.
        /// </summary>
        private static readonly string E_1951 = DateUtils.ConvertToSortable("1951");
        private static readonly string E_1930 = DateUtils.ConvertToSortable("1930");
        /// <summary>
        /// Lookup sets for GetIdTypeQualificatif, which lowercases its input before testing, so
        /// entries must be lowercase to match. That method reads them without null checks, so they
        /// must be assigned before its first call; volatile makes a newly assigned set visible to
        /// other threads without locking.
        /// </summary>
        private volatile HashSet<string> m_PersonnageFictifSet;
        private volatile HashSet<string> m_TitreNobilaireSet;
        private volatile HashSet<string> m_TitreReligieuxSet;
        private volatile HashSet<string> m_ProfessionSet;
        private volatile HashSet<string> m_LigneeSet;
        internal volatile IList<IdLibelle<short>> m_BlockGestionList;
        /// <summary>
        /// Internal, so instances can only be created inside this assembly.
        /// </summary>
        internal PersonneDataService() { }
        /// <summary>
        /// Maps an ObvoLio qualifier zone to a qualifier type id. An element named f always gives
        /// 1. Otherwise the lowercased text is tested first against fixed pseudonym strings (7, 6,
        /// 8), then as a whole against the fictional-character set (9), then by growing prefixes
        /// against the title, profession and lineage sets (3, 2, 4, 5). The result is 0 when
        /// nothing matches.
        /// </summary>
        public byte GetIdTypeQualificatif(XElement zoneObvoLio) {
            if (zoneObvoLio.Name.LocalName == "f") return 1;
            string  zone = zoneObvoLio.Value.ToLower();
            switch (zone) {
                // these cases are on hard-coded values, not loaded from XML files
                case "pseudonyme collectif":
                case "pseud. collectif": return 7;
                case "pseudonyme":
                case "pseud.": return 6;
                case "auteur prétendu": return 8;
                default:
                    // Fictional characters are matched on the whole zone only; on a miss, control
                    // breaks out of the switch into the prefix scan instead of returning.
                    if (m_PersonnageFictifSet.Contains(zone)) return 9;
                    break;
            }
            // Tests the prefix ending at each space and finally the whole text, so multi-word
            // entries can match; despite its name, firstWord is the current prefix. For "grand duc
            // de x" the candidates are "grand", "grand duc", "grand duc de" and the full text, and
            // the shortest match wins. Starting at -1 makes the first search begin at index 0.
            int noSpaceIndex = -1;
            // Once noSpaceIndex reaches zone.Length, the whole text has been tested and the loop
            // ends; an empty zone tests only the empty prefix, once.
            while (noSpaceIndex < zone.Length) {
                noSpaceIndex = zone.IndexOf(' ', noSpaceIndex+1);
                if (noSpaceIndex < 0) noSpaceIndex = zone.Length;
                string firstWord = zone.Substring(0, noSpaceIndex);
                // Within one prefix the sets are tried in a fixed order, so an entry present in
                // several sets resolves to nobility first, then religious title, profession and
                // lineage.
                if (m_TitreNobilaireSet.Contains(firstWord)) return 3;
                if (m_TitreReligieuxSet.Contains(firstWord)) return 2;
                if (m_ProfessionSet.Contains(firstWord)) return 4;
                if (m_LigneeSet.Contains(firstWord)) return 5;
            }
            return 0;
        }
        /// <summary>
        /// Derives an époque and a historical period from raw birth and death dates. Both outputs
        /// stay 0 when neither date is given or when the death sorts before the birth. It relies on
        /// ConvertToSortable returning non-null strings whose ordinal order follows date order.
        /// </summary>
        public static void GetEpoquePeriodeHistorique(string dateNaissance, string dateMort, out byte idEpoque, out byte idPeriodeHistorique) {
            idEpoque = idPeriodeHistorique = 0;
            dateNaissance = DateUtils.ConvertToSortable(dateNaissance);
            dateMort = DateUtils.ConvertToSortable(dateMort);
            if (dateNaissance.Length == 0 && dateMort.Length == 0) return;
            if (dateMort.Length != 0 && string.CompareOrdinal(dateNaissance, dateMort) > 0) return;
            // A death before 1951 gives époque 2 and a birth in or after 1930 gives époque 1; the
            // birth test runs last, so someone born in 1935 who died in 1945 ends with 1.
            if (dateMort.Length != 0 && string.CompareOrdinal(dateMort, E_1951) < 0) idEpoque = 2;
            if (dateNaissance.Length != 0 && string.CompareOrdinal(dateNaissance, E_1930) >= 0) idEpoque = 1;
            // A single known date stands in for the missing one, so the period scan below treats
            // the life as one point in time.
            if (dateNaissance.Length == 0) dateNaissance = dateMort; else if (dateMort.Length == 0) dateMort = dateNaissance;
            // PH_dates ascends, and the scan stops at the first boundary that either date falls
            // before. PH_periods[i] is taken only when both dates fall before it: lives lying
            // before PH_dates[2] but not before PH_dates[1] get 3. A life spanning a boundary
            // keeps 0, as does one after the last boundary, which the loop passes without
            // assigning.
            for (int i = 0; i < PH_dates.Length; i++) {
                string date = PH_dates[i];
                var naissanceInf = string.CompareOrdinal(dateNaissance, date) < 0;
                var mortInf = string.CompareOrdinal(dateMort, date) < 0;
                if (naissanceInf && mortInf) idPeriodeHistorique = PH_periods[i];
                if (naissanceInf || mortInf) break;
            }
        }
        /// <summary>
        /// Ascending period boundaries in sortable form. PH_periods must keep the same length
        /// because the scan indexes it up to PH_dates.Length.
        /// </summary>
        private static readonly string[] PH_dates = new string[] {
            DateUtils.ConvertToSortable("0789"), DateUtils.ConvertToSortable("15  "), DateUtils.ConvertToSortable("16  "), DateUtils.ConvertToSortable("17  "),
            DateUtils.ConvertToSortable("18  "), DateUtils.ConvertToSortable("19  ")
        };
        /// <summary>
        /// PH_periods[i] is the period for lives lying wholly before PH_dates[i] and not before
        /// PH_dates[i - 1]; index 0 covers everything before the first boundary.
        /// </summary>
        private static readonly byte[] PH_periods = new byte[] {
            1, 2, 3,
            4, 5, 6
        };
        /// <summary>
        /// Returns at most one authority form per id, trying three sources in priority order. Each
        /// stage removes the ids it resolves and the next stage queries only those left, so a
        /// higher-priority source is never overwritten. Duplicate ids collapse in the set, an empty
        /// input returns an empty dictionary without querying, and ids found nowhere are simply
        /// absent from the result.
        /// </summary>
        public static Dictionary<int, PersonneFormeXml> GetFormesXml(IEnumerable<int> idsPersonne, RefonteDataContext rdc, bool skipCache) {
            var formesXml = new Dictionary<int, PersonneFormeXml>();
            var idsRemaining = new HashSet<int>(idsPersonne);
            if (idsRemaining.Count == 0) {
                return formesXml;
            }
            var idsToDo = idsRemaining.ToList();
            // skipCache bypasses the cache stage, so forms come straight from the local and
            // ObvoLio tables.
            if (!skipCache) {
                // Only cache rows with active status count. Like ObvoLio rows they carry a code,
                // which the local stage leaves null.
                foreach (var data in rdc.Cache_PersonneFormeAutorite.Where(cpfa => idsToDo.Contains(cpfa.IdPersonne) && cpfa.IdStatut == (byte)Constants.Global.Statut.Actif)
                        .Select(cpfa => new {
                            cpfa.IdPersonne, cpfa.Forme, cpfa.Subdivision, cpfa.Code,
                        })) {
                    int idPersonne = data.IdPersonne;
                    idsRemaining.Remove(idPersonne);
                    formesXml[idPersonne] = new PersonneFormeXml(data.Forme, data.Subdivision, data.Code);
                }
                if (idsRemaining.Count == 0) {
                    return formesXml;    // found in the cache only, great!
                }
                idsToDo = idsRemaining.ToList();
            }
            // Local stage: only authority-type forms of persons not resolved by the cache.
            foreach (var data in rdc.Personne_Forme.Where(pf => idsToDo.Contains(pf.IdPersonne) && pf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        .OrderBy(pf => pf.IdTypeForme).ThenByDescending(pf => pf.RangForme)
                        .Select(pf => new {
                            pf.IdPersonne, pf.Forme, pf.Subdivision,
                        })) {
                int idPersonne = data.IdPersonne;
                idsRemaining.Remove(idPersonne);
                // Rows are ordered by descending rank and each one overwrites the last, so when a
                // person has several type-1 forms the lowest rank, the authority form of
                // GetSearchFormes, wins. Local forms carry no code.
                formesXml[idPersonne] = new PersonneFormeXml(data.Forme, data.Subdivision, null);
            }
            if (idsRemaining.Count == 0) {
                return formesXml;
            }
            idsToDo = idsRemaining.ToList();
            // ObvoLio stage, reached only by ids with neither a cache row nor a local authority
            // form. Rows join through the ObvoLio person and its notice link to reach the person
            // id. Ordering by Id means each row overwrites the last, so a person's highest-Id
            // authority form wins.
            foreach (var data in rdc.ObvoLio_PersonneForme.Where(bpf => idsToDo.Contains(bpf.ObvoLio_Personne.Personne_NoticeObvoLio.IdPersonne) && bpf.IdTypeForme == Constants.Global.TypeForme.IdAutorite)
                        .OrderBy(bpf => bpf.Id)
                        .Select(bpf => new {
                            bpf.ObvoLio_Personne.Personne_NoticeObvoLio.IdPersonne,
                            bpf.Forme, bpf.Subdivision, bpf.Code,
                        })) {
                int idPersonne = data.IdPersonne;
                idsRemaining.Remove(idPersonne);
                formesXml[idPersonne] = new PersonneFormeXml(data.Forme, data.Subdivision, data.Code);
            }
            return formesXml;
        }
        /// <summary>
        /// Projects GetFormesXml to one display string per id: the normalized form shaped by
        /// forTitreDeForme when formeNormee is set, else the nominal form. Ids still missing are
        /// handed to EnsureKeysExist with Personne.NoCalipseAuteur(id) as the value. idsPersonne is
        /// enumerated twice, here and inside GetFormesXml, so it must yield the same ids each time.
        /// </summary>
        public static Dictionary<int, string> GetFormesAutorite(IEnumerable<int> idsPersonne, RefonteDataContext rdc, bool formeNormee, bool skipCache, bool forTitreDeForme = false) {
            var forms = new Dictionary<int, string>();
            var idsRemaining = new HashSet<int>(idsPersonne);
            if (idsRemaining.Count == 0) {
                return forms;
            }
            foreach (var kvp in GetFormesXml(idsPersonne, rdc, skipCache)) {
                int idPersonne = kvp.Key;
                forms[idPersonne] = formeNormee ? kvp.Value.GetFormeNormee(forTitreDeForme) : kvp.Value.FormeNominale;
                idsRemaining.Remove(idPersonne);
            }
            forms.EnsureKeysExist(idsRemaining, id => Personne.NoCalipseAuteur(id));
            return forms;
        }

        /// <summary>
        /// True for every qualifier type except date and profession.
        /// </summary>
        internal static bool IsValidQualificatifLH(byte qualificatif) {
            return qualificatif != Constants.Personne.TypeQualificatif.IdDate
                && qualificatif != Constants.Personne.TypeQualificatif.IdProfession;
        }
        /// <summary>
        /// Builds three strings per id from its resolved authority form: the normalized form, an
        /// alternative normalized form, and a comparison-normalized sort form. Unresolved ids get
        /// an array repeating Personne.NoCalipseAuteur(id) three times, so every entry has three
        /// elements in the same order of meaning.
        /// </summary>
        public static Dictionary<int, string[]> GetFormesAutoritesForLocalAuteurData(IEnumerable<int> idsPersonne, RefonteDataContext rdc, bool skipCache) {
            var geoLivresHebdo = new Dictionary<int, string[]>();
            var idsRemaining = new HashSet<int>(idsPersonne);
            if (idsRemaining.Count == 0) {
                return geoLivresHebdo;
            }
            foreach (var kvp in GetFormesXml(idsPersonne, rdc, skipCache)) {
                int idPersonne = kvp.Key;
                var pfxml = kvp.Value;
                geoLivresHebdo[idPersonne] = new string[] {
                    pfxml.GetFormeNormee(false),
                    pfxml.GetFormeNormeeLivresHebdo(),
                    FrenchCulture.NormalizeCompareString(pfxml.GetSortFormes(false)),
                };
                idsRemaining.Remove(idPersonne);
            }
            geoLivresHebdo.EnsureKeysExist(idsRemaining, id => new string[] {
                Personne.NoCalipseAuteur(id),
                Personne.NoCalipseAuteur(id),
                Personne.NoCalipseAuteur(id),
            });
            return geoLivresHebdo;
        }
        /// <summary>
        /// Lists every form of each person for searching, all local forms before any ObvoLio form.
        /// ToDictionary throws on a repeated key, so uniqueIdsPersonne must hold no duplicates, and
        /// each id starts with an empty SearchFormes even when it has no form rows. allFormes
        /// records the persons that already have an authority form.
        /// </summary>
        internal static Dictionary<int, SearchFormes> GetSearchFormes(int[] uniqueIdsPersonne, bool forMatiere, RefonteDataContext rdc) {
            var formes = uniqueIdsPersonne.ToDictionary(id => id, id => new SearchFormes());
            var allFormes = new HashSet<int>();

            foreach (var row in rdc.Personne_Forme.Where(forme => uniqueIdsPersonne.Contains(forme.IdPersonne))
                                    .OrderBy(forme => forme.IdPersonne).ThenBy(forme => forme.IdTypeForme).ThenBy(forme => forme.RangForme)) {
                int idPersonne = row.IdPersonne;
                var searchFormes = formes[idPersonne];
                byte idTypeForme = row.IdTypeForme;
                // Rows arrive ordered by type then rank, so the first authority row seen for a
                // person is its lowest-ranked one. That row becomes the authority form and sets
                // the source, composite flag and sort forms; any later authority row is demoted to
                // rejected.
                if (idTypeForme == Constants.Global.TypeForme.IdAutorite) {
                    if (allFormes.Contains(idPersonne)) {
                        idTypeForme = Constants.Global.TypeForme.IdRejetee;
                    } else {
                        searchFormes.sourceFormeAutorité = Constants.Global.Source.Welnolia;
                        searchFormes.isComposite = row.ExisteSubdivision;
                        searchFormes.sortFormes = row.SortFormes;
                        allFormes.Add(idPersonne);
                    }
                }
                var form = new SearchFormes.PersonneForme {
                    idForme = row.Id,
                    source = Constants.Global.Source.Welnolia,
                    idTypeForme = idTypeForme,
                    forme = row.FormeNormee,
                    qualificatifs = null,
                    idTypeNom = row.IdTypeNom, // they are non-null in this sub-table...
                    idFormeNom = row.IdFormeNom,
                };
                // Local XML keeps the surname in p and the direct name in nd; an absent element
                // leaves its field unset.
                XElement xml;
                if ((xml = row.Forme.Element("p")) != null) form.patronyme = xml.Value;
                if ((xml = row.Forme.Element("nd")) != null) form.nomDirect = xml.Value;
                searchFormes.searchFormes.Add(form);
            }

            var obvolioFormeSearchables = rdc.ObvoLio_PersonneForme.Where(bpf => uniqueIdsPersonne.Contains(bpf.ObvoLio_Personne.Personne_NoticeObvoLio.IdPersonne));
            // Outside subject use, ObvoLio forms with a subdivision are left out.
            if (!forMatiere) obvolioFormeSearchables = obvolioFormeSearchables.Where(bpf => !bpf.ExisteSubdivision);
            // Because ObvoLio forms come after all local ones, an ObvoLio authority form becomes
            // the authority only for persons with no local authority form; otherwise it is demoted
            // to rejected. Ordering by notice means that, for a person linked to several notices,
            // the authority form of the lowest notice id is kept.
            foreach (var row in obvolioFormeSearchables.OrderBy(bpf => bpf.IdNotice).ThenBy(bpf => bpf.IdTypeForme).ThenBy(bpf => bpf.Id)
                                        .Select(bpf => new { bpf.ObvoLio_Personne.Personne_NoticeObvoLio.IdPersonne, ObvoLio_PersonneForme = bpf })) {
                int idPersonne = row.IdPersonne;
                var obvolioForme = row.ObvoLio_PersonneForme;
                var searchFormes = formes[idPersonne];
                byte idTypeForme = obvolioForme.IdTypeForme;
                if (idTypeForme == Constants.Global.TypeForme.IdAutorite) {
                    if (allFormes.Contains(idPersonne)) {
                        idTypeForme = Constants.Global.TypeForme.IdRejetee;
                    } else {
                        searchFormes.sourceFormeAutorité = Constants.Global.Source.ObvoLio;
                        searchFormes.isComposite = obvolioForme.ExisteSubdivision;
                        searchFormes.sortFormes = obvolioForme.SortFormes;
                        allFormes.Add(idPersonne);
                    }
                }
                var form = new SearchFormes.PersonneForme {
                    idForme = obvolioForme.Id,
                    source = Constants.Global.Source.ObvoLio,
                    idTypeForme = idTypeForme,
                    forme = obvolioForme.FormeNormee,
                    qualificatifs = null,
                    // idTypeNom and idFormeNom are never found in ObvoLio_PersonneForme
                };
                XElement xml;
                // Element a is stored as the direct name when there is no b element, and as the
                // surname when b is present.
                if ((xml = obvolioForme.Forme.Element("a")) != null) {
                    if (obvolioForme.Forme.Element("b") == null) form.nomDirect = xml.Value; else form.patronyme = xml.Value;
                }
                searchFormes.searchFormes.Add(form);
            }
            return formes;
        }
        /// <summary>
        /// Returns the sort forms of each id's resolved authority form, passing forTitreDeForme
        /// through. Unresolved ids receive a three-entry array of Personne.NoCalipseAuteur(id).
        /// Like GetFormesAutorite, it enumerates idsPersonne twice.
        /// </summary>
        public static Dictionary<int, IList<string>> GetSortFormes(IEnumerable<int> idsPersonne, RefonteDataContext rdc, bool skipCache, bool forTitreDeForme = false) {
            var sortFormes = new Dictionary<int, IList<string>>();
            var idsRemaining = new HashSet<int>(idsPersonne);
            if (idsRemaining.Count == 0) {
                return sortFormes;
            }
            foreach (var kvp in GetFormesXml(idsPersonne, rdc, skipCache)) {
                int idPersonne = kvp.Key;
                sortFormes[idPersonne] = kvp.Value.GetSortFormes(forTitreDeForme);
                idsRemaining.Remove(idPersonne);
            }
            sortFormes.EnsureKeysExist(idsRemaining, id => new string[] {
                Personne.NoCalipseAuteur(id),
                Personne.NoCalipseAuteur(id),
                Personne.NoCalipseAuteur(id),
            });
            return sortFormes;
        }

        /// <summary>
        /// Fills the caller's search records, keyed by person id, and fills only the persons
        /// already present as keys. Steps run in a fixed order: local card values are set before
        /// ObvoLio values, which only fill what is still null or empty. Defaults come after both,
        /// so they never mask a value from either source.
        /// </summary>
        internal static void FillAuteurSearchData(Dictionary<int, AuteurSearchData> idPersonneToAuteurSearchData, bool forSearchEngine, RefonteDataContext rdc) {
            // Gives every record its id and its number from Personne.NoCalipseAuteur before any
            // query runs, so persons with no rows still carry both.
            foreach (var idPersonneCurrent in idPersonneToAuteurSearchData) {
                int currentIdPersonne = idPersonneCurrent.Key;
                var listData = idPersonneCurrent.Value.listData;
                listData.IdPersonne = currentIdPersonne;
                listData.NoCalipse = Personne.NoCalipseAuteur(currentIdPersonne);
            }
            var idsPersonne = idPersonneToAuteurSearchData.Keys.ToArray();
            #region Personne_Personne
            foreach (var pp in rdc.Personne_Personne.Where(pp => idsPersonne.Contains(pp.Id))) {
                int idPersonne = pp.Id;
                var searchData = idPersonneToAuteurSearchData[idPersonne];
                var listData = searchData.listData;
                listData.IdNoticeObvoLioPrevu = pp.IdNoticeObvoLioPrevu;
                // IdRapprochement is 2 when QuandRapprochement is set and 1 otherwise.
                listData.IdRapprochement = (pp.QuandRapprochement != null) ? (byte)2 : (byte)1;
                searchData.quandCreation = pp.QuandCreation;
                searchData.idUtilisateurCreation = pp.IdUtilisateurCreation;
                searchData.quandMiseAJour = pp.QuandMiseAJour;
                searchData.idUtilisateurMiseAJour = pp.IdUtilisateurMiseAJour;
                listData.IdEtat = pp.IdEtat;
                listData.IdStatut = pp.IdStatut;
                listData.IdSource = pp.IdSource;
                listData.IdFournisseur = (byte)pp.IdFournisseur;
                listData.NiveauLiaisonObvoLio = (Constants.Global.NiveauLiaisonObvoLio)pp.NiveauLiaisonObvoLio;
            }
            #endregion
            #region Personne_Fiche
            foreach (var pf in rdc.Personne_Fiche.Where(pf => idsPersonne.Contains(pf.IdPersonne))) {
                int idPersonne = pf.IdPersonne;
                var listData = idPersonneToAuteurSearchData[idPersonne].listData;
                listData.IdSexe = pf.IdSexe;
                listData.IdPaysNaissance = pf.IdPaysNaissance;
                listData.IdProfession = pf.IdProfession;
                listData.IdEpoque = pf.IdEpoque;
                listData.IdPeriodeHistorique = pf.IdPeriodeHistorique;
                // A second nationality is added only when IdNationalite2 is non-zero and a first
                // one exists. With no first nationality, the list stays null for ObvoLio to fill.
                if (pf.IdNationalite != null) {
                    listData.IdsNationalite = pf.IdNationalite2 != 0
                        ? new[] { (int)pf.IdNationalite, pf.IdNationalite2 }
                        : new[] { (int)pf.IdNationalite };
                }
                listData.DateDebutNaissance = DateUtils.Cleanup(pf.DateNaissance);
                listData.DateFinMort = DateUtils.Cleanup(pf.DateMort);
                listData.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(pf.IdLanguesEcriture, false);
                listData.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(pf.IdLanguesTraduction, false);
            }
            #endregion
            #region ObvoLio_Personne
            // ObvoLio data joins through the notice link. The notice id, ISNI and ARK are always
            // taken from it, while sex, époque, period, nationality, dates and languages only fill
            // gaps left by the local card. Local dates count as missing when null or empty.
            foreach (var bp in rdc.ObvoLio_Personne.Where(bp => idsPersonne.Contains(bp.Personne_NoticeObvoLio.IdPersonne))
                                .Select(bp => new { bp.Personne_NoticeObvoLio.IdPersonne, ObvoLio_Personne = bp })) {
                int idPersonne = bp.IdPersonne;
                var bnfp = bp.ObvoLio_Personne;
                var listData = idPersonneToAuteurSearchData[idPersonne].listData;
                listData.IdNoticeObvoLio = bnfp.IdNotice;
                listData.ISNI = bnfp.ISNI;
                listData.ARK = bnfp.ARK;
                if (listData.IdSexe == null) listData.IdSexe = bnfp.IdSexe;
                byte idEpoque, idPeriodeHistorique;
                // The ObvoLio époque and period are derived from its raw dates; a result of 0
                // still fills a null, so the default step below leaves it unchanged.
                GetEpoquePeriodeHistorique(bnfp.DateNaissance, bnfp.DateMort, out idEpoque, out idPeriodeHistorique);
                if (listData.IdEpoque == null) listData.IdEpoque = idEpoque;
                if (listData.IdPeriodeHistorique == null) listData.IdPeriodeHistorique = idPeriodeHistorique;
                if (listData.IdsNationalite == null) {
                    listData.IdsNationalite = new[] { bnfp.IdNationalite };
                }
                if (string.IsNullOrEmpty(listData.DateDebutNaissance)) listData.DateDebutNaissance = DateUtils.Cleanup(bnfp.DateNaissance);
                if (string.IsNullOrEmpty(listData.DateFinMort)) listData.DateFinMort = DateUtils.Cleanup(bnfp.DateMort);
                if (listData.IdsLangueEcriture == null) listData.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(bnfp.IdLanguesEcriture, true);
                if (listData.IdsLangueTraduction == null) listData.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(bnfp.IdLanguesTraduction, true);
            }
            #endregion
            // Every field still null after both sources gets a neutral value, so consumers never
            // see nulls there: 0 for ids, an empty string for dates and empty arrays for lists.
            foreach (var idPersonne in idsPersonne) {
                var listData = idPersonneToAuteurSearchData[idPersonne].listData;
                if (listData.IdSexe == null) listData.IdSexe = 0;
                if (listData.IdPaysNaissance == null) listData.IdPaysNaissance = 0;
                if (listData.IdProfession == null) listData.IdProfession = 0;
                if (listData.IdEpoque == null) listData.IdEpoque = 0;
                if (listData.IdPeriodeHistorique == null) listData.IdPeriodeHistorique = 0;
                if (listData.IdsNationalite == null) listData.IdsNationalite = new int[0];
                if (listData.DateDebutNaissance == null) listData.DateDebutNaissance = "";
                if (listData.DateFinMort == null) listData.DateFinMort = "";
                if (listData.IdsLangueEcriture == null) listData.IdsLangueEcriture = new short[0];
                if (listData.IdsLangueTraduction == null) listData.IdsLangueTraduction = new short[0];
            }
            #region searchFormes OR ListForme
            // The search engine gets every form from GetSearchFormes with subject mode on, so
            // subdivided ObvoLio forms are included. Other callers get one normalized authority
            // string per person, read through the cache.
            if (forSearchEngine) {
                foreach (var kvp in GetSearchFormes(idsPersonne, true, rdc)) {
                    int idPersonne = kvp.Key;
                    var searchFormes = kvp.Value;
                    idPersonneToAuteurSearchData[idPersonne].searchFormes = searchFormes;
                }
            } else {
                foreach (var kvp in GetFormesAutorite(idsPersonne, rdc, true, false)) {
                    int idPersonne = kvp.Key;
                    var listForme = kvp.Value;
                    idPersonneToAuteurSearchData[idPersonne].listData.ListForme = listForme;
                }
            }
            #endregion
        }

        /// <summary>
        /// Uses the same row order and the same demotion of extra authority forms as
        /// GetSearchFormes. Each entry keeps the raw XML, the subdivision and three normalized
        /// variants, and only ObvoLio entries carry a code. uniqueIdsPersonne must be free of
        /// duplicates for ToDictionary.
        /// </summary>
        internal static Dictionary<int, ExportFormes> GetExportFormes(int[] uniqueIdsPersonne, bool forMatiere, RefonteDataContext rdc) {
            var formes = uniqueIdsPersonne.ToDictionary(id => id, id => new ExportFormes());
            var allFormes = new HashSet<int>();

            foreach (var row in rdc.Personne_Forme.Where(forme => uniqueIdsPersonne.Contains(forme.IdPersonne))
                                    .OrderBy(forme => forme.IdPersonne).ThenBy(forme => forme.IdTypeForme).ThenBy(forme => forme.RangForme)) {
                int idPersonne = row.IdPersonne;
                var searchFormes = formes[idPersonne];
                byte idTypeForme = row.IdTypeForme;
                if (idTypeForme == Constants.Global.TypeForme.IdAutorite) {
                    if (allFormes.Contains(idPersonne)) {
                        idTypeForme = Constants.Global.TypeForme.IdRejetee;
                    } else {
                        allFormes.Add(idPersonne);
                    }
                }
                var form = new ExportFormes.Forme {
                    idForme = row.Id,
                    idTypeForme = idTypeForme,
                    formeNormee = row.FormeNormee,
                    formeNormeeLight = row.FormeNormeeLight,
                    formeNormeeTete = row.FormeNormeeTete,
                    forme = row.Forme,
                    subdivision = row.Subdivision,
                };
                searchFormes.exportFormes.Add(form);
            }

            var obvolioFormeSearchables = rdc.ObvoLio_PersonneForme.Where(bpf => uniqueIdsPersonne.Contains(bpf.ObvoLio_Personne.Personne_NoticeObvoLio.IdPersonne));
            if (!forMatiere) obvolioFormeSearchables = obvolioFormeSearchables.Where(bpf => !bpf.ExisteSubdivision);
            foreach (var row in obvolioFormeSearchables.OrderBy(bpf => bpf.IdNotice).ThenBy(bpf => bpf.IdTypeForme).ThenBy(bpf => bpf.Id)
                                        .Select(bpf => new { bpf.ObvoLio_Personne.Personne_NoticeObvoLio.IdPersonne, ObvoLio_PersonneForme = bpf })) {
                int idPersonne = row.IdPersonne;
                var obvolioForme = row.ObvoLio_PersonneForme;
                var searchFormes = formes[idPersonne];
                byte idTypeForme = obvolioForme.IdTypeForme;
                if (idTypeForme == Constants.Global.TypeForme.IdAutorite) {
                    if (allFormes.Contains(idPersonne)) {
                        idTypeForme = Constants.Global.TypeForme.IdRejetee;
                    } else {
                        allFormes.Add(idPersonne);
                    }
                }
                var form = new ExportFormes.Forme {
                    idForme = obvolioForme.Id,
                    idTypeForme = idTypeForme,
                    formeNormee = obvolioForme.FormeNormee,
                    formeNormeeLight = obvolioForme.FormeNormeeLight,
                    formeNormeeTete = obvolioForme.FormeNormeeTete,
                    forme = obvolioForme.Forme,
                    subdivision = obvolioForme.Subdivision,
                    obvolioCode = obvolioForme.Code,
                };
                searchFormes.exportFormes.Add(form);
            }

            return formes;
        }
        /// <summary>
        /// Export counterpart of FillAuteurSearchData, with the same precedence of the local card
        /// over ObvoLio and the same defaults. It adds notes, comment, source and nationality
        /// codes. Unlike the search version, only IdPersonne is set before the queries run.
        /// </summary>
        internal static void FillAuteurExportData(Dictionary<int, AuteurExportData> idPersonneToAuteurExportData, bool forMatiere, RefonteDataContext rdc) {
            foreach (var idPersonneCurrent in idPersonneToAuteurExportData) {
                int currentIdPersonne = idPersonneCurrent.Key;
                var exportData = idPersonneCurrent.Value;
                exportData.listData.IdPersonne = currentIdPersonne;
            }
            var idsPersonne = idPersonneToAuteurExportData.Keys.ToArray();

            // Gathers every nationality id these persons may use (the first and second local ones
            // and the ObvoLio ones) so their codes can be fetched in one query; Union drops
            // repeats.
            var idsNationalite = rdc.Personne_Fiche.Where(pf => idsPersonne.Contains(pf.IdPersonne) && pf.IdNationalite != null).Select(pf => (int)pf.IdNationalite).Union(
                                rdc.ObvoLio_Personne.Where(pf => idsPersonne.Contains(pf.Personne_NoticeObvoLio.IdPersonne)).Select(pf => pf.IdNationalite)).Union(
                                rdc.Personne_Fiche.Where(pf => idsPersonne.Contains(pf.IdPersonne) && pf.IdNationalite2 != 0).Select(pf => pf.IdNationalite2)).ToArray();

            // Maps nationality ids to their codes under normalisation IdWelnolia. ToDictionary
            // throws if one locality has two codes under it. Ids without a code are absent, hence
            // the ContainsKey checks below.
            var codeCountryClaim = rdc.Global_CodeLocalite.Where(glc => idsNationalite.Contains(glc.IdLocalite) && glc.IdNormalisation == Constants.Global.Normalisation.IdWelnolia)
                .Select(glc => new { glc.IdLocalite, glc.Code }).ToDictionary(g => g.IdLocalite, g => g.Code);

            #region Personne_Personne
            foreach (var pp in rdc.Personne_Personne.Where(pp => idsPersonne.Contains(pp.Id))) {
                int idPersonne = pp.Id;
                var exportData = idPersonneToAuteurExportData[idPersonne];
                var listData = exportData.listData;
                listData.IdRapprochement = (pp.QuandRapprochement != null) ? (byte)2 : (byte)1;
                exportData.quandCreation = pp.QuandCreation;
                exportData.idUtilisateurCreation = pp.IdUtilisateurCreation;
                exportData.quandMiseAJour = pp.QuandMiseAJour;
                exportData.idUtilisateurMiseAJour = pp.IdUtilisateurMiseAJour;
                listData.IdEtat = pp.IdEtat;
                listData.IdStatut = pp.IdStatut;
                listData.IdSource = pp.IdSource;
                listData.IdFournisseur = (byte)pp.IdFournisseur;
                listData.NiveauLiaisonObvoLio = (Constants.Global.NiveauLiaisonObvoLio)pp.NiveauLiaisonObvoLio;
                // Ingres_au_cnonotice is copied only when set; otherwise any value already on the
                // record stays.
                if (pp.Ingres_au_cnonotice != null) exportData.Ingres_au_cnonotice = pp.Ingres_au_cnonotice;
            }
            #endregion
            #region Personne_Fiche
            foreach (var pf in rdc.Personne_Fiche.Where(pf => idsPersonne.Contains(pf.IdPersonne))) {
                int idPersonne = pf.IdPersonne;
                var exportData = idPersonneToAuteurExportData[idPersonne];
                var listData = exportData.listData;
                listData.IdSexe = pf.IdSexe;
                listData.IdPaysNaissance = pf.IdPaysNaissance;
                listData.IdProfession = pf.IdProfession;
                listData.IdEpoque = pf.IdEpoque;
                listData.IdPeriodeHistorique = pf.IdPeriodeHistorique;
                if (pf.IdNationalite != null) {
                    listData.IdsNationalite = pf.IdNationalite2 != 0
                        ? new[] { (int)pf.IdNationalite, pf.IdNationalite2 }
                        : new[] { (int)pf.IdNationalite };
                }
                listData.DateDebutNaissance = DateUtils.Cleanup(pf.DateNaissance);
                listData.DateFinMort = DateUtils.Cleanup(pf.DateMort);
                listData.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(pf.IdLanguesEcriture, false);
                listData.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(pf.IdLanguesTraduction, false);
                exportData.noteNationalite = pf.NoteNationalite;
                exportData.noteProfession = pf.NoteProfession;
                exportData.commentaire = pf.Commentaire;
                exportData.source = pf.Source;
                // Local nationality codes are set first. The ObvoLio code below fills
                // nationaliteCode only when it is still null, and nationaliteCode2 comes only from
                // the local card.
                if (pf.IdNationalite != null) {
                    if (codeCountryClaim.ContainsKey((int)pf.IdNationalite)) {
                        exportData.nationaliteCode = codeCountryClaim[(int)pf.IdNationalite];
                    }
                }
                if (pf.IdNationalite2 != 0 && codeCountryClaim.ContainsKey(pf.IdNationalite2)) {
                    exportData.nationaliteCode2 = codeCountryClaim[pf.IdNationalite2];
                }
            }
            #endregion
            #region ObvoLio_Personne
            foreach (var bp in rdc.ObvoLio_Personne.Where(bp => idsPersonne.Contains(bp.Personne_NoticeObvoLio.IdPersonne))
                                .Select(bp => new { bp.Personne_NoticeObvoLio.IdPersonne, ObvoLio_Personne = bp })) {
                int idPersonne = bp.IdPersonne;
                var bnfp = bp.ObvoLio_Personne;
                var exportData = idPersonneToAuteurExportData[idPersonne];
                var listData = exportData.listData;
                listData.IdNoticeObvoLio = bnfp.IdNotice;
                listData.ISNI = bnfp.ISNI;
                listData.ARK = bnfp.ARK;
                if (listData.IdSexe == null) listData.IdSexe = bnfp.IdSexe;
                byte idEpoque, idPeriodeHistorique;
                GetEpoquePeriodeHistorique(bnfp.DateNaissance, bnfp.DateMort, out idEpoque, out idPeriodeHistorique);
                if (listData.IdEpoque == null) listData.IdEpoque = idEpoque;
                if (listData.IdPeriodeHistorique == null) listData.IdPeriodeHistorique = idPeriodeHistorique;
                if (listData.IdsNationalite == null) {
                    listData.IdsNationalite = new[] { bnfp.IdNationalite };
                }
                if (string.IsNullOrEmpty(listData.DateDebutNaissance)) listData.DateDebutNaissance = DateUtils.Cleanup(bnfp.DateNaissance);
                if (string.IsNullOrEmpty(listData.DateFinMort)) listData.DateFinMort = DateUtils.Cleanup(bnfp.DateMort);
                if (listData.IdsLangueEcriture == null) listData.IdsLangueEcriture = GlobalDataService.IdLanguesXmlToList(bnfp.IdLanguesEcriture, true);
                if (listData.IdsLangueTraduction == null) listData.IdsLangueTraduction = GlobalDataService.IdLanguesXmlToList(bnfp.IdLanguesTraduction, true);
                if (exportData.nationaliteCode == null && codeCountryClaim.ContainsKey(bnfp.IdNationalite)) {
                    exportData.nationaliteCode = codeCountryClaim[bnfp.IdNationalite];
                }
            }
            #endregion
            foreach (var idPersonne in idsPersonne) {
                var listData = idPersonneToAuteurExportData[idPersonne].listData;
                if (listData.IdSexe == null) listData.IdSexe = 0;
                if (listData.IdPaysNaissance == null) listData.IdPaysNaissance = 0;
                if (listData.IdProfession == null) listData.IdProfession = 0;
                if (listData.IdEpoque == null) listData.IdEpoque = 0;
                if (listData.IdPeriodeHistorique == null) listData.IdPeriodeHistorique = 0;
                if (listData.IdsNationalite == null) listData.IdsNationalite = new int[0];
                if (listData.DateDebutNaissance == null) listData.DateDebutNaissance = "";
                if (listData.DateFinMort == null) listData.DateFinMort = "";
                if (listData.IdsLangueEcriture == null) listData.IdsLangueEcriture = new short[0];
                if (listData.IdsLangueTraduction == null) listData.IdsLangueTraduction = new short[0];
            }
            // Unlike the search path, forMatiere is passed through, so non-subject exports leave
            // out subdivided ObvoLio forms.
            foreach (var kvp in GetExportFormes(idsPersonne, forMatiere, rdc)) {
                int idPersonne = kvp.Key;
                var searchFormes = kvp.Value;
                idPersonneToAuteurExportData[idPersonne].exportFormes = searchFormes;
            }
        }
    }
}
