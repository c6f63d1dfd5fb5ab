using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ControleAction;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Controls/actions (C/A): search, details, who is in charge, deletion, and the kinds of C/A with their rights.</summary>
    [ServiceContract]
    public interface IControleActionService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        ResultList<ControleActionListData> Search(ControleActionQuery query, SortParam<ControleActionOrderBy>[] sort, int from, int count);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<ControleActionListData, ControleActionVentilator> SearchAndVentilate(ControleActionQuery query, SortParam<ControleActionOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        [OperationContract]
        ControleActionRowDetailsData GetControleActionDetails(int idControleAction);

        /// <summary>Users who may take charge of all the given C/A.</summary>
        [OperationContract]
        ICollection<int> GetPossibleIdUtilisateurResponsables(List<int> idsControleAction);

        /// <summary>Null removes the user in charge.</summary>
        [OperationContract]
        void SetUtilisateurResponsable(List<int> idsControleAction, int? idUtilisateurResponsable);

        [OperationContract]
        void DeleteIds(List<int> idsControleAction);

        /// <summary>Users found as senders and as users in charge of C/A.</summary>
        [OperationContract]
        void GetUtilisateurs(out ICollection<int> emetteurs, out ICollection<int> responsables);

        [OperationContract]
        ICollection<TypeControleActionData> GetTypesControleAction();

        [OperationContract]
        void UpdateTypeControleAction(TypeControleActionData typeControleAction);
    }
}
