/*
 * Extension helpers that produce display text for a FluxAutoData: the label formats the file name,
 * and the number comes from FichierONIX.NoCalipse applied to the file id.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public static class FluxAutoDataExt
    {
        public static string Libelle(this FluxAutoData data)
        {
            return string.Format("{0}", data.NomFichier);
        }

        public static string NoCalipse(this FluxAutoData data)
        {
            return FichierONIX.NoCalipse(data.IdFichier);
        }
    }
}
