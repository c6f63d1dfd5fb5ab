/*
 * Defines the nine availability codes as strings "1" to "9" and turns a received code into the
 * internal `Disponibilite` value with one switch.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;

namespace SynoVex.Welnolia.Refonte.Constants.DILICOM
{
    public static class CodeDisponibilite
    {
        public const string Disponible = "1";
        public const string PasEncoreParu = "2";
        public const string ReimpressionEnCours = "3";
        public const string NonDisponibleProvisoirement = "4";
        public const string NeSeraPlusDistribueParNous = "5";
        public const string ArretDefinitifDeCommercialisation = "6";
        public const string ManqueSansDate = "7";
        public const string AReparaitre = "8";
        public const string ParutionAnnulée = "9";

        /// <summary>
        /// Matching is exact string equality, so "01", " 1" or a lowercase variant never hits a
        /// case. The constant names do not always match the enum member they map to: 7
        /// (`ManqueSansDate`) gives `Epuise`, and 4 (`NonDisponibleProvisoirement`) gives `Manque`.
        /// </summary>
        public static Disponibilite MapDisponibilite(string codeDisponibilite)
        {
            switch (codeDisponibilite)
            {
                case CodeDisponibilite.ArretDefinitifDeCommercialisation: // 6
                    return Disponibilite.Arret;
                case CodeDisponibilite.AReparaitre: // 8
                    return Disponibilite.AReparaitre;
                case CodeDisponibilite.Disponible: // 1
                    return Disponibilite.Disponible;
                case CodeDisponibilite.ManqueSansDate: // 7
                    return Disponibilite.Epuise;
                case CodeDisponibilite.NeSeraPlusDistribueParNous: // 5
                    return Disponibilite.NeSeraPlusDistribue;
                case CodeDisponibilite.NonDisponibleProvisoirement: // 4
                    return Disponibilite.Manque;
                case CodeDisponibilite.PasEncoreParu: // 2
                    return Disponibilite.AParaitre;
                case CodeDisponibilite.ParutionAnnulée: // 9
                    return Disponibilite.ParutionAnnulée;
                case CodeDisponibilite.ReimpressionEnCours: // 3
                    return Disponibilite.Reimpression;
                // Any unlisted code, including null and the empty string, is reported as
                // `Disponible` and never raises an error, so a bad code cannot be told apart from
                // a real "1" once mapped.
                default:
                    return Disponibilite.Disponible;
            }
        }
    }
}
