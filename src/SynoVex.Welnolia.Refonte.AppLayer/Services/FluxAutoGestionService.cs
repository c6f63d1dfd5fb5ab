/*
 * Every public method forwards its arguments unchanged to the method of the same or similar name
 * on DataServices.FluxAutoGestionDataService, inside Run, and returns what that call returns. Run
 * hands the lambda the data context rdc, and each call passes it on. The reads demand no role. The
 * three updates first demand Habilitation.FluxAuto.Gestion, then read the current user's id and
 * hand it to the data layer along with the changes.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>Automatic feeds: received files and their records, and the suppliers, brands and brand filters the feeds manage.</summary>
    public class FluxAutoGestionService : ServiceBase, IFluxAutoGestionService
    {
        public VentilatedResultList<FluxAutoListData, FluxAutoVentilateur> SearchAndVentilateFluxAuto(FluxAutoQuery query, SortParam<FluxAutoOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            // The query, sort, from, count and ventilation order reach the data layer as given;
            // this layer adds no paging or ordering of its own.
            return Run(rdc => DataServices.FluxAutoGestionDataService.SearchAndVentilateFluxAuto(query, sort, from, count, orderBy, rdc));
        }

        public VentilatedResultList<FluxAutoListData, FluxAutoVentilateur> SearchAndVentilateFluxAutoPapier(FluxAutoQuery query, SortParam<FluxAutoOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            // This is the paper twin of the search above, with the same parameters and result
            // types; only the data service method differs.
            return Run(rdc => DataServices.FluxAutoGestionDataService.SearchAndVentilateFluxAutoPapier(query, sort, from, count, orderBy, rdc));
        }

        public VentilatedResultList<FluxAutoSocieteListData, FluxAutoVentilateur> SearchAndVentilateFluxAutoSociete(FluxAutoSocieteQuery query, SortParam<FluxAutoSocieteOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            // Company feeds have their own query and sort types, but the call has the same shape
            // as the two searches above.
            return Run(rdc => DataServices.FluxAutoGestionDataService.SearchAndVentilateFluxAutoSociete(query, sort, from, count, orderBy, rdc));
        }

        /// <summary>The records of a feed file; the client asks for no ventilation order, so the counts order it.</summary>
        public VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator> SearchAndVentilateEnregistrementFluxAuto(FluxAutoEnregistrementQuery query, SortParam<FluxAutoEnregistrementOrderBy>[] sort, int from, int count)
        {
            return Run(rdc => DataServices.FluxAutoGestionDataService.SearchAndVentilateEnregistrementFluxAuto(query, sort, from, count, VentilateOrderBy.Count, rdc));
        }

        public VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator> SearchAndVentilateEnregistrementFluxAutoPapier(FluxAutoEnregistrementQuery query, SortParam<FluxAutoEnregistrementOrderBy>[] sort, int from, int count)
        {
            // This is the paper twin of the records search, and it fixes VentilateOrderBy.Count in
            // the same way.
            return Run(rdc => DataServices.FluxAutoGestionDataService.SearchAndVentilateEnregistrementFluxAutoPapier(query, sort, from, count, VentilateOrderBy.Count, rdc));
        }

        public FluxAutoData GetFluxAutoData(int idFichier)
        {
            // The file id is forwarded as is; what comes back for an id no file has is decided by
            // the data layer.
            return Run(rdc => DataServices.FluxAutoGestionDataService.GetFluxAutoData(idFichier, rdc));
        }

        public FluxAutoPapierData GetFluxAutoPapierData(int idFichier)
        {
            return Run(rdc => DataServices.FluxAutoGestionDataService.GetFluxAutoPapierData(idFichier, rdc));
        }

        public FluxAutoSocieteData GetFluxAutoSocieteData(int idFichier)
        {
            return Run(rdc => DataServices.FluxAutoGestionDataService.GetFluxAutoSocieteData(idFichier, rdc));
        }

        public ICollection<FluxAutoGestionFournisseurData> GetFluxAutoGestionFournisseurInfos()
        {
            // The supplier settings are read with no filter and no role demand, unlike their
            // update below.
            return Run(rdc => DataServices.FluxAutoGestionDataService.GetFluxAutoGestionFournisseurDatas(rdc));
        }

        /// <summary>False when the save failed (the data layer saves nothing then).</summary>
        public bool UpdateFluxAutoGestionFournisseurInfos(ICollection<FluxAutoGestionFournisseurData> fournisseurs)
        {
            // The role is demanded before Run is entered, so this check is made ahead of any call
            // to the data layer.
            CustomPrincipal.DemandRole(Habilitation.FluxAuto.Gestion);
            // The user id is read into a local outside the lambda, so the value the lambda
            // captures is the caller's at the moment of this call.
            int idUtilisateur = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.FluxAutoGestionDataService.UpdateFluxAutoGestionFournisseurDatas(rdc, fournisseurs, idUtilisateur));
        }

        public ICollection<FluxAutoGestionMarqueData> GetFluxAutoGestionMarqueInfos(FluxAutoGestionMarqueDataFilter filter)
        {
            // The filter is passed through untouched; any null handling is up to the data layer.
            return Run(rdc => DataServices.FluxAutoGestionDataService.GetFluxAutoGestionMarqueDatas(rdc, filter));
        }

        public bool UpdateFluxAutoGestionMarqueInfos(ICollection<FluxAutoGestionMarqueData> marques)
        {
            // The order of steps matches the supplier update: role demand, then the user id, then
            // the data call.
            CustomPrincipal.DemandRole(Habilitation.FluxAuto.Gestion);
            int idUtilisateur = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.FluxAutoGestionDataService.UpdateFluxAutoGestionMarqueDatas(rdc, marques, idUtilisateur));
        }

        public ICollection<FluxAutoGestionMarqueFilterData> GetFluxAutoGestionMarqueFilterInfos(int idMarqueGestion)
        {
            // This returns the filters of one managed brand, keyed by idMarqueGestion rather than
            // by brand id.
            return Run(rdc => DataServices.FluxAutoGestionDataService.GetFluxAutoGestionMarqueFilterDatas(rdc, idMarqueGestion));
        }

        /// <summary>The error message the client shows, empty when all was saved.</summary>
        public string UpdateFluxAutoGestionMarqueFilterInfos(ICollection<FluxAutoGestionMarqueFilterData> modified, ICollection<FluxAutoGestionMarqueFilterData> deleted)
        {
            // Modified and deleted filters go to the data layer in one call within a single Run,
            // together with the user id.
            CustomPrincipal.DemandRole(Habilitation.FluxAuto.Gestion);
            int idUtilisateur = CustomPrincipal.Current.Id;
            return Run(rdc => DataServices.FluxAutoGestionDataService.UpdateFluxAutoGestionMarqueFilterDatas(rdc, modified, deleted, idUtilisateur));
        }

        public string GetMarqueLibelleFromId(int idMarque)
        {
            // The brand label is looked up by brand id, without any role demand.
            return Run(rdc => DataServices.FluxAutoGestionDataService.GetMarqueLibelleFromId(rdc, idMarque));
        }
    }
}
