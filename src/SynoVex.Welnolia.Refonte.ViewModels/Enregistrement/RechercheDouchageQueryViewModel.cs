/*
 * Query view model for the douchage search that has no editable criteria of its own. Its Enter
 * command only forwards to the search callback the owner sets.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class RechercheDouchageQueryViewModel : CommonQueryViewModel<RechercheDouchageQuery>
    {
        public System.Windows.Input.ICommand EnterCommand { get; private set; }
        public Action RequestSearch { get; set; }

        public RechercheDouchageQueryViewModel(RechercheDouchageQuery query)
            : base(query, false)
        {
            this.EnterCommand = new SynoVex.Utility.ViewModels.Commands.DelegateCommand(Enter);
        }

        void Enter()
        {
            // RequestSearch is optional, so with no callback set, pressing Enter does nothing.
            if (this.RequestSearch != null)
                this.RequestSearch();
        }

        protected override void GetSearchExpressionText(StringBuilder sb) { }
        /// <summary>
        /// The query always counts as having a value. The expression text and both
        /// reinitialisations are empty, so a reset changes nothing here.
        /// </summary>
        protected override bool HasValueInternal { get { return true; } }
        protected override void ReinitInternal() { }
        protected override void ReinitInternal(RechercheDouchageQuery query) { }
    }
}
