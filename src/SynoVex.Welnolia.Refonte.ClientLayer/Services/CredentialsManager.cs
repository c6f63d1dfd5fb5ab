/*
 * Keeps one remembered login in a single file in the user's isolated store. Saving writes the user
 * name and then the password through a BinaryWriter, encrypts the bytes with DPAPI for the current
 * user and overwrites the file. Reading reverses these steps in the same order. Deleting removes
 * the file if it exists.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Services
{
    /// <summary>
    /// The login kept between sessions ("remember me"): user name and password in the user's isolated storage,
    /// encrypted for the current Windows user (DPAPI).
    /// </summary>
    public static class CredentialsManager
    {
        /// <summary>
        /// A single file per user and assembly store, so a new save replaces the previous login.
        /// </summary>
        private const string FileName = "Credentials.dat";

        public static void SaveCredentials(string userName, string password)
        {
            var plain = new MemoryStream();
            using (var writer = new BinaryWriter(plain))
            {
                // BinaryWriter prefixes each string with its length, which is how GetCredentials
                // reads them back in the same order; a null name or password throws
                // ArgumentNullException.
                writer.Write(userName);
                writer.Write(password);
            }
            // No extra entropy is used, and the CurrentUser scope means only the same Windows
            // account can unprotect the data.
            var data = ProtectedData.Protect(plain.ToArray(), null, DataProtectionScope.CurrentUser);
            // FileMode.Create truncates any earlier file before the new bytes are written.
            using (var store = IsolatedStorageFile.GetUserStoreForAssembly())
            using (var file = new IsolatedStorageFileStream(FileName, FileMode.Create, FileAccess.Write, store))
            {
                file.Write(data, 0, data.Length);
            }
        }

        /// <summary>False when no login is kept; a file that can no longer be read throws (the login dialog then asks).</summary>
        public static bool GetCredentials(out string userName, out string password)
        {
            // Set first so that both outs are null when the method returns false.
            userName = password = null;
            using (var store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                if (!store.FileExists(FileName))
                    return false;
                byte[] data;
                using (var file = new IsolatedStorageFileStream(FileName, FileMode.Open, FileAccess.Read, store))
                using (var buffer = new MemoryStream())
                {
                    // Reads the whole file, because Unprotect needs the complete encrypted block.
                    file.CopyTo(buffer);
                    data = buffer.ToArray();
                }
                // Unprotect throws CryptographicException for data protected by another account or
                // damaged bytes, and the reads must follow the order used when saving.
                using (var reader = new BinaryReader(new MemoryStream(ProtectedData.Unprotect(data, null, DataProtectionScope.CurrentUser))))
                {
                    userName = reader.ReadString();
                    password = reader.ReadString();
                }
                return true;
            }
        }

        public static void DeleteCredentials()
        {
            using (var store = IsolatedStorageFile.GetUserStoreForAssembly())
            {
                // Checking first makes deleting a no-op when no login is kept.
                if (store.FileExists(FileName))
                    store.DeleteFile(FileName);
            }
        }
    }
}
