/*
 * Searches automatic-feed records and returns them grouped by a ventilator, through two entry
 * points that differ only in how they build the list of record descriptions handed to the shared
 * base search. The paper variant loads descriptions for the whole file, while the other chooses
 * between a single lot, the first of several lots, or the whole file. Both reject a missing or
 * empty sort array before touching the data context, and both read the query's file id through
 * .Value, so it must be set. GetKeySelector turns each sort column into a comparable key over a
 * list row, and GetComparer supplies a special comparer for one column only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Utility;
using LinqKit;
using System.Globalization;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        public VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator> SearchAndVentilateEnregistrementFluxAutoPapier(FluxAutoEnregistrementQuery query, SortParam<FluxAutoEnregistrementOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            // Validation runs before any lookup, so a call without sort criteria fails without
            // hitting the database.
            if (sort == null || sort.Length == 0)
            {
                throw new ArgumentException("a sort must be specified", "sort");
            }

            var lotListData = new List<DescriptionListData>();
            // Descriptions come from the file id alone; any lot filters on the query play no part
            // in building this list.
            lotListData = GetEnregistrementsDescriptionListDataPapier(query.IdFichier.Value, rdc);

            return SearchAndVentilateEnregistrementFluxAutoBase(query, sort, from, count, orderBy, rdc, lotListData);
        }
        public VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator> SearchAndVentilateEnregistrementFluxAuto(FluxAutoEnregistrementQuery query, SortParam<FluxAutoEnregistrementOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            if (sort == null || sort.Length == 0)
            {
                throw new ArgumentException("a sort must be specified", "sort");
            }

            var lotListData = new List<DescriptionListData>();
            // A single lot id takes precedence over the IdsLot collection when both are set.
            if (query.IdLot != null)
            {
                lotListData = GetEnregistrementsList(query.IdLot.Value, query.IdFichier.Value, rdc).Isus;
            }
            else if(query.IdsLot != null && query.IdsLot.Count > 0)
            {
                // Only the first id in IdsLot is used to build the description list; the remaining
                // lots add no entries here.
                lotListData.AddRange(GetEnregistrementsList(query.IdsLot.FirstOrDefault(), query.IdFichier.Value, rdc).Isus);

            }
            else
            {
                // Without any lot filter, descriptions for the whole file are loaded, passing null
                // as the third argument.
                lotListData = GetEnregistrementsDescriptionListData(query.IdFichier.Value, rdc, null);
            }

            return SearchAndVentilateEnregistrementFluxAutoBase(query, sort, from, count, orderBy, rdc, lotListData);
        }

        /// <summary>
        /// Returns null for every column except RaisonInaccessibilité, so callers must treat null
        /// as meaning no custom comparer.
        /// </summary>
        public static IComparer<IComparable> GetComparer(FluxAutoEnregistrementOrderBy orderBy)
        {
            if (orderBy == FluxAutoEnregistrementOrderBy.RaisonInaccessibilité)
            {
                return LocalRaisonInaccessibilitéComparer.Instance;
            }

            return null;
        }
        /// <summary>
        /// Maps a sort column to a key extracted from each row; an enum value without a case falls
        /// through to NotSupportedException.
        /// </summary>
        private static Func<FluxAutoEnregistrementListData, IComparable> GetKeySelector(FluxAutoEnregistrementOrderBy orderBy)
        {
            switch (orderBy)
            {
                case FluxAutoEnregistrementOrderBy.EanNatif:
                    return lsd => lsd.EanNatif;
                case FluxAutoEnregistrementOrderBy.IdIsu:
                    return lsd => lsd.IdIsu;
                case FluxAutoEnregistrementOrderBy.EANs:
                    return lsd => lsd.EANs;
                case FluxAutoEnregistrementOrderBy.Image:
                    // A null image list is ranked as zero, the same as an empty list.
                    return lsd => lsd.ImageCouvertureList == null ? 0 : lsd.ImageCouvertureList.Count;
                case FluxAutoEnregistrementOrderBy.Disponibilite:
                    return lsd => lsd.IdDisponibilite;
                case FluxAutoEnregistrementOrderBy.DatesParution:
                    // Only strings of exactly ten characters are parsed with French culture, so
                    // "05/03/2012" becomes 5 March 2012; any other length maps to 1 January 1900,
                    // which places those rows first in ascending order.
                    return lsd => lsd.DatesParution.Count() == 10 ?
                        DateTime.Parse(lsd.DatesParution, CultureInfo.GetCultureInfo("FR-fr"))
                        : new DateTime(1900,1,1);
                case FluxAutoEnregistrementOrderBy.Argumentaire:
                    return lsd => lsd.HasArgumentaire;
                case FluxAutoEnregistrementOrderBy.TDM:
                    return lsd => lsd.HasTableDesMatieres;
                case FluxAutoEnregistrementOrderBy.Titre:
                    return lsd => lsd.Titre;
                case FluxAutoEnregistrementOrderBy.Auteurs:
                    return lsd => lsd.Auteurs;
                case FluxAutoEnregistrementOrderBy.Prix:
                    // Padding with zeros to fifteen characters lets string comparison follow
                    // numeric size for prices with the same number of decimals: "9.5" becomes
                    // twelve zeros plus "9.5", which sorts before eleven zeros plus "12.0".
                    return lsd => lsd.Prix.PadLeft(15, '0');
                case FluxAutoEnregistrementOrderBy.Marques:
                    return lsd => lsd.Marques;
                case FluxAutoEnregistrementOrderBy.IdUtilisateurCreation:
                    return lsd => lsd.IdUtilisateurCreation;
                case FluxAutoEnregistrementOrderBy.IdUtilisateurSuiviPar:
                    return lsd => lsd.IdUtilisateurSuiviPar;
                case FluxAutoEnregistrementOrderBy.Flux:
                    return lsd => lsd.IdFlux;
                case FluxAutoEnregistrementOrderBy.Distributeurs:
                    return lsd => lsd.Distributeurs;
                case FluxAutoEnregistrementOrderBy.Series:
                    return lsd => lsd.Series;
                case FluxAutoEnregistrementOrderBy.ISSN:
                    return lsd => lsd.ISSN;
                case FluxAutoEnregistrementOrderBy.NoCalipse:
                    return lsd => lsd.IdEnregistrementLie;
                case FluxAutoEnregistrementOrderBy.NoLot:
                    return lsd => lsd.IdLot;
                case FluxAutoEnregistrementOrderBy.DateScan:
                    return doc => doc.QuandScan;
                case FluxAutoEnregistrementOrderBy.Format:
                    return doc => doc.IdFormatFichier;
                case FluxAutoEnregistrementOrderBy.RaisonInaccessibilité:
                    return doc => doc.RaisonInaccessibilité;

            }

            throw new NotSupportedException();
        }
    }
}
