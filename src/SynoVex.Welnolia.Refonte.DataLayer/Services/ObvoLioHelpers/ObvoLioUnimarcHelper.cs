/*
 * Reads one Unimarc record through a Reader and turns it into ObvoLio entity data: the entity type
 * and status, common fields such as dates, languages, genre, references and notes, the lists of
 * authorised, rejected and associated forms, and links to other records. GetObvoLioEntiteInfo and
 * GetObvoLioData each compute their result once and cache it in a field. Every Get_ObvoLio_*
 * method therefore works on the same ObvoLioData instance and sees changes made by earlier calls.
 * The Get_ObvoLio_*Forme methods may reorder or add forms in that shared list, set Adaptation and
 * record in m_FormeAutoriteUpdated whether the authorised form changed. They must run before
 * FormeAutoriteUpdated is read, and before any notice method whose Adaptation value should reflect
 * them. Static helpers convert codes (sex, Rameau use) and detect or strip accented capitals and
 * other diacritics in forms.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.DataLayer.ObvoLio.Unimarc;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Constants.ObvoLio;
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Data.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers
{
    /// <summary>
    /// Gestion de la lecture des données Unimarc de la ObvoLio
    /// </summary>
    public class ObvoLioUnimarcHelper
    {
        /// <summary>
        /// Zones répétées en sous-notices (x00 à x80) sauf pour 808
        /// </summary>
        public static readonly byte[] SubTags = new byte[] { 0, 10, 15, 20, 30, 40, 50, 80 };

        /// <summary>
        /// Préfixe de l'identificateur de notice
        /// </summary>
        public const string IdPrefix = "FRBNF";

        /// <summary>
        /// Lecteur d'enregistrement Unimarc
        /// </summary>
        private Reader m_Reader;

        /// <summary>
        /// Les données spécifiques à la ObvoLio pour le traitement
        /// </summary>
        private ObvoLioTableData m_ObvoLioTableData;

        /// <summary>
        /// Les infos de base de l'entité déjà calculées
        /// </summary>
        private ObvoLioEntiteInfo m_ObvoLioEntiteInfo;

        /// <summary>
        /// Les données communes déjà calculées
        /// </summary>
        private ObvoLioData m_ObvoLioData;

        /// <summary>
        /// Instanciation Unimarc
        /// </summary>
        /// <param name="unimarc">Contenu Unimarc</param>
        /// <param name="obvolioTableData">Données ObvoLio</param>
        public ObvoLioUnimarcHelper(Binary unimarc, ObvoLioTableData obvolioTableData = null)
        {
            // The whole binary is copied into an array and read from a memory stream. Next is
            // called inside the using block, before the stream is disposed at its end, so the
            // helper starts on the first record of the data.
            using (MemoryStream msUnimarc = new MemoryStream(unimarc.ToArray()))
            {
                m_Reader = new Reader(msUnimarc);
                m_Reader.Next();
            }

            // Table data may be null here. GetObvoLioData and the qualifier lookups in GetFormes
            // dereference it, so callers that build common data or forms must supply it.
            m_ObvoLioTableData = obvolioTableData;
        }

        /// <summary>
        /// Instanciation
        /// </summary>
        /// <param name="reader">Lecteur d'enregistrement Unimarc</param>
        /// <param name="obvolioTableData">Données ObvoLio</param>
        public ObvoLioUnimarcHelper(Reader reader, ObvoLioTableData obvolioTableData = null)
        {
            // Unlike the binary constructor, this one does not call Next. The helper works on
            // whatever record the caller has already positioned the reader on, and both caches
            // start empty.
            m_Reader = reader;
            m_ObvoLioTableData = obvolioTableData;
        }

        /// <summary>
        /// Le lecteur Unimarc ObvoLio
        /// </summary>
        public Reader Reader { get { return m_Reader; } }

        /// <summary>
        /// Wraps the bytes of the record the reader currently points to, so the result can be
        /// stored as a Binary or passed back to the first constructor.
        /// </summary>
        public Binary ToBinary()
        {
            // Calcul du début d'enregistrement
            int offset;

            return new Binary(m_Reader.GetCurrentRecordBytes(out offset));
        }

        /// <summary>
        /// Rendu de la notice au format Unimarc en texte
        /// </summary>
        public string ToText()
        {
            // Renders the current record as readable Unimarc text, passing 80 through to the
            // reader's own formatting.
            return m_Reader.ToUnimarcText(80);
        }

        /// <summary>
        /// Indique si la notice est une suppression
        /// </summary>
        public bool IsSuppression()
        {
            // Only a notice status of 'd' counts as a deletion; any other status character,
            // including a blank, returns false.
            return m_Reader.GetNoticeStatus() == 'd';
        }

        /// <summary>
        /// Obtenir l'Id du type d'entité
        /// </summary>
        /// <remarks>
        /// Voir la documentation pour le détail des tests
        /// </remarks>
        /// <returns></returns>
        private byte GetIdTypeEntite()
        {
            // The result stays Indéterminé when the first application code is neither 'x', 'w' nor
            // 'a' followed by 'm' or 's'. It also stays Indéterminé when an 'x' or 'w' record has
            // none of the heading tags tested below.
            byte output = TypeEntite.Indéterminé;

            string s = m_Reader.GetApplicationCodes();
            // Both s[0] and s[1] are indexed, so the application codes must hold at least two
            // characters. GetObvoLioEntiteInfo needs four.
            char c = s[0];

            // For 'x' or 'w' records the heading tags are tested in a fixed order: 200, 210, 215,
            // 220, 230, 240, 250, 280. The first tag present decides the type, so a record holding
            // both 200 and 210 is classed as a Personne.
            if (c == 'x' || c == 'w')
            {
                if (m_Reader.GetTagCounts(200) != 0)
                {
                    output = TypeEntite.Personne;
                }
                else if (m_Reader.GetTagCounts(210) != 0)
                {
                    output = TypeEntite.Collectivité;

                    // Only the first occurrence of 210 is examined for the meeting subfields.
                    IEnumerable<ZoneInfo> zones = m_Reader.GetSubZones(210, 0);
                    // Empty means no $b was found, which skips the word test below.
                    string b = string.Empty;

                    foreach (ZoneInfo zone in zones)
                    {
                        // Any $d, $e or $f makes the heading a meeting at once and ends the scan.
                        // Until then each $b is remembered, so b holds the last $b seen before the
                        // break. A $b that comes after $d, $e or $f is never read.
                        if (zone.Name == 'd' || zone.Name == 'e' || zone.Name == 'f')
                        {
                            output = TypeEntite.Congrès;
                            break;
                        }
                        else if (zone.Name == 'b')
                        {
                            b = zone.Value;
                        }
                    }

                    // A corporate name (2) is promoted to a meeting (3) when its $b starts with
                    // one of the words agreed with the ObvoLio, even without $d, $e or $f. The test is
                    // case-sensitive, so "conférence" does not match.
                    if (output == TypeEntite.Collectivité && b != string.Empty)
                    {
                        // Exception agrée par la ObvoLio sur les types d'entité suivant valeurs en $b
                        if (b.StartsWith("Conférence") ||
                            b.StartsWith("Congrès") ||
                            b.StartsWith("Colloque") ||
                            b.StartsWith("Symposium") ||
                            b.StartsWith("Séminaire") ||
                            b.StartsWith("Ecole d'été") ||
                            b.StartsWith("Université d'été") ||
                            b.StartsWith("Rencontres") ||
                            b.StartsWith("Réunion") ||
                            b.StartsWith("Journée") ||
                            b.StartsWith("Journées") ||
                            b.StartsWith("Session") ||
                            b.StartsWith("Table ronde") ||
                            b.StartsWith("Salon") ||
                            b.StartsWith("Festival") ||
                            b.StartsWith("Foire")
                            )
                        {
                            output = TypeEntite.Congrès;
                        }
                    }

                    // Whichever rule made the heading a meeting, Congrès is kept only when the
                    // first character of 106$a is '1'. For example, 106$a "1" keeps Congrès, while
                    // "0" demotes it. An absent 106$a pads to three spaces and also turns the
                    // record back into a Collectivité.
                    if ((output == TypeEntite.Congrès) &&
                        (m_Reader.GetNRSubZone(106, ' ', ' ', 'a').PadRight(3, ' ')[0] != '1'))
                    {
                        output = TypeEntite.Collectivité;
                    }
                }
                else if (m_Reader.GetTagCounts(215) != 0)
                {
                    // Geographic heading. A 215 is only reached when 200 and 210 are both absent.
                    output = TypeEntite.Géographique;
                }
                else if (m_Reader.GetTagCounts(220) != 0)
                {
                    // A 220 heading is classed as a person, the same as 200.
                    output = TypeEntite.Personne;
                }
                else if (m_Reader.GetTagCounts(230) != 0)
                {
                    output = TypeEntite.Oeuvre;
                    // Only the $n subfields of the first 230 occurrence are checked. A value
                    // beginning with "périodique" or "collection" turns the work into a Série, and
                    // the break stops at the first such match.
                    foreach (ZoneInfo z in m_Reader.GetSubZones(230, 0))
                    {
                        if (z.Name == 'n')
                        {
                            if (z.Value.StartsWith("périodique") || z.Value.StartsWith("collection"))
                            {
                                output = TypeEntite.Série;
                                break;
                            }
                        }
                    }
                }
                else if (m_Reader.GetTagCounts(240) != 0)
                {
                    // A 240 heading is a work, with no series test.
                    output = TypeEntite.Oeuvre;
                }
                else if (m_Reader.GetTagCounts(250) != 0)
                {
                    // For 250, every 330 occurrence is searched. Any of the three phrases in a
                    // lowercased $a classes the heading as chronological; otherwise it is a common
                    // noun. One match is enough, and later notes cannot undo it.
                    bool again = false;
                    var count330 = m_Reader.GetTagCounts(330);
                    for (int i = 0; i < count330; i++)
                    {
                        // Lowercasing lets the phrases, which are written in lowercase, match
                        // notes whatever their capitals. A note beginning with a capital "Emploie"
                        // still matches.
                        string note330 = m_Reader.GetSubZone(330, i, 'a').ToLower();

                        if (note330.Contains("emploie uniquement en subdivision chronologique"))
                        {
                            again = true;
                        }
                        if (note330.Contains("emploie uniquement aux littératures"))
                        {
                            again = true;
                        }
                        if (note330.Contains("subdivision est à utiliser dans des chaînes construites avec les littératures"))
                        {
                            again = true;
                        }
                    }

                    output = again ? TypeEntite.Chronologique : TypeEntite.NomCommun;
                }
                else if (m_Reader.GetTagCounts(280) != 0)
                {
                    // Same note test as for 250, but a heading with no matching phrase falls back
                    // to GenreForme instead of NomCommun.
                    bool again = false;
                    var count330 = m_Reader.GetTagCounts(330);
                    for (int i = 0; i < count330; i++)
                    {
                        string note330 = m_Reader.GetSubZone(330, i, 'a').ToLower();

                        if (note330.Contains("emploie uniquement en subdivision chronologique"))
                        {
                            again = true;
                        }
                        if (note330.Contains("emploie uniquement aux littératures"))
                        {
                            again = true;
                        }
                        if (note330.Contains("subdivision est à utiliser dans des chaînes construites avec les littératures"))
                        {
                            again = true;
                        }
                    }

                    output = again ? TypeEntite.Chronologique : TypeEntite.GenreForme;
                }
            }
            else if (c == 'a' && s[1] == 'm')
            {
                // For records whose first code is not 'x' or 'w', 'a' with 'm' in second position
                // is a bibliographic record and 'a' with 's' is a serial publication. Other 'a'
                // combinations stay Indéterminé.
                output = TypeEntite.Bibliographique;
            }
            else if (c == 'a' && s[1] == 's')
            {
                output = TypeEntite.PubliEnSérie;
            }
            return output;
        }

        /// <summary>
        /// Gestion des infos de base d'une entité ObvoLio
        /// </summary>
        /// <remarks>
        /// Voir la documentation pour les spécifités du type matière
        /// </remarks>
        /// <returns></returns>
        public ObvoLioEntiteInfo GetObvoLioEntiteInfo()
        {
            // The result is built once and cached. Later calls, including the one made by
            // GetObvoLioData, return the same instance.
            if (m_ObvoLioEntiteInfo != null)
            {
                return m_ObvoLioEntiteInfo;
            }

            m_ObvoLioEntiteInfo = new ObvoLioEntiteInfo();

            m_ObvoLioEntiteInfo.Ambigu = false;
            // Statut is the single notice status character as a string, for example "d" for the
            // deletion tested by IsSuppression.
            m_ObvoLioEntiteInfo.Statut = m_Reader.GetNoticeStatus().ToString();

            string applicationCodes = m_Reader.GetApplicationCodes();
            m_ObvoLioEntiteInfo.TypeNotice = applicationCodes[0].ToString();
            // TypeEntite takes the fourth application code unless that code is a blank, in which
            // case it takes the second. For example, "xa b" gives "b" and "xa  " gives "a". The
            // codes must be at least four characters long.
            m_ObvoLioEntiteInfo.TypeEntite = applicationCodes[3] != ' ' ? applicationCodes[3].ToString() : applicationCodes[1].ToString();

            // The identifier comes from control field 001 as a whole string.
            m_ObvoLioEntiteInfo.Identificateur = m_Reader.GetNRString(1);

            // Pour le calcul de l'id, il est supposé que l'identifiant est contenu entre le prefix et son identifiant à 8 chiffres.
            if (m_ObvoLioEntiteInfo.Identificateur.Length < IdPrefix.Length + 8)
            {
                // Identifiers shorter than the prefix plus eight characters give no IdNotice. The
                // prefix is not compared, only its length is skipped.
                m_ObvoLioEntiteInfo.IdNotice = null;
            }
            else
            {
                // For example, "FRBNF123456789" has length 14, which is at least 13, so IdNotice
                // is Substring(5, 8) = "12345678" and any trailing characters are dropped.
                m_ObvoLioEntiteInfo.IdNotice = m_ObvoLioEntiteInfo.Identificateur.Substring(IdPrefix.Length, 8);
            }

            // The entity type is computed before the Rameau use, because the conversion of the use
            // depends on the type.
            m_ObvoLioEntiteInfo.IdTypeEntite = GetIdTypeEntite();

            // 106$a is padded to three characters so that positions 0 to 2 always exist. Position
            // 0 is the Rameau use, position 1 its type and position 2 the geographic subdivision
            // flag. Each is trimmed, so a blank position becomes an empty string.
            string zone106 = m_Reader.GetNRSubZone(106, ' ', ' ', 'a').PadRight(3, ' ');

            m_ObvoLioEntiteInfo.EmploiRameau = zone106.Substring(0, 1).Trim();
            // ConvertAndAdaptEmploiRameau maps "0", "1" and "2" to 0, 1 and 2, and any other
            // value, including the empty string, to 1. Matière-only types are the exception: they
            // never get 0 or the fallback, they receive 2.
            m_ObvoLioEntiteInfo.IdEmploiMatiere = ConvertAndAdaptEmploiRameau(m_ObvoLioEntiteInfo.EmploiRameau, m_ObvoLioEntiteInfo.IdTypeEntite);
            if (TypeEntite.MatiereOnlyList.Contains(m_ObvoLioEntiteInfo.IdTypeEntite) && m_ObvoLioEntiteInfo.IdEmploiMatiere == 0)
            {
                // Matière-only types are also kept off 0 here, so their IdEmploiMatiere ends as 1
                // or 2.
                m_ObvoLioEntiteInfo.IdEmploiMatiere = 2;
            }

            m_ObvoLioEntiteInfo.TypeEmploiRameau = zone106.Substring(1, 1).Trim();
            m_ObvoLioEntiteInfo.SubGeo = zone106.Substring(2, 1).Trim();

            // Spécifique au type "matière"
            string hasGF = m_Reader.GetNRSubZone(180, ' ', ' ', 'a').Trim();
            // 180$a "a" gives 2 and "b" gives 1; any other value, including an empty one, gives 0.
            m_ObvoLioEntiteInfo.HasGenreForme = GetHasGenreForme(hasGF);

            // Gestion des cas Ambigus pour les matières suivant les règles en usage à la ObvoLio (Voir la documentation)
            if (TypeEntite.MatiereOnlyList.Contains(m_ObvoLioEntiteInfo.IdTypeEntite) && m_ObvoLioEntiteInfo.IdEmploiMatiere == 1)
            {
                // A matière-only heading is flagged ambiguous when 106$a position 0 is exactly
                // "1", the only input that converts to 1 for those types. Every other combination
                // leaves Ambigu false.
                m_ObvoLioEntiteInfo.Ambigu = true;
            }

            return m_ObvoLioEntiteInfo;
        }

        /// <summary>
        /// Maps the trimmed 180$a code. "c" and unknown codes both fall to 0.
        /// </summary>
        private byte GetHasGenreForme(string hasGF)
        {
            switch (hasGF)
            {
                case "a":
                    return 2;
                case "b":
                    return 1;
                case "c":
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Collects the $a of each 039 occurrence that has a non-empty $d. The order follows the
        /// field occurrences, and duplicates are kept.
        /// </summary>
        public List<string> GetNotices039()
        {
            List<string> output = new List<string>();

            int count = m_Reader.GetTagCounts(39);
            for (int i = 0; i < count; i++)
            {
                string id = m_Reader.GetSubZone(39, i, 'a');
                if (!string.IsNullOrEmpty(m_Reader.GetSubZone(39, i, 'd')))
                {
                    output.Add(id);
                }
            }

            return output;
        }

        /// <summary>
        /// Récupérer les données commues Unimarc de la ObvoLio
        /// </summary>
        /// <remarks>
        /// Voir la documentation pour les spécifités du type matière
        /// </remarks>
        /// <returns></returns>
        public ObvoLioData GetObvoLioData()
        {
            // Cached like GetObvoLioEntiteInfo. Changes made later by the form methods (inserted
            // forms, changed IdTypeForme, Adaptation) stay in this instance for the helper's
            // lifetime.
            if (m_ObvoLioData != null)
            {
                return m_ObvoLioData;
            }

            m_ObvoLioData = new ObvoLioData();

            // m_ObvoLioTableData is dereferenced for the nationality lookup right after this line.
            // This method therefore needs the helper to have been built with table data.
            m_ObvoLioData.EntiteInfo = GetObvoLioEntiteInfo();

            // Les champs généraux
            m_ObvoLioData.IdNationalite = m_ObvoLioTableData.GetIdLocaliteFromCodeIso3166(m_Reader.GetNRSubZone(102, ' ', ' ', 'a').Trim());

            // 103$a is padded to 20 characters and split into two fixed 10-character slices: the
            // birth or start date first, then the death or end date. Characters beyond 20 are
            // ignored. A slice of only spaces becomes an empty string; any other slice is stored
            // untrimmed. For example, a 4-character value gives a first slice of those 4
            // characters followed by 6 spaces, and an empty second slice.
            string zone103 = m_Reader.GetNRSubZone(103, ' ', ' ', 'a').PadRight(20, ' ');

            string dateNaissance = zone103.Substring(0, 10);
            if (dateNaissance.Trim() == string.Empty)
            {
                m_ObvoLioData.DateNaissance = string.Empty;
            }
            else
            {
                m_ObvoLioData.DateNaissance = dateNaissance;
            }

            string dateMort = zone103.Substring(10, 10);
            if (dateMort.Trim() == string.Empty)
            {
                m_ObvoLioData.DateMort = string.Empty;
            }
            else
            {
                m_ObvoLioData.DateMort = dateMort;
            }

            if (m_ObvoLioData.EntiteInfo.IdTypeEntite == TypeEntite.Personne)
            {
                // Sex is read from 120$a only for persons: "a" gives 1, "b" gives 2 and anything
                // else 0.
                m_ObvoLioData.IdSexe = ConvertSexe(m_Reader.GetNRSubZone(120, ' ', ' ', 'a').Trim());
            }
            else
            {
                m_ObvoLioData.IdSexe = 0;
            }


            // Gestion des langues
            IEnumerable<ZoneInfo> zones101 = m_Reader.GetSubZones(101, 0);

            // Builds two <l> lists of <i> language ids. Subfield $a of the first 101 occurrence
            // goes to the writing list, and every other subfield goes to the translation list.
            // Codes that the table maps to 0 are skipped.
            XElement ecriture = new XElement("l");
            XElement traduction = new XElement("l");

            foreach (ZoneInfo zone in zones101)
            {
                short idLangueFromCode = m_ObvoLioTableData.GetIdLangueFromCode(zone.Value);
                if (idLangueFromCode != 0)
                {
                    if (zone.Name == 'a') // Ecriture
                    {
                        ecriture.Add(new XElement("i", idLangueFromCode.ToString()));
                    }
                    else
                    {
                        traduction.Add(new XElement("i", idLangueFromCode.ToString()));
                    }
                }
            }
            // An empty list is stored as null rather than as an empty <l/> element.
            m_ObvoLioData.IdLanguesEcriture = ecriture.FirstNode != null ? ecriture : null;
            m_ObvoLioData.IdLanguesTraduction = traduction.FirstNode != null ? traduction : null;

            DateTime rqCreation;
            string zone100 = m_Reader.GetNRSubZone(100, ' ', ' ', 'a');
            // The first eight characters of 100$a are read as yyyyMMdd in the invariant culture.
            // If the field is shorter or the date is invalid, QuandCreation is left untouched.
            if ((zone100.Length >= 8) && DateTime.TryParseExact(zone100.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out rqCreation))
            {
                m_ObvoLioData.QuandCreation = rqCreation;
            }

            //  Le genre
            if (m_ObvoLioData.EntiteInfo.IdTypeEntite == TypeEntite.Collectivité)
            {
                // The variable is reused for 150$a. A corporate body gets genre 1 only when that
                // value is exactly one of "a" to "e"; otherwise it gets 0.
                zone100 = m_Reader.GetNRSubZone(150, ' ', ' ', 'a');
                if (zone100 == "a" || zone100 == "b" || zone100 == "c" || zone100 == "d" || zone100 == "e")
                {
                    m_ObvoLioData.IdGenre = 1;
                }
                else
                {
                    m_ObvoLioData.IdGenre = 0;
                }
            }
            else if (m_ObvoLioData.EntiteInfo.IdTypeEntite == TypeEntite.Congrès)
            {
                // A meeting whose first 210 has a $b gets genre 1, and one without $b gets 2. All
                // other entity types get 0.
                bool isCongres = m_Reader.GetSubZone(210, 0, 'b') != string.Empty;
                if (isCongres)
                {
                    m_ObvoLioData.IdGenre = 1;
                }
                else
                {
                    m_ObvoLioData.IdGenre = 2;
                }
            }
            else
            {
                m_ObvoLioData.IdGenre = 0;
            }

            // When 320 is present, a 009 field makes the reference an orientation and its absence
            // makes it an equivalence. Without 320 both flags are false, and the two are never
            // true together.
            bool has320 = m_Reader.GetTagCounts(320) != 0;
            bool has9 = m_Reader.GetTagCounts(9) != 0;
            m_ObvoLioData.RenvoiOrientation = has320 && has9;
            m_ObvoLioData.RenvoiEquivalence = has320 && !has9;

            // Each text field joins the $a subfields of every occurrence of its tag, or is null
            // when there are none.
            m_ObvoLioData.Source = ObvoLioTag2StringLN(810);
            m_ObvoLioData.NoteApplication = ObvoLioTag2StringLN(330);
            m_ObvoLioData.Adresse = ObvoLioTag2StringLN(303);

            // #### Les formes et subdivisions
            m_ObvoLioData.Formes = new List<ObvoLioFormeData>();
            // Forms are gathered in a fixed order: 2xx headings as type 1, then 4xx as type 2,
            // then 7xx as type 3, each scanning the offsets listed in SubTags. GetFormes may
            // insert adapted forms at the front of the list.
            GetFormes(m_ObvoLioData, 200, 1);
            GetFormes(m_ObvoLioData, 400, 2);
            GetFormes(m_ObvoLioData, 700, 3);


            // #### Autre infos
            m_ObvoLioData.ARK = m_Reader.GetNRString(3);
            // ARK comes from control field 003, and ISNI from 010$a.
            m_ObvoLioData.ISNI = m_Reader.GetNRSubZone(10, ' ', ' ', 'a');

            // Les Id des enregistrements principaux auxquels est liée cette notice
            var liaisons = new HashSet<string>();
            // Links are gathered from 500, 510, 515 and so on up to 580. Every $3 of exactly eight
            // characters in any occurrence is collected. The HashSet drops duplicates, so an id
            // linked from several fields yields a single entry.
            foreach (byte sub in SubTags)
            {
                short tag = (short)(500 + sub);
                int count = m_Reader.GetTagCounts(tag);
                for (int i = 0; i < count; i++)
                {
                    IEnumerable<ZoneInfo> zones500 = m_Reader.GetSubZones(tag, i);
                    foreach (var zone in zones500)
                    {
                        if (zone.Name == '3' && zone.Value.Length == 8)
                        {
                            liaisons.Add(zone.Value);
                        }
                    }
                }
            }
            m_ObvoLioData.Liaisons = liaisons.ToList();

            return m_ObvoLioData;
        }

        /// <summary>
        /// Builds one ObvoLioFormeData per occurrence of rootTag plus each SubTags offset. For
        /// example, rootTag 400 with offset 15 reads tag 415 and stores Code 15. Each field family
        /// keeps its own set of subfields in the form element &lt;f&gt; and puts $j, $x, $y and $z
        /// in the subdivision element &lt;d&gt;. Subfields that are not listed are dropped.
        /// </summary>
        private void GetFormes(ObvoLioData obvolioData, short rootTag, byte idTypeForme)
        {
            foreach (byte sub in SubTags)
            {
                short tag = (short)(rootTag + sub);
                int count = m_Reader.GetTagCounts(tag);
                for (int i = 0; i < count; i++)
                {
                    IEnumerable<ZoneInfo> zones = m_Reader.GetSubZones(tag, i);

                    // New elements are created for each occurrence, so no two forms share a <f>.
                    // An occurrence that keeps no form subfield is skipped entirely.
                    XElement forme = new XElement("f");
                    XElement subdivision = new XElement("d");

                    switch (tag)
                    {
                        case 200:
                        case 220:
                        case 400:
                        case 420:
                        case 700:
                        case 720:
                            foreach (ZoneInfo zone in zones)
                            {
                                XAttribute idType = null;

                                // A $c qualifier in a name field carries an n attribute with the
                                // type from GetIdTypeQualificatif. For other subfields idType
                                // stays null, and XElement ignores null content, so no attribute
                                // is added.
                                if (zone.Name == 'c') // Qualificatif
                                {
                                    byte idTypeQualificatif = GetIdTypeQualificatif(zone);
                                    idType = new XAttribute("n", idTypeQualificatif);
                                }

                                switch (zone.Name)
                                {
                                    case 'a':
                                    case 'b':
                                    case 'c':
                                    case 'd':
                                    case 'f':
                                        forme.Add(new XElement(zone.Name.ToString(), zone.Value, idType));
                                        break;
                                    case 'j':
                                    case 'x':
                                    case 'y':
                                    case 'z':
                                        subdivision.Add(new XElement(zone.Name.ToString(), zone.Value));
                                        break;
                                    // $e, $g, $h and $i are listed only to be dropped. Any other
                                    // unlisted code is dropped the same way by falling out of the
                                    // switch.
                                    case 'e': break;
                                    case 'g': break;
                                    case 'h': break;
                                    case 'i': break;
                                }
                            }
                            break;
                        // Corporate name fields keep $a to $f in the form, without qualifier
                        // typing.
                        case 210:
                        case 410:
                        case 710:
                            foreach (ZoneInfo zone in zones)
                            {
                                switch (zone.Name)
                                {
                                    case 'a':
                                    case 'b':
                                    case 'c':
                                    case 'd':
                                    case 'e':
                                    case 'f':
                                        forme.Add(new XElement(zone.Name.ToString(), zone.Value));
                                        break;
                                    case 'j':
                                    case 'x': // Subdivision de sujet
                                    case 'y': // Subdivision chronologique
                                    case 'z': // Subdivision géographique
                                        subdivision.Add(new XElement(zone.Name.ToString(), zone.Value));
                                        break;
                                    case 'g': break;
                                    case 'h': break;
                                    case 'i': break;
                                }
                            }
                            break;
                        // Title fields keep a wide set of subfields in the form, in the order they
                        // appear in the record.
                        case 230:
                        case 240:
                        case 430:
                        case 440:
                        case 730:
                        case 740:
                            foreach (ZoneInfo zone in zones)
                            {
                                switch (zone.Name)
                                {
                                    case 'a':
                                    case 'b':
                                    case 'c':
                                    case 'd':
                                    case 'e':
                                    case 'f':
                                    case 'h':
                                    case 'i':
                                    case 'k':
                                    case 'l':
                                    case 'm':
                                    case 'n':
                                    case 'q':
                                    case 'r':
                                    case 's':
                                    case 't':
                                    case 'u':
                                        forme.Add(new XElement(zone.Name.ToString(), zone.Value));
                                        break;

                                    case 'j':
                                    case 'x': // Subdivision de sujet
                                    case 'y': // Subdivision chronologique
                                    case 'z': // Subdivision géographique
                                        subdivision.Add(new XElement(zone.Name.ToString(), zone.Value));
                                        break;
                                }
                            }
                            break;
                        // Geographic, common noun and genre/form fields keep only $a as the form.
                        case 215:
                        case 250:
                        case 280:
                        case 415:
                        case 450:
                        case 480:
                        case 715:
                        case 750:
                        case 780:
                            foreach (ZoneInfo zone in zones)
                            {
                                switch (zone.Name)
                                {
                                    case 'a':
                                        forme.Add(new XElement(zone.Name.ToString(), zone.Value));
                                        break;
                                    case 'j':
                                    case 'x': // Subdivision de sujet
                                    case 'y': // Subdivision chronologique
                                    case 'z': // Subdivision géographique
                                        subdivision.Add(new XElement(zone.Name.ToString(), zone.Value));
                                        break;
                                }
                            }
                            break;
                    }


                    if (forme.FirstNode != null)
                    {
                        ObvoLioFormeData formeData = new ObvoLioFormeData();

                        formeData.IdTypeForme = idTypeForme;
                        // Code is the offset taken from SubTags (0, 10, 15 and so on), not the
                        // full tag.
                        formeData.Code = sub;
                        formeData.Forme = forme;
                        // An empty subdivision is stored as null.
                        formeData.Subdivision = subdivision.FirstNode != null ? subdivision : null;

                        obvolioData.Formes.Add(formeData);

                        // Gestion des formes à adapter
                        if (formeData.IdTypeForme == Constants.Global.TypeForme.IdAutorite && HasMajusculeAccentuee(forme) && !HasDiacritique(forme))
                        {
                            // Adapter la forme autorisée en forme sans majuscule accentuée

                            formeData.IdTypeForme = Constants.Global.TypeForme.IdRejetee;

                            // This runs when an authorised form has accented capitals but no
                            // character outside NonDiacritique. The form as read is demoted to
                            // rejected, and a copy with de-accented capitals is added as
                            // authorised. For example, "Émile" is rejected and "Emile" becomes the
                            // authorised form. Both entries point to the same subdivision element.
                            ObvoLioFormeData forme0 = new ObvoLioFormeData();

                            forme0.IdTypeForme = Constants.Global.TypeForme.IdAutorite;
                            forme0.Code = sub;
                            // The copy is produced by serialising and reparsing the form, so the
                            // original element is left unchanged for the rejected entry.
                            forme0.Forme = RemoveMajusculeAccentuee(forme);
                            forme0.Subdivision = subdivision.FirstNode != null ? subdivision : null;

                            // Inserting at index 0 puts the adapted form ahead of every form
                            // collected so far. It is then the first IdAutorite entry that the
                            // Get_ObvoLio_*Forme methods find with FirstOrDefault.
                            obvolioData.Formes.Insert(0, forme0);
                            obvolioData.Adaptation = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in order and the first match wins. A $f name gives 1. Exact collective
        /// pseudonym phrases give 7, tested before the general pseudonym prefix, which gives 6.
        /// "auteur prétendu" gives 8, and the fictional-character table gives 9. Word prefixes are
        /// then tried against the dictionaries, and 0 is returned if nothing matches.
        /// </summary>
        private byte GetIdTypeQualificatif(ZoneInfo zone)
        {
            if (zone.Name == 'f') // Dates
            {
                return 1;
            }

            if (zone.Value == "pseudonyme collectif" || zone.Value == "pseud. collectif")
            {
                return 7;
            }

            if (zone.Value.StartsWith("pseudonyme") || zone.Value.StartsWith("pseud."))
            {
                return 6;
            }

            if (zone.Value == "auteur prétendu")
            {
                return 8;
            }

            // m_ObvoLioTableData must be set for any record whose name fields carry $c. Without it
            // this throws, because the constructors accept null.
            if (m_ObvoLioTableData.PersonnageFictifDict.ContainsKey(zone.Value))
            {
                return 9;
            }

            // The value is split on single spaces and prefixes of growing length are tried. For
            // "w1 w2 w3" the keys are "w1", then "w1 w2", then "w1 w2 w3". The shortest matching
            // prefix decides. Within one prefix the dictionaries are tried in this order: nobility
            // (3), religious (2), profession (4), lineage (5).
            var parts = zone.Value.Split(' ');

            for (int i = 0; i < parts.Length; i++)
            {
                // On regroupe les premiers mots jusqu'à trouver une correspondance dans les dictionnaires
                var portion = string.Join(" ", parts, 0, i + 1);
                if (m_ObvoLioTableData.TitreNobiliaireDict.ContainsKey(portion))
                {
                    return 3;
                }
                if (m_ObvoLioTableData.TitreReligieuxDict.ContainsKey(portion))
                {
                    return 2;
                }
                if (m_ObvoLioTableData.ProfessionDict.ContainsKey(portion))
                {
                    return 4;
                }
                if (m_ObvoLioTableData.LigneeDict.ContainsKey(portion))
                {
                    return 5;
                }
            }

            return 0;
        }

        /// <summary>
        /// The first call triggers the full GetObvoLioData computation, including its table-data
        /// lookups.
        /// </summary>
        public bool HasFormes()
        {
            return GetObvoLioData().Formes.Any();
        }

        /// <summary>
        /// Pairs a note tag with the label shown for that note.
        /// </summary>
        private struct TagNote
        {
            public int Tag;
            public string Libelle;
        }

        /// <summary>
        /// The order of this array is the order of the notes returned by GetNotes.
        /// </summary>
        private static readonly TagNote[] m_TagNoteList = new TagNote[] {
            new TagNote() { Tag = 300, Libelle = "Note d’information" },
            new TagNote() { Tag = 305, Libelle = "Note de renvoi textuel « Voir aussi »" },
            new TagNote() { Tag = 310, Libelle = "Note de renvoi textuel « Voir »" },
            new TagNote() { Tag = 320, Libelle = "Note de renvoi explicatif" },
            new TagNote() { Tag = 330, Libelle = "Note sur le champ d’application" },
            new TagNote() { Tag = 340, Libelle = "Note sur la biographie et l’activité" },
            new TagNote() { Tag = 356, Libelle = "Note géographique" },
        };

        /// <summary>
        /// Returns one note per listed tag that occurs in the record, holding the $a of each
        /// occurrence. Empty $a values are skipped, so a note can be present with an empty Texte
        /// list. Tags absent from the record produce no note.
        /// </summary>
        public List<ObvoLioNote> GetNotes()
        {
            List<ObvoLioNote> notes = new List<ObvoLioNote>();

            foreach (TagNote tagNote in m_TagNoteList)
            {
                int count = m_Reader.GetTagCounts(tagNote.Tag);
                if (count != 0)
                {
                    ObvoLioNote note = new ObvoLioNote();
                    notes.Add(note);

                    note.Libelle = tagNote.Libelle;
                    note.Texte = new List<string>();

                    for (int i = 0; i < count; i++)
                    {
                        string text = m_Reader.GetSubZone(tagNote.Tag, i, 'a');
                        if (!string.IsNullOrEmpty(text))
                        {
                            note.Texte.Add(text);
                        }
                    }
                }
            }
            return notes;
        }

        /// <summary>
        /// Set by each Get_ObvoLio_*Forme call. It stays false until the first such call.
        /// </summary>
        private bool m_FormeAutoriteUpdated;

        /// <summary>
        /// Reports the result of the most recent Get_ObvoLio_*Forme call, so it is only meaningful
        /// after one has run.
        /// </summary>
        public bool FormeAutoriteUpdated()
        {
            return m_FormeAutoriteUpdated;
        }

        /// <summary>
        /// Fills maj in place when it is given, or a new notice otherwise, from the cached common
        /// data. The key of the result is true only when an existing notice had a different ARK or
        /// ISNI.
        /// </summary>
        public KeyValuePair<bool, ObvoLio_Personne> Get_ObvoLio_Personne(ObvoLio_Personne maj = null)
        {
            ObvoLio_Personne notice = maj ?? new ObvoLio_Personne();

            ObvoLioData data = GetObvoLioData();
            bool arkOrIsniModified = false;
            // The comparison must happen before the assignments below overwrite ARK and ISNI on
            // the same object. A new notice always yields false.
            if (maj != null)
            {
                // Transmettre les KO de Personne vers Olb2W seulement si ARK ou ISNI sont modifiés 
                if (notice.ARK != data.ARK || notice.ISNI != data.ISNI)
                {
                    arkOrIsniModified = true;
                }
            }

            notice.IdNotice = data.EntiteInfo.IdNotice;
            notice.EmploiRameau = data.EntiteInfo.EmploiRameau;
            notice.TypeEmploiRameau = data.EntiteInfo.TypeEmploiRameau;
            notice.SubGeo = data.EntiteInfo.SubGeo;
            notice.IdNationalite = data.IdNationalite;
            notice.DateNaissance = data.DateNaissance;
            notice.DateMort = data.DateMort;
            notice.IdSexe = data.IdSexe;
            notice.IdLanguesEcriture = data.IdLanguesEcriture;
            notice.IdLanguesTraduction = data.IdLanguesTraduction;
            notice.QuandCreation = data.QuandCreation;
            notice.RenvoiOrientation = data.RenvoiOrientation;
            notice.RenvoiEquivalence = data.RenvoiEquivalence;
            notice.Source = data.Source;
            notice.NoteApplication = data.NoteApplication;
            notice.ARK = data.ARK;
            notice.ISNI = data.ISNI;
            // Adaptation reflects only the forms adapted so far. If this runs before
            // Get_ObvoLio_PersonneForme restores an old form, the notice does not carry that later
            // change.
            notice.Adaptation = data.Adaptation;

            return new KeyValuePair<bool, ObvoLio_Personne>(arkOrIsniModified, notice);
        }

        /// <summary>
        /// Starts by assuming the authorised form changed. With oldAutorite, it compares the first
        /// IdAutorite form with the stored one and then either clears the flag or restores the old
        /// form. Without oldAutorite, the flag stays true.
        /// </summary>
        public IEnumerable<ObvoLio_PersonneForme> Get_ObvoLio_PersonneForme(ObvoLio_PersonneForme oldAutorite = null)
        {
            ObvoLioData data = GetObvoLioData();
            m_FormeAutoriteUpdated = true;
            // Detecte si la modification de la forme du libellé doit phériper sur les formes rejetées
            if (oldAutorite != null)
            {
                // FirstOrDefault picks the first authorised form, which is the adapted copy when
                // GetFormes inserted one. When the list has no authorised form, nothing is
                // compared and the flag stays true.
                var forme = data.Formes.FirstOrDefault(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                if (forme != null)
                {
                    // Exécuter uniquement si la forme en autorité n'a pas été modifié
                    if (XElement.DeepEquals(forme.Forme, oldAutorite.Forme) && XElement.DeepEquals(forme.Subdivision, oldAutorite.Subdivision))
                    {
                        // XNode.DeepEquals treats two null subdivisions as equal, so a form
                        // without a subdivision on either side counts as unchanged.
                        m_FormeAutoriteUpdated = false;
                    }
                    else
                    {
                        // If the new authorised form gains a diacritic the old form lacked, the
                        // incoming form is demoted to rejected and the old form is put back first
                        // as authorised. Otherwise the new form stays authorised and the flag
                        // stays true.
                        if (HasDiacritique(forme.Forme) && !HasDiacritique(oldAutorite.Forme))
                        {
                            // Adapter la forme auttorisée en forme avec diacritique
                            forme.IdTypeForme = Constants.Global.TypeForme.IdRejetee;

                            ObvoLioFormeData formeAdapter = new ObvoLioFormeData();

                            formeAdapter.IdTypeForme = Constants.Global.TypeForme.IdAutorite;
                            formeAdapter.Code = oldAutorite.Code;
                            formeAdapter.Forme = oldAutorite.Forme;
                            formeAdapter.Subdivision = oldAutorite.Subdivision;

                            data.Adaptation = true;

                            // Because the data is cached, a second call with the same oldAutorite
                            // finds this restored form first, sees that it is equal and inserts
                            // nothing more.
                            data.Formes.Insert(0, formeAdapter);

                            m_FormeAutoriteUpdated = false;
                        }
                    }
                }
            }
            // The projection is deferred, so each enumeration creates new row objects that share
            // the form XElements. The list changes above are already applied when the method
            // returns, even if the result is never enumerated.
            return data.Formes.Select(f => new ObvoLio_PersonneForme
            {
                IdNotice = data.EntiteInfo.IdNotice,
                IdTypeForme = f.IdTypeForme,
                Code = f.Code,
                Forme = f.Forme,
                ExisteSubdivision = f.Subdivision != null,
                Subdivision = f.Subdivision
            });
        }

        /// <summary>
        /// Corporate bodies map the two 103 slices to DateDebut and DateFin, and also carry the
        /// genre and the 303 address.
        /// </summary>
        public ObvoLio_Collectivite Get_ObvoLio_Collectivite(ObvoLio_Collectivite maj = null)
        {
            ObvoLio_Collectivite notice = maj ?? new ObvoLio_Collectivite();

            ObvoLioData data = GetObvoLioData();

            notice.IdNotice = data.EntiteInfo.IdNotice;
            notice.EmploiRameau = data.EntiteInfo.EmploiRameau;
            notice.TypeEmploiRameau = data.EntiteInfo.TypeEmploiRameau;
            notice.SubGeo = data.EntiteInfo.SubGeo;
            notice.IdGenre = data.IdGenre;
            notice.IdNationalite = data.IdNationalite;
            notice.DateDebut = data.DateNaissance;
            notice.DateFin = data.DateMort;
            notice.IdLanguesEcriture = data.IdLanguesEcriture;
            notice.IdLanguesTraduction = data.IdLanguesTraduction;
            notice.QuandCreation = data.QuandCreation;
            notice.RenvoiOrientation = data.RenvoiOrientation;
            notice.RenvoiEquivalence = data.RenvoiEquivalence;
            notice.Source = data.Source;
            notice.Adresse = data.Adresse;
            notice.NoteApplication = data.NoteApplication;
            notice.ARK = data.ARK;
            notice.ISNI = data.ISNI;
            notice.Adaptation = data.Adaptation;

            return notice;
        }

        /// <summary>
        /// Same algorithm applied to corporate forms. It updates the same cached list as the other
        /// Forme methods, so calling several of them on one helper acts on one shared list and one
        /// flag.
        /// </summary>
        public IEnumerable<ObvoLio_CollectiviteForme> Get_ObvoLio_CollectiviteForme(ObvoLio_CollectiviteForme oldAutorite = null)
        {
            ObvoLioData data = GetObvoLioData();
            // This follows the same rules as Get_ObvoLio_PersonneForme: the flag stays true unless the
            // authorised form is unchanged or adapted back.
            m_FormeAutoriteUpdated = true;
            // Detecte si la modification de la forme du libellé doit phériper sur les formes rejetées
            if (oldAutorite != null)
            {
                var forme = data.Formes.FirstOrDefault(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                if (forme != null)
                {
                    // Exécuter uniquement si la forme en autorité n'a pas été modifié
                    if (XElement.DeepEquals(forme.Forme, oldAutorite.Forme) && XElement.DeepEquals(forme.Subdivision, oldAutorite.Subdivision))
                    {
                        m_FormeAutoriteUpdated = false;
                    }
                    else
                    {
                        if (HasDiacritique(forme.Forme) && !HasDiacritique(oldAutorite.Forme))
                        {
                            // Adapter la forme auttorisée en forme avec diacritique
                            forme.IdTypeForme = Constants.Global.TypeForme.IdRejetee;

                            ObvoLioFormeData formeAdapter = new ObvoLioFormeData();

                            formeAdapter.IdTypeForme = Constants.Global.TypeForme.IdAutorite;
                            formeAdapter.Code = oldAutorite.Code;
                            formeAdapter.Forme = oldAutorite.Forme;
                            formeAdapter.Subdivision = oldAutorite.Subdivision;

                            data.Adaptation = true;

                            data.Formes.Insert(0, formeAdapter);

                            m_FormeAutoriteUpdated = false;
                        }
                    }
                }
            }
            // Produces collectivité form rows from the shared list, including any old form
            // restored above.
            return data.Formes.Select(f => new ObvoLio_CollectiviteForme
            {
                IdNotice = data.EntiteInfo.IdNotice,
                IdTypeForme = f.IdTypeForme,
                Code = f.Code,
                Forme = f.Forme,
                ExisteSubdivision = f.Subdivision != null,
                Subdivision = f.Subdivision
            });
        }

        /// <summary>
        /// Meetings take the same fields as corporate bodies. Here IdGenre is 1 or 2, depending on
        /// whether the first 210 has a $b.
        /// </summary>
        public ObvoLio_Congres Get_ObvoLio_Congres(ObvoLio_Congres maj = null)
        {
            ObvoLio_Congres notice = maj ?? new ObvoLio_Congres();

            var data = GetObvoLioData();

            notice.IdNotice = data.EntiteInfo.IdNotice;
            notice.EmploiRameau = data.EntiteInfo.EmploiRameau;
            notice.TypeEmploiRameau = data.EntiteInfo.TypeEmploiRameau;
            notice.SubGeo = data.EntiteInfo.SubGeo;
            notice.IdNationalite = data.IdNationalite;
            notice.DateDebut = data.DateNaissance;
            notice.DateFin = data.DateMort;
            notice.IdLanguesEcriture = data.IdLanguesEcriture;
            notice.IdLanguesTraduction = data.IdLanguesTraduction;
            notice.IdGenre = data.IdGenre;
            notice.QuandCreation = data.QuandCreation;
            notice.RenvoiOrientation = data.RenvoiOrientation;
            notice.RenvoiEquivalence = data.RenvoiEquivalence;
            notice.Source = data.Source;
            notice.Adresse = data.Adresse;
            notice.NoteApplication = data.NoteApplication;
            notice.ARK = data.ARK;
            notice.ISNI = data.ISNI;
            notice.Adaptation = data.Adaptation;

            return notice;
        }

        /// <summary>
        /// Same algorithm for meeting forms, acting on the shared list and flag.
        /// </summary>
        public IEnumerable<ObvoLio_CongresForme> Get_ObvoLio_CongresForme(ObvoLio_CongresForme oldAutorite = null)
        {
            ObvoLioData data = GetObvoLioData();
            // This follows the same rules as Get_ObvoLio_PersonneForme: the flag stays true unless the
            // authorised form is unchanged or adapted back.
            m_FormeAutoriteUpdated = true;
            // Detecte si la modification de la forme du libellé doit phériper sur les formes rejetées
            if (oldAutorite != null)
            {
                var forme = data.Formes.FirstOrDefault(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                if (forme != null)
                {
                    // Exécuter uniquement si la forme en autorité n'a pas été modifié
                    if (XElement.DeepEquals(forme.Forme, oldAutorite.Forme) && XElement.DeepEquals(forme.Subdivision, oldAutorite.Subdivision))
                    {
                        m_FormeAutoriteUpdated = false;
                    }
                    else
                    {
                        if (HasDiacritique(forme.Forme) && !HasDiacritique(oldAutorite.Forme))
                        {
                            // Adapter la forme auttorisée en forme avec diacritique
                            forme.IdTypeForme = Constants.Global.TypeForme.IdRejetee;

                            ObvoLioFormeData formeAdapter = new ObvoLioFormeData();

                            formeAdapter.IdTypeForme = Constants.Global.TypeForme.IdAutorite;
                            formeAdapter.Code = oldAutorite.Code;
                            formeAdapter.Forme = oldAutorite.Forme;
                            formeAdapter.Subdivision = oldAutorite.Subdivision;

                            data.Adaptation = true;

                            data.Formes.Insert(0, formeAdapter);

                            m_FormeAutoriteUpdated = false;
                        }
                    }
                }
            }
            return data.Formes.Select(f => new ObvoLio_CongresForme
            {
                IdNotice = data.EntiteInfo.IdNotice,
                IdTypeForme = f.IdTypeForme,
                Code = f.Code,
                Forme = f.Forme,
                ExisteSubdivision = f.Subdivision != null,
                Subdivision = f.Subdivision
            });
        }



        /// <summary>
        /// Subject headings take no dates, languages, source, address or ISNI. Type carries the
        /// computed entity type id, and HasGenreForme the 180$a mapping.
        /// </summary>
        public ObvoLio_Matiere Get_ObvoLio_Matiere(ObvoLio_Matiere maj = null)
        {
            ObvoLio_Matiere notice = maj ?? new ObvoLio_Matiere();

            var data = GetObvoLioData();

            notice.IdNotice = data.EntiteInfo.IdNotice;
            notice.EmploiRameau = data.EntiteInfo.EmploiRameau;
            notice.TypeEmploiRameau = data.EntiteInfo.TypeEmploiRameau;
            notice.SubGeo = data.EntiteInfo.SubGeo;
            notice.HasGenreForme = data.EntiteInfo.HasGenreForme;
            notice.QuandCreation = data.QuandCreation;
            notice.RenvoiOrientation = data.RenvoiOrientation;
            notice.RenvoiEquivalence = data.RenvoiEquivalence;
            notice.NoteApplication = data.NoteApplication;
            notice.Type = data.EntiteInfo.IdTypeEntite;
            notice.ARK = data.ARK;
            notice.Adaptation = data.Adaptation;

            return notice;
        }

        /// <summary>
        /// Same algorithm for subject forms. Whatever adaptation GetFormes already made for
        /// accented capitals is what FirstOrDefault sees here.
        /// </summary>
        public IEnumerable<ObvoLio_MatiereForme> Get_ObvoLio_MatiereForme(ObvoLio_MatiereForme oldAutorite = null)
        {
            ObvoLioData data = GetObvoLioData();
            // This follows the same rules as Get_ObvoLio_PersonneForme: the flag stays true unless the
            // authorised form is unchanged or adapted back.
            m_FormeAutoriteUpdated = true;
            // Detecte si la modification de la forme du libellé doit phériper sur les formes rejetées
            if (oldAutorite != null)
            {
                var forme = data.Formes.FirstOrDefault(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                if (forme != null)
                {
                    // Exécuter uniquement si la forme en autorité n'a pas été modifié
                    if (XElement.DeepEquals(forme.Forme, oldAutorite.Forme) && XElement.DeepEquals(forme.Subdivision, oldAutorite.Subdivision))
                    {
                        m_FormeAutoriteUpdated = false;
                    }
                    else
                    {
                        if (HasDiacritique(forme.Forme) && !HasDiacritique(oldAutorite.Forme))
                        {
                            // Adapter la forme auttorisée en forme avec diacritique
                            forme.IdTypeForme = Constants.Global.TypeForme.IdRejetee;

                            ObvoLioFormeData formeAdapter = new ObvoLioFormeData();

                            formeAdapter.IdTypeForme = Constants.Global.TypeForme.IdAutorite;
                            formeAdapter.Code = oldAutorite.Code;
                            formeAdapter.Forme = oldAutorite.Forme;
                            formeAdapter.Subdivision = oldAutorite.Subdivision;

                            data.Adaptation = true;

                            data.Formes.Insert(0, formeAdapter);

                            m_FormeAutoriteUpdated = false;
                        }
                    }
                }
            }
            return data.Formes.Select(f => new ObvoLio_MatiereForme
            {
                IdNotice = data.EntiteInfo.IdNotice,
                IdTypeForme = f.IdTypeForme,
                Code = f.Code,
                Forme = f.Forme,
                ExisteSubdivision = f.Subdivision != null,
                Subdivision = f.Subdivision
            });
        }

        /// <summary>
        /// Titles keep only the shared identification and reference fields, without ISNI or dates.
        /// </summary>
        public ObvoLio_Titre Get_ObvoLio_Titre(ObvoLio_Titre maj = null)
        {
            ObvoLio_Titre notice = maj ?? new ObvoLio_Titre();

            var data = GetObvoLioData();

            notice.IdNotice = data.EntiteInfo.IdNotice;
            notice.EmploiRameau = data.EntiteInfo.EmploiRameau;
            notice.TypeEmploiRameau = data.EntiteInfo.TypeEmploiRameau;
            notice.SubGeo = data.EntiteInfo.SubGeo;
            notice.QuandCreation = data.QuandCreation;
            notice.RenvoiOrientation = data.RenvoiOrientation;
            notice.RenvoiEquivalence = data.RenvoiEquivalence;
            notice.NoteApplication = data.NoteApplication;
            notice.ARK = data.ARK;
            notice.Adaptation = data.Adaptation;

            return notice;
        }

        /// <summary>
        /// Same algorithm for title forms, on the shared list and flag.
        /// </summary>
        public IEnumerable<ObvoLio_TitreForme> Get_ObvoLio_TitreForme(ObvoLio_TitreForme oldAutorite = null)
        {
            ObvoLioData data = GetObvoLioData();
            // This follows the same rules as Get_ObvoLio_PersonneForme: the flag stays true unless the
            // authorised form is unchanged or adapted back.
            m_FormeAutoriteUpdated = true;
            // Detecte si la modification de la forme du libellé doit phériper sur les formes rejetées
            if (oldAutorite != null)
            {
                var forme = data.Formes.FirstOrDefault(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                if (forme != null)
                {
                    // Exécuter uniquement si la forme en autorité n'a pas été modifié
                    if (XElement.DeepEquals(forme.Forme, oldAutorite.Forme) && XElement.DeepEquals(forme.Subdivision, oldAutorite.Subdivision))
                    {
                        m_FormeAutoriteUpdated = false;
                    }
                    else
                    {
                        if (HasDiacritique(forme.Forme) && !HasDiacritique(oldAutorite.Forme))
                        {
                            // Adapter la forme auttorisée en forme avec diacritique
                            forme.IdTypeForme = Constants.Global.TypeForme.IdRejetee;

                            ObvoLioFormeData formeAdapter = new ObvoLioFormeData();

                            formeAdapter.IdTypeForme = Constants.Global.TypeForme.IdAutorite;
                            formeAdapter.Code = oldAutorite.Code;
                            formeAdapter.Forme = oldAutorite.Forme;
                            formeAdapter.Subdivision = oldAutorite.Subdivision;

                            data.Adaptation = true;

                            data.Formes.Insert(0, formeAdapter);

                            m_FormeAutoriteUpdated = false;
                        }
                    }
                }
            }
            return data.Formes.Select(f => new ObvoLio_TitreForme
            {
                IdNotice = data.EntiteInfo.IdNotice,
                IdTypeForme = f.IdTypeForme,
                Code = f.Code,
                Forme = f.Forme,
                ExisteSubdivision = f.Subdivision != null,
                Subdivision = f.Subdivision
            });
        }

        /// <summary>
        /// Works take the same field set as titles.
        /// </summary>
        public ObvoLio_Oeuvre Get_ObvoLio_Oeuvre(ObvoLio_Oeuvre maj = null)
        {
            ObvoLio_Oeuvre notice = maj ?? new ObvoLio_Oeuvre();

            var data = GetObvoLioData();

            notice.IdNotice = data.EntiteInfo.IdNotice;
            notice.EmploiRameau = data.EntiteInfo.EmploiRameau;
            notice.TypeEmploiRameau = data.EntiteInfo.TypeEmploiRameau;
            notice.SubGeo = data.EntiteInfo.SubGeo;
            notice.QuandCreation = data.QuandCreation;
            notice.RenvoiOrientation = data.RenvoiOrientation;
            notice.RenvoiEquivalence = data.RenvoiEquivalence;
            notice.NoteApplication = data.NoteApplication;
            notice.ARK = data.ARK;
            notice.Adaptation = data.Adaptation;

            return notice;
        }

        /// <summary>
        /// Same algorithm for work forms, on the shared list and flag.
        /// </summary>
        public IEnumerable<ObvoLio_OeuvreForme> Get_ObvoLio_OeuvreForme(ObvoLio_OeuvreForme oldAutorite = null)
        {
            ObvoLioData data = GetObvoLioData();
            // This follows the same rules as Get_ObvoLio_PersonneForme: the flag stays true unless the
            // authorised form is unchanged or adapted back.
            m_FormeAutoriteUpdated = true;
            // Detecte si la modification de la forme du libellé doit phériper sur les formes rejetées
            if (oldAutorite != null)
            {
                var forme = data.Formes.FirstOrDefault(f => f.IdTypeForme == Constants.Global.TypeForme.IdAutorite);
                if (forme != null)
                {
                    // Exécuter uniquement si la forme en autorité n'a pas été modifié
                    if (XElement.DeepEquals(forme.Forme, oldAutorite.Forme) && XElement.DeepEquals(forme.Subdivision, oldAutorite.Subdivision))
                    {
                        m_FormeAutoriteUpdated = false;
                    }
                    else
                    {
                        if (HasDiacritique(forme.Forme) && !HasDiacritique(oldAutorite.Forme))
                        {
                            // Adapter la forme auttorisée en forme avec diacritique
                            forme.IdTypeForme = Constants.Global.TypeForme.IdRejetee;

                            ObvoLioFormeData formeAdapter = new ObvoLioFormeData();

                            formeAdapter.IdTypeForme = Constants.Global.TypeForme.IdAutorite;
                            formeAdapter.Code = oldAutorite.Code;
                            formeAdapter.Forme = oldAutorite.Forme;
                            formeAdapter.Subdivision = oldAutorite.Subdivision;

                            data.Adaptation = true;

                            data.Formes.Insert(0, formeAdapter);

                            m_FormeAutoriteUpdated = false;
                        }
                    }
                }
            }
            return data.Formes.Select(f => new ObvoLio_OeuvreForme
            {
                IdNotice = data.EntiteInfo.IdNotice,
                IdTypeForme = f.IdTypeForme,
                Code = f.Code,
                Forme = f.Forme,
                ExisteSubdivision = f.Subdivision != null,
                Subdivision = f.Subdivision
            });
        }

        /// <summary>
        /// Produces one row per linked id from the 5xx $3 subfields, each paired with this notice's
        /// IdNotice. An empty Liaisons list gives no rows.
        /// </summary>
        public IEnumerable<ObvoLio_FormeAssociee> Get_ObvoLio_FormeAssociee()
        {
            var data = GetObvoLioData();

            return data.Liaisons.Select(f => new ObvoLio_FormeAssociee()
            {
                IdNotice = data.EntiteInfo.IdNotice,
                IdNoticeAssociee = f
            });
        }

        /// <summary>
        /// Convertir le code du sexe ObvoLio vers le code Welnolia
        /// </summary>
        public static byte ConvertSexe(string code)
        {
            // Only the exact codes "a" and "b" map to 1 and 2. Null, an empty string or any other
            // code gives 0.
            byte idSexe;
            if (code == "a")
            {
                idSexe = 1;
            }
            else
            {
                if (code == "b")
                {
                    idSexe = 2;
                }
                else
                {
                    idSexe = 0;
                }
            }

            return idSexe;
        }

        /// <summary>
        /// Returns 255 as an out-of-range marker for any value other than "0", "1" or "2",
        /// including the empty string. ConvertAndAdaptEmploiRameau replaces it before returning.
        /// </summary>
        private static byte ConvertEmploiRameau(string emploiRameau)
        {
            switch (emploiRameau)
            {
                case "0":
                    return 0;
                case "1":
                    return 1;
                case "2":
                    return 2;
                default:
                    return 255;
            }
        }

        /// <summary>
        /// Adapter le code de l'emploi Rameau avec l'emploi Welnolia
        /// </summary>
        /// <remarks>
        /// La documentation contient un tableau Excel des correspondances
        /// </remarks>
        public static byte ConvertAndAdaptEmploiRameau(string emploiRameau, byte idTypeEntite)
        {
            // Traces: "0" with a matière-only type gives 0, then 2. "" with a matière-only type
            // gives 255, then 2. "" with any other type gives 255, then 1. "0" with another type
            // stays 0. "1" and "2" are kept for every type.
            byte welnoliaEmploiRameau = ConvertEmploiRameau(emploiRameau);

            if (TypeEntite.MatiereOnlyList.Contains(idTypeEntite) && welnoliaEmploiRameau == 0)
            {
                welnoliaEmploiRameau = 2;
            }

            if (TypeEntite.MatiereOnlyList.Contains(idTypeEntite) && welnoliaEmploiRameau == 255)
            {
                welnoliaEmploiRameau = 2;
            }

            if (welnoliaEmploiRameau == 255)
            {
                welnoliaEmploiRameau = 1;
            }
            return welnoliaEmploiRameau;
        }

        /// <summary>
        /// Indique si la valeur passée en paramètre est un Id
        /// </summary>
        /// <param name="id">Id potentiel</param>
        /// <param name="expectedSize">Longueur de l'Id</param>
        public bool IsValideId(string id, int expectedSize = 8)
        {
            // The length must match exactly and the whole string must parse as a ulong. With the
            // default integer style, leading or trailing white space and a leading plus sign are
            // accepted, so " 1234567" also passes for length 8.
            ulong result;
            return (id != null && id.Length == expectedSize && ulong.TryParse(id, out result));
        }

        /// <summary>
        /// Récuperer toutes les occurences de $a de la zone et les convertir en chaîne de caractère ligne par ligne
        /// </summary>
        public string ObvoLioTag2StringLN(short tag)
        {
            // Occurrences are separated by a line break, and the $a subfields of one occurrence by
            // " - ". For example, two occurrences with $a "x", "y" and then "z" give "x - y", a
            // newline, then "z". Other subfields are ignored.
            StringBuilder builder = new StringBuilder();

            var count = m_Reader.GetTagCounts(tag);
            for (int i = 0; i < count; i++)
            {
                if (builder.Length != 0)
                {
                    // The break is added before each occurrence once text exists. An occurrence
                    // without $a that follows earlier text therefore still leaves an empty line.
                    builder.AppendLine(string.Empty);
                }

                bool hasContent = false;
                foreach (string content in m_Reader.GetSubZones(tag, i).Where(z => z.Name == 'a').Select(z => z.Value))
                {
                    builder.Append(content);
                    builder.Append(" - ");
                    hasContent = true;
                }

                if (hasContent)
                {
                    // Removes the " - " appended after the last $a of this occurrence.
                    builder.Remove(builder.Length - 3, 3);
                }
            }

            if (builder.Length == 0)
            {
                // Returns null, not an empty string, when no occurrence has any $a.
                return null;
            }
            else
            {
                return builder.ToString();
            }
        }

        /// <summary>
        /// Accented capitals, plus lowercase æ, whose presence triggers the form adaptation in
        /// GetFormes.
        /// </summary>
        private static readonly char[] MajusculeAccentuee = "ÉÈÊËÁÀÂÄÃÅÍÌÎÏÓÒÔÖÕÚÙÛÜÇÆÑÝæ".ToCharArray(); // Attention ne contient pas Œ|œ
        /// <summary>
        /// Characters counted as plain: letters, digits, common punctuation, the accented capitals
        /// and common French accented lowercase letters. Any character outside this set counts as a
        /// diacritic.
        /// </summary>
        private static readonly char[] NonDiacritique = "&,;?'\"()-.0123456789@ABCDEFGHIJKLMNOPQRSTUVWXYZ^_`abcdefghijklmnopqrstuvwxyz¨àâäçèéêëôöùûüÿïœŒ ÉÈÊËÁÀÂÄÃÅÍÌÎÏÓÒÔÖÕÚÙÛÜÇÆÑñÝæ\x0098\x009C".ToCharArray();

        /// <summary>
        /// Value concatenates the text of all child elements, so a match in any subfield of the
        /// form counts.
        /// </summary>
        public static bool HasMajusculeAccentuee(XElement forme)
        {
            return forme.Value.IndexOfAny(MajusculeAccentuee) != -1;
        }

        /// <summary>
        /// Except yields the distinct characters of the text that are not in NonDiacritique, and
        /// one such character is enough. For example, "Éric" gives false because É is listed, while
        /// a letter such as 'ø', absent from the list, gives true.
        /// </summary>
        public static bool HasDiacritique(XElement forme)
        {
            return forme.Value.Except(NonDiacritique).Any();
        }

        /// <summary>
        /// Works on the serialised XML and parses it back. Element names and the n attribute also
        /// pass through the mapping; they are lowercase ASCII, so they are copied unchanged, as are
        /// markup characters.
        /// </summary>
        public static XElement RemoveMajusculeAccentuee(XElement xml)
        {
            return XElement.Parse(RemoveMajusculeAccentuee(xml.ToString()));
        }

        /// <summary>
        /// Lowercase ASCII letters are copied directly; every other character goes through the
        /// single-character mapping.
        /// </summary>
        private static string RemoveMajusculeAccentuee(string text)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var c in text)
            {
                if (c >= 'a' && c <= 'z')
                {
                    builder.Append(c);
                }
                else
                {
                    builder.Append(RemoveMajusculeAccentuee(c));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Accented capitals map to their base capital, and Æ and æ map to two letters. Anything
        /// else, including lowercase accented letters such as é, is returned as is, so "Ève"
        /// becomes "Eve".
        /// </summary>
        private static string RemoveMajusculeAccentuee(char c)
        {
            switch (c)
            {
                case 'È':
                case 'É':
                case 'Ê':
                case 'Ë':
                    return "E";
                case 'À':
                case 'Á':
                case 'Â':
                case 'Ã':
                case 'Ä':
                case 'Å':
                    return "A";
                case 'Ì':
                case 'Í':
                case 'Î':
                case 'Ï':
                    return "I";
                case 'Ò':
                case 'Ó':
                case 'Ô':
                case 'Õ':
                case 'Ö':
                    return "O";
                case 'Ù':
                case 'Ú':
                case 'Û':
                case 'Ü':
                    return "U";
                case 'Ç':
                    return "C";
                case 'Æ':
                    return "AE";
                case 'Ñ':
                    return "N";
                case 'Ý':
                    return "Y";
                case 'æ':
                    return "ae";
                default:
                    return c.ToString();
            }
        }
    }
}
