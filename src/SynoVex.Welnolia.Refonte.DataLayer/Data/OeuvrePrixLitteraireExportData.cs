using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    /// <summary>
    /// Contient toutes les informations liées aux prix littéraires remportées par l'ouvrage avant export
    /// </summary>
    public class OeuvrePrixLitteraireExportData
    {
        /// <summary>
        /// The prize list starts empty, so a work with no prizes exports an empty list rather than
        /// null.
        /// </summary>
        public int IdOeuvre;

        public List<PrixLitteraire> prixLitteraires;

        internal OeuvrePrixLitteraireExportData(int idOeuvre)
        {
            IdOeuvre = idOeuvre;
            prixLitteraires = new List<PrixLitteraire>();
        }

        /// <summary>
        /// Informations du ou des prix littéraires
        /// </summary>
        public class PrixLitteraire
        {
            public short? IdPrixLitteraire;
            public string Prix;
            public string Millesime;
            public string MentionCode;
            public int IdPays;
        }
    }
}
