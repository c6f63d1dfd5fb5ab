using System.Collections.Generic;
using System.ServiceModel;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Brand (marque) look-ups and ISBN helpers.</summary>
    [ServiceContract]
    public interface IMarqueService
    {
        /// <summary>Active long reference form of each brand, by brand id.</summary>
        [OperationContract]
        IDictionary<int, string> GetFormeLongueReferenceActive(IEnumerable<int> idsMarques);

        [OperationContract]
        string FormatIsbn10(string isbn10);

        [OperationContract]
        string FormatIsbn13(string isbn13);

        /// <summary>Derives the ISBN-10 and ISBN-13 from an EAN (empty when none).</summary>
        [OperationContract]
        void GenerateIsbns(string ean, out string isbn10, out string isbn13);
    }
}
