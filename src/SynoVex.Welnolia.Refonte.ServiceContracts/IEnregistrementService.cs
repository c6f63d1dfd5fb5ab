/*
 * Defines the read side of records and their editing units as a WCF contract. It covers paged and
 * ventilated searches over editing units and cover elements, a tree search for title checks,
 * read-only views of a record or unit by id, and code type lookups. It also handles the cover
 * elements attached to a record's EANs. Searches page with from and count and declare
 * SearchFaultContract. Every other member is a plain read, except the Link and Unlink pairs, which
 * change attachments between a record's EANs and its images, argument texts and tables of
 * contents.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Blob;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.RechercheControle;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Records (enregistrements) and their editing units (ISU): searches, read-only data, cover elements (blobs) and their links to EANs.</summary>
    [ServiceContract]
    public partial interface IEnregistrementService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        ResultList<IsuListData> SearchIsu(IsuQuery query, SortParam<IsuOrderBy>[] sort, int from, int count);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<IsuListData, IsuVentilator> SearchAndVentilateIsu(IsuQuery query, SortParam<IsuOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        ResultList<BlobListData> SearchBlobs(BlobQuery query, SortParam<BlobOrderBy>[] sort, int from, int count);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<BlobListData, BlobVentilator> SearchAndVentilateBlobs(BlobQuery query, SortParam<BlobOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        /// <summary>Works, records and series matching the query, as the title check tree.</summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        RechercheControleResultTree SearchRechercheControle(RechercheControleQuery query);

        [OperationContract]
        IList<RechercheDouchageListData> RechercheDouchageEAN(IList<RechercheDouchageReference> references);

        [OperationContract]
        IsuHeaderData GetIsuHeaderData(int idIsu, bool withIsuData);

        [OperationContract]
        IsuData GetIsuData(int idIsu);

        [OperationContract]
        OeuvreProduitData GetOeuvreProduitData(int idIsu, bool preferRedaction);

        [OperationContract]
        EnregistrementSummaryData GetEnregistrementSummaryData(int idEnregistrement);

        /// <summary>
        /// This batch read, like GetISBDData and GetFondsListData, takes a list of record ids and
        /// returns a single list in one call.
        /// </summary>
        [OperationContract]
        IList<EnregistrementListData> GetEnregistrementListData(IList<int> idsEnregistrement);

        [OperationContract]
        IList<EnregistrementISBDData> GetISBDData(IList<int> idsEnregistrement);

        [OperationContract]
        XMLExportData GetEnregistrementXMLExport(int idEnregistrement);

        [OperationContract]
        IList<FondsListData> GetFondsListData(IList<int> idsEnregistrement);

        /// <summary>
        /// Returns a nullable user id, so callers must handle null.
        /// </summary>
        [OperationContract]
        int? GetEnregistrementMarqueIdUtilisateurSuiviPar(int idMarque);

        /// <summary>
        /// The single and batch forms both return the OeuvreNode type found in
        /// RechercheControleResultTree, the tree SearchRechercheControle returns.
        /// </summary>
        [OperationContract]
        RechercheControleResultTree.OeuvreNode GetOeuvreMaitreTree(int idOeuvre);

        [OperationContract]
        List<RechercheControleResultTree.OeuvreNode> GetOeuvreMaitreTrees(ICollection<int> idsOeuvre);

        [OperationContract]
        string GetOeuvreResume(int idEnregistrement);

        [OperationContract]
        ResumeFournisseurData GetResumeFournisseur(int idEnregistrement);

        /// <summary>
        /// Each of the three code lookups takes the record id along with the code, so the type
        /// returned can depend on the record as well as on the code.
        /// </summary>
        [OperationContract]
        string GetEanType(int idEnregistrement, string ean);

        [OperationContract]
        string GetIsbn10Type(int idEnregistrement, string isbn10);

        [OperationContract]
        string GetIsbn13Type(int idEnregistrement, string isbn13);

        [OperationContract]
        IList<EntiteReferenceLibelle> GetEanClassification(string ean);

        /// <summary>True when DILICOM movements wait for this EAN.</summary>
        [OperationContract]
        bool CheckForWaitingMouvementsDilicom(string ean);

        [OperationContract]
        IList<EanEntry> GetEanEntries(int idEnregistrement, bool forDisplay);

        /// <summary>
        /// The same imagette flag appears on GetImageListBytes, which returns many images keyed by
        /// id in one call.
        /// </summary>
        [OperationContract]
        byte[] GetImageBytes(int idImage, bool imagette);

        /// <summary>Image bytes by image id, stopping once the total size is reached.</summary>
        [OperationContract]
        IDictionary<int, byte[]> GetImageListBytes(IList<int> idsImage, bool imagette, int stopAfterTotalSize);

        /// <summary>
        /// Argument texts and tables of contents are read as XmlData, whereas images come back as
        /// raw bytes.
        /// </summary>
        [OperationContract]
        XmlData GetArgumentaireXml(int idArgumentaire);

        [OperationContract]
        XmlData GetTableDesMatièresXml(int idTableDesMatières);

        /// <summary>
        /// The only entries read that takes a TypeBlob, so one method serves every image kind,
        /// while argument texts and tables of contents each have their own.
        /// </summary>
        [OperationContract]
        IList<EanAttachment> GetImageEntries(int idEnregistrement, TypeBlob typeBlob);

        /// <summary>
        /// Links by image id, but UnlinkImage takes the id of the link itself, so undoing a link
        /// needs the link's id rather than the image id.
        /// </summary>
        [OperationContract]
        void LinkImage(int idEnregistrement, int idEan, int idImage);

        [OperationContract]
        void UnlinkImage(int idEnregistrement, int idEan, int idLink);

        [OperationContract]
        IList<EanAttachment> GetArgumentaireEntries(int idEnregistrement);

        /// <summary>
        /// Argument texts follow the same pattern as images: link by the element's id, unlink by
        /// the link's id.
        /// </summary>
        [OperationContract]
        void LinkArgumentaire(int idEnregistrement, int idEan, int idArgumentaire);

        [OperationContract]
        void UnlinkArgumentaire(int idEnregistrement, int idEan, int idLink);

        [OperationContract]
        IList<EanAttachment> GetTableDesMatieresEntries(int idEnregistrement);

        [OperationContract]
        void LinkTableDesMatières(int idEnregistrement, int idEan, int idTableDesMatières);

        [OperationContract]
        void UnlinkTableDesMatières(int idEnregistrement, int idEan, int idLink);
    }
}
