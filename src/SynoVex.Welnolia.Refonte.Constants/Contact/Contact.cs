/*
 * Builds a contact number by prefixing the id with "CT", e.g. 7 gives "CT7".
 */
namespace SynoVex.Welnolia.Refonte.Constants.Contact
{
    public static class Contact
    {
        public const string NoCalipsePrefix = "CT";
        public static string NoCalipse(int idContact) => NoCalipsePrefix + idContact;
    }
}
