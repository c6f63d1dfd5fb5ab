/*
 * Assembles a summary of one enregistrement record from its fiche row, native titraille and helper
 * lookups for oeuvre, marques, series and EANs. It also groups ISBN13 rows into per-record display
 * lists and reads the follow-up user of a marque.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        private static Dictionary<int, List<string>> GetISBN13Dictionary(IEnumerable<int> idsEnregistrement,
            RefonteDataContext rdc)
        {
            // A lazy sequence is turned into a list once, so Contains runs against a fixed
            // collection; lists and arrays pass through unchanged.
            if (!(idsEnregistrement is List<int>) && !(idsEnregistrement is int[]))
                idsEnregistrement = idsEnregistrement.ToList();

            // Sorting by id then Rang before the in-memory GroupBy keeps each list in Rang order:
            // ranks 2 and 1 for id 5 give rank 1 first. Ids without ISBN13 rows get no key.
            return rdc.Enregistrement_ISBN13
                .Where(isbn13 => idsEnregistrement.Contains(isbn13.IdEnregistrement))
                .OrderBy(isbn13 => isbn13.IdEnregistrement)
                .ThenBy(isbn13 => isbn13.Rang)
                .ToList()
                .GroupBy(
                    isbn13 => isbn13.IdEnregistrement,
                    isbn13 => new {isbn13.ISBN, isbn13.Type})
                .Select(perId => perId)
                .ToDictionary(
                    perId => perId.Key,
                    perId => perId
                        .Select(isbn => ToDisplayEAN_ISBN(isbn.ISBN, isbn.Type))
                        .ToList());
        }

        public EnregistrementSummaryData GetEnregistrementSummaryData(int idEnregistrement, RefonteDataContext rdc)
        {
            // SingleOrDefault throws if several fiches share the id; with none, the method returns
            // null.
            var eeey = rdc.Enregistrement_Fiche.SingleOrDefault(
                ee => ee.IdEnregistrement == idEnregistrement);

            if (eeey == null) return null;

            // NeedTitrailleNative must be set and Generate called before TitrailleNative is
            // indexed by the fiche id below.
            var etf = new EnregistrementTitrailleFactory(new[] { eeey.IdEnregistrement }, false, m_MentionsCalculeesFactory, rdc) { NeedTitrailleNative = true };
            etf.Generate();

            return new EnregistrementSummaryData(idEnregistrement)
            {
                NoCalipse = eeey.NoCalipse(),
                Titraille = etf.TitrailleNative[eeey.IdEnregistrement].Item1,
                Ingres_nb_cnonotice = eeey.Ingres_nb_cnonotice.ToString(),
                OeuvreData = GetLocalOeuvreData(eeey, rdc),
                Marques = GetMarques(eeey, rdc),
                Series = GetSeries(eeey, rdc),
                EANs = GetEANs(eeey, rdc)
            };
        }

        public int? GetEnregistrementMarqueIdUtilisateurSuiviPar(int idMarque, RefonteDataContext rdc)
        {
            // With no marque matching the id, FirstOrDefault yields null.
            return rdc.Societe_Marque.Where(x => x.Id == idMarque)
                .Select(x => x.IdUtilisateurSuiviPar)
                .FirstOrDefault();
        }
    }
}
