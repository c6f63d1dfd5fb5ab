/*
 * Defines five row view models for company summaries, each wrapping one SocieteListData in a
 * SocieteListViewModel.SocieteLineViewModel. Only the legal-actor row changes behaviour, by
 * overriding Nationalite; the other four add nothing beyond their own type and pass the data
 * straight to the base constructor.
 */
using System.Data.SqlClient;
using System.IO.Compression;
using System.Diagnostics;
using System.Windows;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.Extensions;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.ServiceUtilities;
using SynoVex.Welnolia.Refonte.ClientLayer.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    /// <summary>
    /// Summary rows use -1 and null for the base constructor's first two arguments, unlike rows
    /// built from a real list position.
    /// </summary>
    public class ActeurJuridiqueSummaryViewModel : SocieteListViewModel.SocieteLineViewModel
    {
        /// <summary>
        /// The data argument is passed on unchanged as the base constructor's third argument.
        /// </summary>
        public ActeurJuridiqueSummaryViewModel(SocieteListData data)
            : base(-1, null, data)
        {
        }

        /// <summary>
        /// Resolves the nationality id through the shared global table data rather than reading a
        /// stored label.
        /// </summary>
        public override string Nationalite
        {
            get
            { 
                // Looked up again on every read, since nothing is stored on the row, so a change
                // in the global table shows up the next time the value is read.
                return ClientLayer.InstanceData.Instance.Global.GetLocaliteIf(Content.IdNationalite); 
            }
        }
    }

    /// <summary>
    /// Adds no members of its own; it differs from SocieteLineViewModel only in its type and the
    /// fixed -1 and null base arguments.
    /// </summary>
    public class ContactSummaryViewModel : SocieteListViewModel.SocieteLineViewModel
    {
        public ContactSummaryViewModel(SocieteListData data)
            : base(-1, null, data)
        {
        }
    }

    /// <summary>
    /// Same shape as the other summary rows: no overrides, and the data goes to the base unchanged.
    /// </summary>
    public class DepartementCommercialSummaryViewModel : SocieteListViewModel.SocieteLineViewModel
    {
        public DepartementCommercialSummaryViewModel(SocieteListData data)
            : base(-1, null, data)
        {
        }
    }

    /// <summary>
    /// Also adds nothing of its own, exactly like the commercial department row above.
    /// </summary>
    public class DepartementEditorialSummaryViewModel : SocieteListViewModel.SocieteLineViewModel
    {
        public DepartementEditorialSummaryViewModel(SocieteListData data)
            : base(-1, null, data)
        {
        }
    }

    /// <summary>
    /// Built the same way, with no overrides.
    /// </summary>
    public class SocieteSerieSummaryViewModel : SocieteListViewModel.SocieteLineViewModel
    {
        public SocieteSerieSummaryViewModel(SocieteListData data)
            : base(-1, null, data)
        {
        }
    }
}
