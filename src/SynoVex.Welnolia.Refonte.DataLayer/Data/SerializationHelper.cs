/*
 * Turns any object into a compact binary XML byte array with NetDataContractSerializer and turns
 * such an array back into an object, with System.Data.Linq.Binary wrappers for LINQ to SQL
 * columns. Writing goes through ConvertToBlob, and every read path comes down to the out-parameter
 * ConvertFromBlob. The serializer writes CLR type information into the stream, so reading gives
 * back an object of the stored type, which is then cast to T.
 */
using System.Data.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace SynoVex.Welnolia.Refonte.DataLayer.Data
{
    public static class SerializationHelper
    {
        /// <summary>
        /// One set of default reader limits is shared by all reads; the instance is only read here,
        /// never changed.
        /// </summary>
        private static readonly XmlDictionaryReaderQuotas m_ReaderQuotas = new XmlDictionaryReaderQuotas();

        /// <summary>
        /// The object is written through a binary dictionary writer into a memory stream, and the
        /// stream's bytes are returned.
        /// </summary>
        public static byte[] ConvertToBlob<T>(T t)
        {
            using(var memoryStream = new MemoryStream())
            {
                using(var writer = XmlDictionaryWriter.CreateBinaryWriter(memoryStream))
                {
                    new NetDataContractSerializer().WriteObject(writer, t);
                    // Flushing pushes the writer's buffered output into the stream; without it
                    // ToArray could return an incomplete array.
                    writer.Flush();
                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Wraps the same bytes in a Binary for storage through LINQ to SQL.
        /// </summary>
        public static Binary ConvertToBinary<T>(T t)
        {
            return new Binary(ConvertToBlob(t));
        }

        /// <summary>
        /// A null array makes the MemoryStream constructor throw. If the stored object is not
        /// assignable to T, the cast throws InvalidCastException, and t is only assigned when the
        /// read and cast succeed.
        /// </summary>
        public static void ConvertFromBlob<T>(byte[] data, out T t)
        {
            using (var memoryStream = new MemoryStream(data))
            {
                using (var reader = XmlDictionaryReader.CreateBinaryReader(memoryStream, m_ReaderQuotas))
                {
                    // The reader is created with the shared quotas, so larger payloads would need
                    // those limits raised.
                    t = (T) new NetDataContractSerializer().ReadObject(reader);
                }
            }
        }

        public static void ConvertFromBinary<T>(Binary data, out T t)
        {
            ConvertFromBlob(data.ToArray(), out t);
        }

        /// <summary>
        /// These two return-value overloads wrap the out-parameter forms, so callers can use the
        /// result inline.
        /// </summary>
        public static T ConvertFromBlob<T>(byte[] data)
        {
            T t;
            ConvertFromBlob(data, out t);
            return t;
        }

        public static T ConvertFromBinary<T>(Binary data)
        {
            T t;
            ConvertFromBinary(data, out t);
            return t;
        }
    }
}
