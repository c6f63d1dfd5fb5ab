using SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data
{
    /// <summary>Entity types of the ONIX import list rows: a file, a rejected record (by record id), a deleted record (by movement id).</summary>
    public static class EntiteReferenceCode
    {
        public const byte Fichier = TypeEntite.IdFichier;
        public const byte Rejet = TypeEntite.IdEnregistrement;
        public const byte EnregistrementSupprime = TypeEntite.IdMouvement;
    }
}
