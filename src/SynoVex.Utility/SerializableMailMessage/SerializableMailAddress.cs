using System;
using System.Net.Mail;

namespace SynoVex.Utility.SerializableMailMessage
{
    /// <summary>
    /// Serializable form of a mail address; callers use it to check an address typed by the user.
    /// </summary>
    [Serializable]
    public class SerializableMailAddress
    {
        /// <summary>True when the text is exactly one well-formed address, display name excluded.</summary>
        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }
            try
            {
                return new MailAddress(email).Address == email.Trim();
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
