using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Authors: search, record, list line and authority forms.</summary>
    [ServiceContract]
    public partial interface IAuteurService
    {
        [OperationContract]
        AuteurData GetAuteurData(int idAuteur);

        [OperationContract]
        AuteurListData GetFiche(int idAuteur);

        /// <summary>Authority form of each author, by author id.</summary>
        [OperationContract]
        Dictionary<int, string> GetFormesAutorites(ICollection<int> idsAuteur);
    }
}
