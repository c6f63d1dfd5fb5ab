/*
 * Declares the WCF read operations on companies. Two searches can fault with SearchFaultContract.
 * Most reads take an EntiteReference, so one operation serves every kind of company entity.
 * GetSocieteData returns the base CommonData, which a caller type-tests to reach the specific
 * data. The fund and brand-buyout reads take an int acteur juridique id instead, and the batch
 * lookups take lists or collections of ids or references.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Contact;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Societe;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Searching and reading companies (acteurs juridiques, departments, brands), their addresses, contacts and marketing.</summary>
    [ServiceContract]
    public interface ISocieteService
    {
        /// <summary>
        /// Only the two searches declare SearchFaultContract, so their faults reach a WCF client as
        /// FaultException&lt;SearchFaultContract&gt;.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        ResultList<SocieteListData> Search(SocieteQuery query, SortParam<SocieteOrderBy>[] sort, int from, int count);

        /// <summary>
        /// Takes the same inputs as Search plus a VentilateOrderBy, and pairs the rows with
        /// SocieteVentilator data.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<SocieteListData, SocieteVentilator> SearchAndVentilate(SocieteQuery query, SortParam<SocieteOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        /// <summary>
        /// Returns the row shape that Search lists, for a single entity.
        /// </summary>
        [OperationContract]
        SocieteListData GetListData(EntiteReference entiteReference);

        /// <summary>The data of any company entity (ActeurJuridiqueData, MarqueData ...).</summary>
        [OperationContract]
        CommonData GetSocieteData(EntiteReference entiteReference);

        /// <summary>Label of each entity, in the order given.</summary>
        [OperationContract]
        IList<string> GetLibelles(ICollection<EntiteReference> entiteReferences);

        /// <summary>
        /// Takes a List of int ids and returns a Dictionary keyed by int, unlike GetLibelles, which
        /// returns labels in the order given.
        /// </summary>
        [OperationContract]
        Dictionary<int, EntiteReferenceLibelleFormeClassement> GetEntiteCommercialeEntiteReferenceLibelleDict(List<int> idsEntiteCommerciale);

        /// <summary>
        /// The two flags narrow the result: onlyHierarchique restricts it to hierarchy links, and
        /// includeMarques adds brands.
        /// </summary>
        [OperationContract]
        SocieteConstellation GetSocieteConstellation(EntiteReference entiteReference, bool onlyHierarchique, bool includeMarques);

        [OperationContract]
        MoyenDeLiaisonData GetMoyenDeLiaisonData(EntiteReference entiteReference);

        [OperationContract]
        LienContactData GetLienContactData(EntiteReference entiteReference);

        [OperationContract]
        CommercialisationParData GetCommercialisationParData(EntiteReference entiteReference);

        /// <summary>
        /// Like the buyout read below, it is keyed by the int acteur juridique id and not by an
        /// EntiteReference.
        /// </summary>
        [OperationContract]
        FondsActeurJuridiqueData GetFondsData(int idActeurJuridique);

        [OperationContract]
        List<RachatMarqueData> GetRachatMarqueDataListForActeurJuridique(int idActeurJuridique);

        /// <summary>Contacts named like the given person, with their links; those already linked (idsContactLies) among them too, as the client lists them first.</summary>
        [OperationContract]
        IList<KeyValuePair<EntiteReferenceLibelle, IList<LienWithContactable>>> GetSimilarContacts(string prenom, string nom, ICollection<int> idsContactLies);
    }
}
