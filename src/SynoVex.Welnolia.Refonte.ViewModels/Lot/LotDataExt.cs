/*
 * Extension methods that turn LotData into display text: Libelle builds a one-line summary with
 * the creating user's code looked up in systemeTableData, and NoCalipse delegates to
 * Constants.Lot.Lot.NoCalipse with the lot id.
 */
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.ViewModels.Lot;
using System;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public static class LotDataExt
    {
        public static string Libelle(this LotData data, Shared.TableData.SystemeTableData systemeTableData)
        {
            // The placeholders are out of argument order: {4} is the category and {5} the state,
            // so the text reads type, category, state, then the dates, with an empty delivery date
            // when none is set.
            return string.Format("{0} - Lot {4} - {5} - Création : {1} ({2}) - Livraison prévue : {3}",
                data.Type.Libelle,
                Shared.DateUtils.ToDisplayDate(data.Creation.Quand),
                systemeTableData.UtilisateurData[data.Creation.IdUtilisateur].Code,
                data.DateLivraisonPrevue.HasValue ? Shared.DateUtils.ToDisplayDate(data.DateLivraisonPrevue.Value) : "",
                data.Categorie.Libelle, data.Etat.Libelle
                );
        }

        public static string NoCalipse(this LotData data)
        {
            return Constants.Lot.Lot.NoCalipse(data.IdLot);
        }
    }
}
