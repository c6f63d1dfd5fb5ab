using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>System services: users by profile, user settings, saved queries, spelling dictionary.</summary>
    [ServiceContract]
    public interface ISystemeService
    {
        /// <summary>Users of a profile (RED, CRE ...), of one pole when given.</summary>
        [OperationContract]
        IList<IdCodeLibelle<int>> GetUtilisateursPP(string idProfil, short? idPole = null);

        [OperationContract]
        XmlData LoadUserSetting(string code);

        [OperationContract]
        void SaveUserSetting(string code, XmlData data);

        [OperationContract]
        IList<RequeteSauvee> GetQuerList();

        /// <summary>Saves the ranks of the user's saved queries.</summary>
        [OperationContract]
        void SaveQuerList(List<RequeteSauvee> queries);

        /// <summary>Saves a query; false when the name exists and overwrite is false.</summary>
        [OperationContract]
        bool SaveQuery(string queryName, byte idTypeRequeteSauvee, string searchExpressionText, object model, bool overwrite);

        /// <summary>Renames and ranks a query; false when the name exists.</summary>
        [OperationContract]
        bool UpdateQuery(int idQuery, string queryName, int rank);

        [OperationContract]
        void DeleteQuery(int idQuery);

        /// <summary>The query model saved with a query.</summary>
        [OperationContract]
        object LoadQuery(int idQuery);

        /// <summary>Checks the spelling of a text; returns it marked up.</summary>
        [OperationContract]
        string Spellcheck(string text);

        [OperationContract]
        IList<string> DictionaryWordList();

        [OperationContract]
        void AddWordToDictionary(string word);

        [OperationContract]
        void RemoveWordToDictionary(string word);
    }
}
