/*
 * Chooses the summary view model for a société result row from the entity type of its
 * EntiteReference. Each of the six recognised types maps to its own summary class built from the
 * same row. Any other type throws ArgumentException naming the data parameter.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.ViewModels.Marque;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public static class SocieteSummaryViewModel
    {
        public static ViewModelBase Get(SocieteListData data)
        {
            switch (data.EntiteReference.IdTypeEntite)
            {
                case Constants.Global.TypeEntite.IdActeurJuridique:
                    return new ActeurJuridiqueSummaryViewModel(data);
                case Constants.Global.TypeEntite.IdDepartementCommercial:
                    return new DepartementCommercialSummaryViewModel(data);
                case Constants.Global.TypeEntite.IdDepartementEditorial:
                    return new DepartementEditorialSummaryViewModel(data);
                case Constants.Global.TypeEntite.IdMarque:
                    return new MarqueSummaryViewModel(data);
                case Constants.Global.TypeEntite.IdSerie:
                    return new SocieteSerieSummaryViewModel(data);
                case Constants.Global.TypeEntite.IdContact:
                    return new ContactSummaryViewModel(data);

                // Reached for any IdTypeEntite outside the six société types, so callers must only
                // pass rows of those types.
                default:
                    throw new ArgumentException(string.Format("Unable to generate summary view model for TypeEntite {0}", data.EntiteReference.IdTypeEntite), "data");
            }
        }
    }
}
