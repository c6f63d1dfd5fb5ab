/*
 * Builds a one-line display text for a literary prize obtained, in a fixed order: the prize label,
 * its name, the prize code label, the award date and the locality looked up from IdPays. Each part
 * goes through AppendWithSeparatorIf with ", " as separator.
 */
using System.Text;

using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.Extensions
{
    public static class DataExtensions
    {
        public static string BuildDisplayString(this PrixLitteraireObtenu plo, GlobalTableData globalTableData)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendWithSeparatorIf(", ", globalTableData.GetPrixLitteraire(plo.IdPrixLitteraire));
            sb.AppendWithSeparatorIf(", ", plo.Nom);
            sb.AppendWithSeparatorIf(", ", globalTableData.GetPrixLitteraireCodeIf(plo.IdPrixLitteraireCode));
            sb.AppendWithSeparatorIf(", ", DateUtils.ToDisplayDateString(plo.DateAttribution, false));
            sb.AppendWithSeparatorIf(", ", globalTableData.GetLocaliteIf(plo.IdPays));

            return sb.ToString();
        }
    }
}
