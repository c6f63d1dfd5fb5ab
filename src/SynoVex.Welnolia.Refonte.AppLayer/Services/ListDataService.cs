/*
 * Serves every domain's reference tables (its TableData) to the client, one getter per domain,
 * each returning what the matching data service in DataServices gives. None of these getters goes
 * through Run or adds logic here, so what is built, cached or refreshed is up to the data services
 * themselves.
 */
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>The reference tables the client's InstanceData loads, from the shared DataServices' caches.</summary>
    public class ListDataService : ServiceBase, IListDataService
    {
        /// <summary>
        /// Each getter returns the service's TableData object as the service hands it over; no
        /// filtering or copying happens at this level.
        /// </summary>
        public DataContracts.Global.TableData GetGlobalTableData() => DataServices.GlobalDataService.GetTableData();
        public DataContracts.DescriptionPhysique.TableData GetDescriptionPhysiqueTableData() => DataServices.DescriptionPhysiqueDataService.GetTableData();
        public DataContracts.Indexation.TableData GetIndexationTableData() => DataServices.IndexationDataService.GetTableData();
        /// <summary>
        /// The Systeme tables are the only ones requested with an argument:
        /// DataServices.GetTableDataUpdateVersion(), read again on every call. Every other domain's
        /// GetTableData takes none.
        /// </summary>
        public DataContracts.Systeme.TableData GetSystemeTableData() => DataServices.SystemeDataService.GetTableData(DataServices.GetTableDataUpdateVersion());
        public DataContracts.Lot.TableData GetLotTableData() => DataServices.LotDataService.GetTableData();
        public DataContracts.Enregistrement.TableData GetEnregistrementTableData() => DataServices.EnregistrementDataService.GetTableData();
        public DataContracts.Auteur.TableData GetAuteurTableData() => DataServices.AuteurDataService.GetTableData();
        public DataContracts.Personne.TableData GetPersonneTableData() => DataServices.PersonneDataService.GetTableData();
        public DataContracts.Serie.TableData GetSerieTableData() => DataServices.SerieDataService.GetTableData();
        public DataContracts.Matiere.TableData GetMatiereTableData() => DataServices.MatiereDataService.GetTableData();
        public DataContracts.Oeuvre.TableData GetOeuvreTableData() => DataServices.OeuvreDataService.GetTableData();
        public DataContracts.ControleAction.TableData GetControleActionTableData() => DataServices.ControleActionDataService.GetTableData();
        public DataContracts.Collectivite.TableData GetCollectiviteTableData() => DataServices.CollectiviteDataService.GetTableData();
        public DataContracts.ActeurJuridique.TableData GetActeurJuridiqueTableData() => DataServices.ActeurJuridiqueDataService.GetTableData();
        /// <summary>
        /// The ImportONIX tables are served here with the others, apart from the per-file queries
        /// of ImportONIXService.
        /// </summary>
        public DataContracts.ImportONIX.TableData GetImportONIXTableData() => DataServices.ImportONIXDataService.GetTableData();
        public DataContracts.Congres.TableData GetCongresTableData() => DataServices.CongresDataService.GetTableData();
        public DataContracts.ObvoLio.TableData GetObvoLioTableData() => DataServices.ObvoLioDataService.GetTableData();
        public DataContracts.MoyenDeLiaison.TableData GetMoyenDeLiaisonTableData() => DataServices.MoyenDeLiaisonDataService.GetTableData();
        public DataContracts.Societe.TableData GetSocieteTableData() => DataServices.SocieteDataService.GetTableData();
        public DataContracts.LivresHebdo.TableData GetLivresHebdoTableData() => DataServices.LivresHebdoDataService.GetTableData();
        public DataContracts.Contact.TableData GetContactTableData() => DataServices.ContactDataService.GetTableData();
        public DataContracts.TitreForme.TableData GetTitreFormeTableData() => DataServices.TitreFormeDataService.GetTableData();
        public DataContracts.Commercialisation.TableData GetCommercialisationTableData() => DataServices.CommercialisationDataService.GetTableData();
    }
}
