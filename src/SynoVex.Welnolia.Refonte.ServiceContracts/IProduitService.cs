using System;
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Products: saved record searches run on a schedule, and their results.</summary>
    [ServiceContract]
    public interface IProduitService
    {
        [OperationContract]
        IList<ProduitListData> GetList(ProduitSort[] sort);

        [OperationContract]
        Produit GetProduit(int idProduit);

        /// <summary>Adds a product, run at once when executeImmediately.</summary>
        [OperationContract]
        void Add(ProduitSettings settings, bool executeImmediately);

        /// <summary>Updates a product; returns the date of the run made, or null when none.</summary>
        [OperationContract]
        DateTime? Update(int idProduit, ProduitSettings settings, bool executeImmediately);

        [OperationContract]
        void Delete(int idProduit);

        /// <summary>One page of the records of a product result.</summary>
        [OperationContract]
        ResultList<EnregistrementListData> Load(int idResultatProduit, int from, int count);

        [OperationContract]
        IList<EnregistrementISBDData> GetResultsForRelecture(int idResultatProduit);
    }
}
