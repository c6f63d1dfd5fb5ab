/*
 * Computes SHA-256 digests of byte arrays or of XML elements, reusing one SHA256 instance per
 * object. The static overload does the XML work with whatever instance the caller supplies.
 */
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public class SHA256Utils
    {
        readonly SHA256 m_SHA256 = SHA256.Create();

        public byte[] ComputeSha256(XElement xElement)
        {
            int byteLength;
            return ComputeSha256(m_SHA256, xElement, out byteLength);
        }

        public byte[] ComputeSha256(XElement xElement, out int byteLength)
        {
            return ComputeSha256(m_SHA256, xElement, out byteLength);
        }

        public byte[] ComputeSha256(byte[] bytes)
        {
            return m_SHA256.ComputeHash(bytes);
        }

        public static byte[] ComputeSha256(SHA256 sha256, XElement xElement, out int byteLength)
        {
            // Serializing without formatting keeps indentation whitespace out of the hashed text,
            // and byteLength reports the UTF-8 size that was hashed.
            string data = xElement.ToString(SaveOptions.DisableFormatting);
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            byteLength = bytes.Length;
            return sha256.ComputeHash(bytes);
        }
    }
}
