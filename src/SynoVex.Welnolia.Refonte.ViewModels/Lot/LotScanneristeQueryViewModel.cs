/*
 * Holds the lot search criteria typed in the scanner screen. IdPanier, IdLot, EAN and
 * IncludeClosed read and write straight through to the wrapped LotQuery, and notify only when the
 * value actually changes. EnterCommand does not search by itself: it calls whatever RequestSearch
 * delegate the host has assigned. The CommonQueryViewModel overrides build the summary text,
 * decide whether a criterion is set, and clear or reload the fields.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility.ViewModels.Commands;
using System;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotScanneristeQueryViewModel : CommonQueryViewModel<LotQuery>
    {
        #region Constructor
        public LotScanneristeQueryViewModel(LotQuery query) : base(query, false)
        {
            EnterCommand = new DelegateCommand(Enter);
        }
        #endregion Constructor
        
        #region Commands
        public System.Windows.Input.ICommand EnterCommand { get; private set; }
        #endregion Commands
        
        /// <summary>
        /// Public delegate set by the host; while it is null, Enter does nothing.
        /// </summary>
        public Action RequestSearch;

        private bool m_IsLotTextBoxFocused;
        #region Query parameters


        public bool IsLotTextBoxFocused
        {
            get { return m_IsLotTextBoxFocused; }
            // Setting true raises the notification every time, even when it was already true;
            // setting false is stored without notifying.
            set
            {
                m_IsLotTextBoxFocused = value;
                if(m_IsLotTextBoxFocused)
                    OnPropertyChanged("IsLotTextBoxFocused");
            }
        }
        public string IdPanier
        {
            get { return Model.IdPanier; }
            set
            {
                if (value != Model.IdPanier)
                {
                    Model.IdPanier = value;
                    OnPropertyChanged("IdPanier");
                }
            }
        }
        public string IdLot
        {
            get { return Model.IdLot; }
            set
            {
                if (value != Model.IdLot)
                {
                    Model.IdLot = value;
                    OnPropertyChanged("IdLot");
                }
            }
        }
        public string EAN
        {
            get { return Model.EAN; }
            set
            {
                if (value != Model.EAN)
                {
                    Model.EAN = value;
                    OnPropertyChanged("EAN");
                }
            }
        }

        public bool IncludeClosed
        {
            get { return Model.IncludeClosed; }
            set
            {
                if (value != Model.IncludeClosed)
                {
                    Model.IncludeClosed = value;
                    OnPropertyChanged("IncludeClosed");
                }
            }
        }
        
        #endregion

        private void Enter()
        {
            if (RequestSearch != null)
                RequestSearch();
        }
        
        #region CommonQueryViewModel implementation

        protected override void GetSearchExpressionText(System.Text.StringBuilder sb)
        {
            sb.AddNameValueIf("Panier ", IdPanier);
            sb.AddNameValueIf("Lot ", IdLot);
            sb.AddNameValueIf("EAN ", EAN);
            // IncludeClosed contributes "oui" when true and an empty string when false.
            sb.AddNameValueIf("Fermé ", IncludeClosed ? "oui" : "");
        }

        protected override bool HasValueInternal
        {
            get
            {
                // IncludeClosed is not counted, so a query with only that flag set is treated as
                // having no value.
                return !IdPanier.IsNullOrWhiteSpace() || !IdLot.IsNullOrWhiteSpace() || !EAN.IsNullOrWhiteSpace();
            }
        }

        /// <summary>
        /// The fields are cleared through the property setters, so each change still notifies;
        /// IncludeClosed keeps its current value.
        /// </summary>
        protected override void ReinitInternal()
        {
            IdPanier = String.Empty;
            IdLot = string.Empty;
            EAN = String.Empty;
        }
        /// <summary>
        /// Copies only the three text criteria from the given query; IncludeClosed is left as it
        /// was.
        /// </summary>
        protected override void ReinitInternal(LotQuery query)
        {
            IdPanier = query.IdPanier;
            IdLot = query.IdLot;
            EAN = query.EAN;
        }
        #endregion
    }  
}
