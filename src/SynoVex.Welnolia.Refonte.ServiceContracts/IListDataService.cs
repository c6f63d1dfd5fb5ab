/*
 * Declares a WCF service contract of parameterless read operations, one for each reference domain,
 * each returning the TableData type of that domain's own DataContracts namespace. Every domain
 * names its type TableData, so each return type is written with its namespace prefix; adding a
 * domain needs both such a type and a new Get…TableData operation here. No operation takes input
 * or relies on another having run first, so a client may make the calls in any order and combine
 * the results itself.
 */
using System.ServiceModel;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Reference tables the client loads once into its InstanceData, one call a domain.</summary>
    [ServiceContract]
    public interface IListDataService
    {
        /// <summary>
        /// Each returned TableData type is sent through WCF serialization, so anything added to one
        /// of these types must be serializable or the operation that returns it will fail.
        /// </summary>
        [OperationContract]
        DataContracts.Global.TableData GetGlobalTableData();

        [OperationContract]
        DataContracts.DescriptionPhysique.TableData GetDescriptionPhysiqueTableData();

        [OperationContract]
        DataContracts.Indexation.TableData GetIndexationTableData();

        [OperationContract]
        DataContracts.Systeme.TableData GetSystemeTableData();

        [OperationContract]
        DataContracts.Lot.TableData GetLotTableData();

        [OperationContract]
        DataContracts.Enregistrement.TableData GetEnregistrementTableData();

        [OperationContract]
        DataContracts.Auteur.TableData GetAuteurTableData();

        [OperationContract]
        DataContracts.Personne.TableData GetPersonneTableData();

        [OperationContract]
        DataContracts.Serie.TableData GetSerieTableData();

        [OperationContract]
        DataContracts.Matiere.TableData GetMatiereTableData();

        [OperationContract]
        DataContracts.Oeuvre.TableData GetOeuvreTableData();

        [OperationContract]
        DataContracts.ControleAction.TableData GetControleActionTableData();

        [OperationContract]
        DataContracts.Collectivite.TableData GetCollectiviteTableData();

        [OperationContract]
        DataContracts.ActeurJuridique.TableData GetActeurJuridiqueTableData();

        [OperationContract]
        DataContracts.ImportONIX.TableData GetImportONIXTableData();

        [OperationContract]
        DataContracts.Congres.TableData GetCongresTableData();

        [OperationContract]
        DataContracts.ObvoLio.TableData GetObvoLioTableData();

        [OperationContract]
        DataContracts.MoyenDeLiaison.TableData GetMoyenDeLiaisonTableData();

        [OperationContract]
        DataContracts.Societe.TableData GetSocieteTableData();

        [OperationContract]
        DataContracts.LivresHebdo.TableData GetLivresHebdoTableData();

        [OperationContract]
        DataContracts.Contact.TableData GetContactTableData();

        [OperationContract]
        DataContracts.TitreForme.TableData GetTitreFormeTableData();

        [OperationContract]
        DataContracts.Commercialisation.TableData GetCommercialisationTableData();
    }
}
