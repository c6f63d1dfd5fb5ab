/*
 * Builds a semicolon-separated UTF-8 file that lists ISBN segments with the details of the brand
 * (marque) each segment belongs to. LoadData fills lookup tables from the data context: locality
 * to ISO code, street-type labels, the segments flagged for the international agency, and the
 * brand dictionary. LoadData must run before ExportToFile, which sorts the segments, writes a
 * header row and then one row per segment. Rows go through the shared m_TextWriter and
 * m_IsFirstField fields, which WriteField uses to place separators. UpdateMarqueData turns address
 * and telecom records into the flat fields of a MarqueData.
 */
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SynoVex.Welnolia.Refonte.DataLayer.Velralor
{
    public partial class AgenceInternationaleISBNExporter
    {
        /// <summary>
        /// Source of one exported row: the segment's display text, whether its sequence is for
        /// single ISBNs, a fallback country and the key into m_MarqueDataDict.
        /// </summary>
        private class PIIDData
        {
            public bool IsISBN { get; set; }
            public string SegmentISBN { get; set; }

            public int _IdLocalitePays { get; set; }
            public int _IdMarque { get; set; }
        }

        private class MarqueData
        {
            public int IdMarque { get; set; }
            public bool IsActive { get; set; }
            public string FormeLongue { get; set; }

            public bool _CoordonnéesPersonnelles { get; set; }
            /// <summary>
            /// UpdateMarqueData produces between zero and four lines because blank parts are
            /// skipped; WriteFields pads the row to four columns.
            /// </summary>
            public List<string> Adresse1Lignes { get; set; } // Liste de 4 lignes.
            public int? Adresse1IdLocalitePays { get; set; }
            public string Adresse1Téléphone1 { get; set; }
            public string Adresse1Télécopieur1 { get; set; }
            public string Adresse1Email1 { get; set; }
            public string Adresse1Website1 { get; set; }

            public string _FormeClassement { get; set; } // Classement alphabétique

            public int? _IdAdressable { get; set; }
            public int? _IdAdressableDepartementEditorial { get; set; }
            public int _IdActeurJuridiqueProprietaire { get; set; }
            public int? _IdLocaliteNationaliteActeurJuridiqueProprietaire { get; set; }
            public int? _IdAdressableActeurJuridiqueProprietaire { get; set; }
        }

        private List<PIIDData> m_PIIDDataList;
        /// <summary>
        /// Keyed by IdMarque. ExportToFile and WriteFields index it directly, so a segment whose
        /// brand is absent throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, MarqueData> m_MarqueDataDict;
        private Dictionary<int, string> m_IdLocaliteToIso2Dict;
        private Dictionary<short, string> m_IdTypeVoieToStringDict;

        public AgenceInternationaleISBNExporter()
        {
        }

        /// <summary>
        /// The street-type table must be loaded before UpdateMarqueData runs, because that method
        /// indexes it.
        /// </summary>
        public void LoadData(RefonteDataContext refonteDataContext)
        {
            this.LoadIdLocaliteToIso2Dict(refonteDataContext);
            this.LoadIdTypeVoieToStringDict(refonteDataContext);
            this.LoadPIIDDataList(refonteDataContext);
            this.LoadMarqueDataDict(refonteDataContext);
        }

        public void ExportToFile(string path)
        {
            // The query is lazy, so the sort and the brand lookups run inside the foreach. If they
            // fail, it happens after the file has been created and the header written. Rows sort
            // by display text, then by the brand's classification form.
            var piidDataList = m_PIIDDataList
                .Select(piidData => new { piidData, marqueData = m_MarqueDataDict[piidData._IdMarque] })
                .OrderBy(a => a.piidData.SegmentISBN)
                .ThenBy(a => a.marqueData._FormeClassement)
                .Select(a => a.piidData);

            // Passing false for append overwrites any existing file.
            using (m_TextWriter = new StreamWriter(path, false, Encoding.UTF8))
            {
                // The flag is reset before each row so that the row's first field gets no leading
                // semicolon.
                m_IsFirstField = true;
                WriteHeaders();
                m_TextWriter.WriteLine();
                foreach (var piidData in piidDataList)
                {
                    m_IsFirstField = true;
                    WriteFields(piidData);
                    m_TextWriter.WriteLine();
                }
            }
            m_TextWriter = null;
        }

        private void LoadIdLocaliteToIso2Dict(RefonteDataContext rdc)
        {
            // Keeps only the codes of the IdIso3166_1 normalisation. ToDictionary throws if one
            // locality has two such codes.
            var gclList = rdc.Global_CodeLocalite.Where(gcl => gcl.IdNormalisation == Constants.Global.Normalisation.IdIso3166_1);
            m_IdLocaliteToIso2Dict = gclList.ToDictionary(gcl => gcl.IdLocalite, gcl => gcl.Code);
        }

        private void LoadIdTypeVoieToStringDict(RefonteDataContext rdc)
        {
            // Maps each street-type id to its French label, which becomes part of the street line.
            m_IdTypeVoieToStringDict = rdc.MoyenDeLiaison_TypeVoie.ToDictionary(mdltv => mdltv.Id, mdltv => mdltv.LibelleFr);
        }

        private void LoadPIIDDataList(RefonteDataContext rdc)
        {
            // Keeps links whose sequence has a nonzero PourVELRALOR and that are marked for
            // sending. This ordering by code is replaced by the display-text sort in ExportToFile.
            var s = rdc.Societe_LienMarqueSegmentISBN
                .Where(slmsi => slmsi.Velralor_SegmentISBN.Velralor_SequenceISBN.PourVELRALOR != 0 && slmsi.EnvoyerAgenceInternationale)
                .OrderBy(slmsi => slmsi.Velralor_SegmentISBN.Code)
                .ThenBy(slmsi => slmsi.IdMarque)
                .Select(slmsi => new PIIDData
                {
                    SegmentISBN = slmsi.Velralor_SegmentISBN.Affichage,
                    IsISBN = slmsi.Velralor_SegmentISBN.Velralor_SequenceISBN.PourISBNUnique != 0,
                    _IdLocalitePays = slmsi.Velralor_SegmentISBN.Velralor_SequenceISBN.IdLocalitePays,
                    _IdMarque = slmsi.IdMarque
                });

            m_PIIDDataList = s.ToList();
        }

        /// <summary>
        /// dbAdresse1 must not be null. The lines are built in this order: location complements,
        /// then "number type name", then address complements, then "postcode city". For example,
        /// "12", type "rue" and "des Lilas" become "12 rue des Lilas ". ToString(0, Length - 1)
        /// then drops the trailing space.
        /// </summary>
        private void UpdateMarqueData(MarqueData marqueData, MoyenDeLiaison_Adresse dbAdresse1, IList<MoyenDeLiaison_Telecoordonnee> dbTelecoordonneeList)
        {
            var adresse1Lignes = new List<string>();
            if (!string.IsNullOrWhiteSpace(dbAdresse1.ComplementsLocalisation))
                adresse1Lignes.Add(dbAdresse1.ComplementsLocalisation);

            var lineBuilder = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(dbAdresse1.NumeroVoie))
                lineBuilder.Append(dbAdresse1.NumeroVoie).Append(' ');
            // An IdTypeVoie of 0 means no street type. Any other id that is missing from the table
            // throws.
            if (dbAdresse1.IdTypeVoie != 0)
                lineBuilder.Append(m_IdTypeVoieToStringDict[dbAdresse1.IdTypeVoie]).Append(' ');
            if (!string.IsNullOrWhiteSpace(dbAdresse1.NomVoie))
                lineBuilder.Append(dbAdresse1.NomVoie).Append(' ');
            if (lineBuilder.Length > 0)
                adresse1Lignes.Add(lineBuilder.ToString(0, lineBuilder.Length - 1));
            // Clearing the builder keeps the street text out of the postcode line.
            lineBuilder.Clear();

            if (!string.IsNullOrWhiteSpace(dbAdresse1.ComplementsAdresse))
                adresse1Lignes.Add(dbAdresse1.ComplementsAdresse);
            if (!string.IsNullOrWhiteSpace(dbAdresse1.CodePostal))
                lineBuilder.Append(dbAdresse1.CodePostal).Append(' ');
            if (!string.IsNullOrWhiteSpace(dbAdresse1.Ville))
                lineBuilder.Append(dbAdresse1.Ville).Append(' ');
            if (lineBuilder.Length > 0)
                adresse1Lignes.Add(lineBuilder.ToString(0, lineBuilder.Length - 1));

            marqueData.Adresse1Lignes = adresse1Lignes;
            marqueData.Adresse1IdLocalitePays = dbAdresse1.IdLocalitePays;

            // A null list leaves the telecom fields unchanged. A type that is not found also
            // leaves its field as it was.
            if (dbTelecoordonneeList == null)
                return;

            // When a type appears more than once, the first entry of that type is used.
            var telephone = dbTelecoordonneeList.FirstOrDefault(tc => tc.IdTypeTelecoordonnee == Constants.MoyenDeLiaison.TypeTelecoordonnee.IdTelephone);
            if (telephone != null)
                marqueData.Adresse1Téléphone1 = telephone.Valeur;

            var fax = dbTelecoordonneeList.FirstOrDefault(tc => tc.IdTypeTelecoordonnee == Constants.MoyenDeLiaison.TypeTelecoordonnee.IdFax);
            if (fax != null)
                marqueData.Adresse1Télécopieur1 = fax.Valeur;

            var email = dbTelecoordonneeList.FirstOrDefault(tc => tc.IdTypeTelecoordonnee == Constants.MoyenDeLiaison.TypeTelecoordonnee.IdEmail);
            if (email != null)
                marqueData.Adresse1Email1 = email.Valeur;

            var siteWeb = dbTelecoordonneeList.FirstOrDefault(tc => tc.IdTypeTelecoordonnee == Constants.MoyenDeLiaison.TypeTelecoordonnee.IdInternet);
            if (siteWeb != null)
                marqueData.Adresse1Website1 = siteWeb.Valeur;
        }

        private TextWriter m_TextWriter;

        /// <summary>
        /// Writes 23 columns. WriteFields must write them in the same order and count, or the data
        /// lands under the wrong headers.
        /// </summary>
        private void WriteHeaders()
        {
            WriteField("Registrant_Status_Code");
            WriteField("Registrant_Prefix_Type");
            WriteField("Registrant_Prefix_Or_ISBN");
            WriteField("Registrant_Name");
            WriteField("ISO_Country_Code");
            for (int i = 0; i < 4; i++)
                WriteField($"Address_Line_{i + 1}");
            WriteField("Admin_Contact_Name");
            WriteField("Admin_Phone");
            WriteField("Admin_Fax");
            WriteField("Admin_Email");
            WriteField("Alternate_Contact_Type");
            WriteField("Alternate_Contact_Name");
            WriteField("Alternate_Phone");
            WriteField("Alternate_Fax");
            WriteField("Alternate_Email");
            WriteField("SAN");
            WriteField("GLN");
            WriteField("Website_URL");
            WriteField("Registrant_ID");
            WriteField("ISNI");
        }

        private void WriteFields(PIIDData piidData)
        {
            var marqueData = m_MarqueDataDict[piidData._IdMarque];

            // Status is "A" for an active brand and "I" otherwise. Prefix type is "A" for a single
            // ISBN and "P" for a prefix.
            WriteField(marqueData.IsActive ? "A" : "I");
            WriteField(piidData.IsISBN ? "A" : "P");
            WriteField(piidData.SegmentISBN);
            WriteField(marqueData.FormeLongue);
            // The country falls back in stages, with 0 meaning unset. If the address has no
            // country, the owner's nationality is used, and if that is also 0, the country of the
            // segment's sequence. A locality with no ISO code gives an empty field.
            var idLocalitePays = marqueData.Adresse1IdLocalitePays.GetValueOrDefault();
            if (idLocalitePays == 0)
                idLocalitePays = marqueData._IdLocaliteNationaliteActeurJuridiqueProprietaire.GetValueOrDefault();
            if (idLocalitePays == 0)
                idLocalitePays = piidData._IdLocalitePays;
            var iso2 = m_IdLocaliteToIso2Dict.ItemOrDefault(idLocalitePays) ?? "";
            WriteField(iso2);
            // A null list behaves as empty, so four empty address fields are written.
            var addressLines = (IList<string>)marqueData.Adresse1Lignes ?? CollectionUtils.EmptyReadOnlyList<string>();
            foreach (var line in addressLines)
                WriteField(line);
            for (int i = addressLines.Count; i < 4; i++) // les lignes d'adresse doivent toujours être au nombre de 4 pour ne pas décaler les autres colonnes.
                WriteField();
            WriteField(); // Admin_Contact_Name
            WriteField(marqueData.Adresse1Téléphone1);
            WriteField(marqueData.Adresse1Télécopieur1);
            WriteField(marqueData.Adresse1Email1);
            WriteField(); // Alternate_Contact_Type
            WriteField(); // Alternate_Contact_Name
            WriteField(); // Alternate_Phone
            WriteField(); // Alternate_Fax
            WriteField(); // Alternate_Email
            WriteField(); // SAN
            WriteField(); // GLN
            var url = marqueData.Adresse1Website1;
            if ((url != null) && !url.Contains("://"))
                url = "http://" + url;
            WriteField(url);
            WriteField(); // Registrant_ID
            WriteField(); // ISNI
        }

        private bool m_IsFirstField;

        /// <summary>
        /// A null text still writes the separator, which leaves an empty column. Double quotes are
        /// written as apostrophes.
        /// </summary>
        private void WriteField(string text = null)
        {
            if (m_IsFirstField)
                m_IsFirstField = false;
            else
                m_TextWriter.Write(';');

            if (text != null)
                m_TextWriter.Write(text.Replace('"', '\''));
        }
    }
}
