/*
 * Reads and updates "flux auto" management settings for suppliers and brands through a
 * RefonteDataContext that the caller supplies. The public methods hand their arguments straight to
 * private helpers with a Linq suffix and return those helpers' results unchanged. The supplier
 * reader joins management rows to supplier rows and projects each pair into a
 * FluxAutoGestionFournisseurData. The brand filter reader builds one
 * FluxAutoGestionMarqueFilterData per stored filter and sorts that filter's conditions into three
 * byte lists by operator. The only state involved is the context passed into each call.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        /* FLUX AUTO GESTION FOURNISSEURS */

        private ICollection<FluxAutoGestionFournisseurData> GetFournisseurDatasLinq
        (RefonteDataContext rdc, int? pId = null)
        {
            // This is an inner join, so a management row whose IdFournisseur matches no supplier
            // is left out. The query is only composed here and does not run yet.
            var col_FluxAutoGestionFournisseurDatas =
                                                        from gest in
                                                            rdc.FluxAuto_FournisseursGestion
                                                        join four in
                                                        rdc.Systeme_Fournisseur
                                                        on gest.IdFournisseur equals four.Id
                                                        select new { Gest = gest, Four = four };

            // When pId is null, every joined row is kept. Otherwise the where clause is added to
            // the deferred query, so the filtering happens in the same single execution.
            if (pId != null)
            {
                // The test is on Four.Id, which the join makes equal to Gest.IdFournisseur. So pId
                // is a supplier id, not a management row id.
                col_FluxAutoGestionFournisseurDatas =   from fxa in
                                                            col_FluxAutoGestionFournisseurDatas
                                                        where
                                                            fxa.Four.Id == pId
                                                        select
                                                            fxa;
            }

            // Columns as in the newer copy (FluxAutoDataService.OtherSchema GetFluxAutoGestionFournisseurData).
            var fxColl = from fxa in
                            col_FluxAutoGestionFournisseurDatas
                         select
                            new FluxAutoGestionFournisseurData(fxa.Gest.Id)
                                {
                                    // The constructor receives the management row's Id.
                                    // IdFournisseur and the Fournisseur label come from the
                                    // supplier table, and every other field comes from the
                                    // management row.
                                    IdFournisseur = fxa.Four.Id,
                                    Fournisseur = fxa.Four.Libelle,
                                    Actif = fxa.Gest.Actif,
                                    Export = fxa.Gest.Export,
                                    MajDilicom = fxa.Gest.MajDilicom,
                                    EligibleAPLH = fxa.Gest.EligibleAPLH,
                                    EligibleLDSLH = fxa.Gest.EligibleLDSLH,
                                    ExportName = fxa.Gest.ExportName,
                                    DateCreation = fxa.Gest.DateCreation
                                };

            // ToList runs the query at this point, so rdc must still be usable when this method is
            // called. The returned list does not query again.
            return fxColl.ToList();
        }

        /// <summary>
        /// When pIdUtilisateur is omitted, null is passed on to the helper. The bool comes straight
        /// from UpdateFournisseurDatasLinq.
        /// </summary>
        public bool UpdateFluxAutoGestionFournisseurDatas
        (RefonteDataContext rdc, ICollection<FluxAutoGestionFournisseurData> col_FAGFD,
                int? pIdUtilisateur = null)
        {
            return UpdateFournisseurDatasLinq(rdc, col_FAGFD, pIdUtilisateur);
        }

        /* FLUX AUTO GESTION MARQUES */
        
        public ICollection<FluxAutoGestionMarqueData> GetFluxAutoGestionMarqueDatas
        (RefonteDataContext rdc, FluxAutoGestionMarqueDataFilter ppFluxAutoGestionMarqueDataFilter)
        {
            return GetMarqueDatasLinq(rdc, ppFluxAutoGestionMarqueDataFilter);
        }

        /// <summary>
        /// pIdMarqueGestion is the id of a brand management row, not a brand id. It becomes
        /// MarqueGestionId in GetMarqueFilterDatasLinq.
        /// </summary>
        public ICollection<FluxAutoGestionMarqueFilterData> GetFluxAutoGestionMarqueFilterDatas
                                                        (RefonteDataContext rdc, int pIdMarqueGestion)
        {
            return GetMarqueFilterDatasLinq(rdc, pIdMarqueGestion);
        }

        public string GetMarqueLibelleFromId
        (RefonteDataContext rdc, int pIdMarque)
        {
            return GetMarqueLibelle(rdc, pIdMarque);
        }

        public bool UpdateFluxAutoGestionMarqueDatas
                    (RefonteDataContext rdc, ICollection<FluxAutoGestionMarqueData> col_FAGMD,
                         int? pIdUtilisateur = null)
        {
            return UpdateMarqueDatasLinq(rdc, col_FAGMD, pIdUtilisateur);
        }

        /// <summary>
        /// Unlike the other update methods, this one returns a string. It forwards both collections
        /// and the user id unchanged.
        /// </summary>
        public string UpdateFluxAutoGestionMarqueFilterDatas
                    (RefonteDataContext rdc,
                        ICollection<FluxAutoGestionMarqueFilterData> col_FAGMFD,
                        ICollection<FluxAutoGestionMarqueFilterData> col_FAGMFD_Del,
                            int? pIdUtilisateur = null)
        {
            return UpdateMarqueFilterDatasLinq(rdc, col_FAGMFD, col_FAGMFD_Del, pIdUtilisateur);
        }
        
        private ICollection<FluxAutoGestionMarqueFilterData> GetMarqueFilterDatasLinq
                (RefonteDataContext rdc, int MarqueGestionId)
        {
            var list = new List<FluxAutoGestionMarqueFilterData>();

            var idMarque = (from mg in rdc.FluxAuto_MarquesGestion
                            where mg.Id == MarqueGestionId
                            select mg.MarqueId).FirstOrDefault();
            // The filters are loaded into a list before the loop starts. Each iteration then runs
            // three more condition queries, one per operator. With two filters, that is one filter
            // query plus six condition queries. If there are no filters, an empty list is
            // returned.
            foreach (var MarqueGestionFilter in (from MGF in rdc.FluxAuto_MarquesGestionFilter
                                                 where MGF.IdMarqueGestion == MarqueGestionId
                                                 select MGF).ToList())
            {
                // Conditions with the Et operator go to the "appliquer" list, Ou to "exclure" and
                // Sauf to "conserver". A condition with any other operator id is not read.
                var ListAppliquerCondition =
                                            (from MGFC in rdc.FluxAuto_MarquesGestionFilterCondition
                                            where
                                                MGFC.IdMarqueGestionFilter == MarqueGestionFilter.Id &&
                                                MGFC.IdOperateur ==
                                                (
                                                    FluxAutoMarqueGestionFilterOperateur.Et.GetId()
                                                )
                                            select
                                                MGFC).ToList();

                var ListExclureCondition =
                    (from MGFC in rdc.FluxAuto_MarquesGestionFilterCondition
                        where
                            MGFC.IdMarqueGestionFilter == MarqueGestionFilter.Id &&
                            MGFC.IdOperateur ==
                            (
                                FluxAutoMarqueGestionFilterOperateur.Ou.GetId()
                            )
                        select
                            MGFC).ToList();

                var ListConserverCondition =
                    (from MGFC in rdc.FluxAuto_MarquesGestionFilterCondition
                     where
                         MGFC.IdMarqueGestionFilter == MarqueGestionFilter.Id &&
                         MGFC.IdOperateur ==
                         (
                             FluxAutoMarqueGestionFilterOperateur.Sauf.GetId()
                         )
                     select
                         MGFC).ToList();

                // New collections are created for each filter, so filters never share condition
                // lists.
                var listAppliquer = new ObservableCollection<byte>();
                var listExclure = new ObservableCollection<byte>();
                var listConserver = new ObservableCollection<byte>();

                if (ListAppliquerCondition.Count > 0)
                {
                    foreach (var Condition in ListAppliquerCondition)
                    {
                        // If IdType holds a value above 255, the cast wraps in the default
                        // unchecked context, so 256 would become 0.
                        listAppliquer.Add((byte) Condition.IdType);
                    }
                }

                if (ListExclureCondition.Count > 0)
                {
                    foreach (var Condition in ListExclureCondition)
                    {
                        listExclure.Add((byte) Condition.IdType);
                    }
                }

                if (ListConserverCondition.Count > 0)
                {
                    foreach (var Condition in ListConserverCondition)
                    {
                        listConserver.Add((byte) Condition.IdType);
                    }
                }

                // The constructor takes the management id followed by the three lists in the order
                // Appliquer, Exclure, Conserver. IdMode and Priorite are also narrowed to byte.
                var Filter = new FluxAutoGestionMarqueFilterData
                (
                    MarqueGestionId,
                    listAppliquer,
                    listExclure,
                    listConserver
                )
                {
                    IdMarqueGestionFilter = MarqueGestionFilter.Id,
                    IdMode = (byte)MarqueGestionFilter.IdMode,
                    Priorite = (byte)MarqueGestionFilter.Priorite
                };


                // Filters are added in the order the filter query returned them. Nothing here
                // sorts them by Priorite.
                list.Add(Filter);
            }



            return list;
        }
    }
}
