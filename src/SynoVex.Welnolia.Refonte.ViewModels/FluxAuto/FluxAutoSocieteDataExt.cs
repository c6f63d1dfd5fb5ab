/*
 * Extension methods on FluxAutoSocieteData: Libelle returns the file name as text, which
 * String.Format turns into an empty string when it is null, and NoCalipse passes the file id to
 * FichierONIX for formatting.
 */
using System;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto {
    public static class FluxAutoSocieteDataExt {

        public static string Libelle(this DataContracts.Data.FluxAuto.FluxAutoSocieteData data) {
            return String.Format("{0}", data.NomFichier);
        }

        public static string NoCalipse(this DataContracts.Data.FluxAuto.FluxAutoSocieteData data) {
            return Constants.ImportsFichiers.FichierONIX.NoCalipse(data.IdFichier);
        }
    }
}
