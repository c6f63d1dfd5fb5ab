/*
 * Maps an ISU sort column to a key selector and an optional comparer for ordering LotIsuListData
 * rows. GetKeySelector returns a lambda that pulls one comparable value out of each row, and
 * GetComparer supplies a custom comparer for the one column that needs it. Callers are expected to
 * use both with the same IsuOrderBy value, since the comparer must understand the keys the
 * selector produces.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class LotDataService : LotTableData
    {
        /// <summary>
        /// Each case returns one key type for every row, so sorting never compares keys of
        /// different types, such as a string with a DateTime.
        /// </summary>
        private static Func<LotIsuListData, IComparable> GetKeySelector(IsuOrderBy orderBy)
        {
            switch (orderBy)
            {
                case IsuOrderBy.EanNatif:
                    return (LotIsuListData lsd) => lsd.EanNatif;
                case IsuOrderBy.IdIsu:
                    return (lsd) => lsd.IdIsu;
                case IsuOrderBy.EANs:
                    return (lsd) => lsd.EANs;
                case IsuOrderBy.Image:
                    // A missing image list counts as 0, so rows without images sort with rows
                    // whose list is empty.
                    return (lsd) => lsd.ImageCouvertureList == null ? 0 : lsd.ImageCouvertureList.Count;
                case IsuOrderBy.Disponibilite:
                    return (lsd) => lsd.IdDisponibilite;
                case IsuOrderBy.DatesParution:
                    // Only a 10-character string, for example "25/12/2020", is parsed with the
                    // French culture (day first). Any other length gets 1 January 1900, which puts
                    // such rows first in an ascending sort.
                    return (lsd) => lsd.DatesParution.Count() == 10 ? DateTime.Parse(lsd.DatesParution, CultureInfo.GetCultureInfo("FR-fr")) : new DateTime(1900, 1, 1);
                case IsuOrderBy.Argumentaire:
                    return (lsd) => lsd.HasArgumentaire;
                case IsuOrderBy.TDM:
                    return (lsd) => lsd.HasTableDesMatieres;
                case IsuOrderBy.Titre:
                    return (lsd) => lsd.Titre;
                case IsuOrderBy.Auteurs:
                    return (lsd) => lsd.Auteurs;
                case IsuOrderBy.Prix:
                    // Left-padding with zeros to 15 characters makes string comparison follow
                    // digit count. For example, "75" becomes "000000000000075" and sorts before
                    // "120", which becomes "000000000000120".
                    return (lsd) => lsd.Prix.PadLeft(15, '0');
                case IsuOrderBy.HasTDM:
                    return (lsd) => lsd.HasTDM;
                case IsuOrderBy.HasCouverture:
                    return (lsd) => lsd.HasCouverture;
                case IsuOrderBy.HasCommunication:
                    return (lsd) => lsd.HasCommunication;
                case IsuOrderBy.Marques:
                    return (lsd) => lsd.Marques;
                case IsuOrderBy.IdUtilisateurCreation:
                    return (lsd) => lsd.IdUtilisateurCreation;
                case IsuOrderBy.IdUtilisateurSuiviPar:
                    return (lsd) => lsd.IdUtilisateurSuiviPar;
                case IsuOrderBy.Flux:
                    return (lsd) => lsd.IdFlux;
                case IsuOrderBy.Distributeurs:
                    return (lsd) => lsd.Distributeurs;
                case IsuOrderBy.Series:
                    return (lsd) => lsd.Series;
                case IsuOrderBy.ISSN:
                    return (lsd) => lsd.ISSN;
                case IsuOrderBy.NoCalipse:
                    return (lsd) => lsd.IdEnregistrementLie;
                case IsuOrderBy.NoLot:
                    return (lsd) => lsd.IdLot;
                case IsuOrderBy.DateScan:
                    return (lsd) => lsd.QuandScan;
                case IsuOrderBy.Format:
                    return (lsd) => lsd.IdFormatFichier;
                case IsuOrderBy.RaisonInaccessibilité:
                    return (lsd) => lsd.RaisonInaccessibilité;
                case IsuOrderBy.QuandLivraisonPrevu:
                    return (lsd) => lsd.QuandLivraisonPrevu.Count() == 10 ? DateTime.Parse(lsd.QuandLivraisonPrevu, CultureInfo.GetCultureInfo("FR-fr")) : new DateTime(1900, 1, 1);
                case IsuOrderBy.IsScanDirect:
                    return (lsd) => lsd.IsScanDirect;
                // Any column without a case here throws instead of silently leaving the rows in
                // their current order.
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Only RaisonInaccessibilité has a dedicated comparer. Every other column returns null,
        /// which sort APIs such as LINQ OrderBy treat as the key type's default comparer.
        /// </summary>
        public static IComparer<IComparable> GetComparer(IsuOrderBy orderBy)
        {
            switch (orderBy)
            {
                case IsuOrderBy.RaisonInaccessibilité:
                    return LocalRaisonInaccessibilitéComparer.Instance;
                default:
                    return null;
            }
        }
    }
}
