using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Utilisateur;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Users: the logged-in user, user accounts, usage reports.</summary>
    [ServiceContract]
    public interface IUtilisateurService
    {
        /// <summary>Id, name, rights and pole of the user whose credentials the call carries (checked at login).</summary>
        [OperationContract]
        SecurityInfo GetCurrentUserSecurityInfo();

        [OperationContract]
        UtilisateurInfo GetCurrentUserInfo(bool withProfils);

        [OperationContract]
        UtilisateurInfo GetUtilisateurInfo(int idUtilisateur);

        /// <summary>A page of users (count -1 = all) of one user type.</summary>
        [OperationContract]
        ICollection<UtilisateurInfo> GetUtilisateurInfos(int from, int count, byte idType);

        [OperationContract]
        void CreateUser(UtilisateurInfo utilisateur);

        [OperationContract]
        void UpdateUser(UtilisateurInfo utilisateur);

        [OperationContract]
        void ReportUsage(Usage usage);
    }
}
