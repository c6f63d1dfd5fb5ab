/*
 * Decides whether a record's commercial information counts as a cancelled publication, by
 * collecting the availability id of every distribution entry under every EAN and market.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;

namespace SynoVex.Welnolia.Refonte.Shared.Extensions.Enregistrement
{
    public static class InformationsCommercialesExtensions
    {
        public static bool CalculateParutionAnnulée(this InformationsCommerciales informationsCommerciales)
        {
            var idDisponibilités
                = from eanData in informationsCommerciales.EanData
                  from marcheData in eanData.MarcheData
                  from distributionData in marcheData.DistributionData
                  select distributionData.IdDisponibilite;
            // The Any check is needed because All on an empty sequence is true, so a record with
            // no distribution entries would otherwise count as cancelled.
            if (idDisponibilités.Any())
                return idDisponibilités.All(idDisponibilité => idDisponibilité == SynoVex.Welnolia.Refonte.Constants.Enregistrement.Disponibilite.ParutionAnnulée.GetId());
            else
                return false;
        }
    }
}
