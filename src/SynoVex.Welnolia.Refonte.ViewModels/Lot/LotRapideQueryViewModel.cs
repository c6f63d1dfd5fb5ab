/*
 * Edits the criteria of a quick lot search and turns them into a readable search summary. Each
 * criterion property reads and writes the wrapped LotQuery model directly and raises a change
 * notice only when the value really changes. The base class calls the protected overrides to build
 * the summary text, to test whether any criterion is filled, and to reset or reload the criteria.
 * Pressing Enter goes through EnterCommand, which hands the search request to whatever delegate
 * the owner placed in RequestSearch.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotRapideQueryViewModel : CommonQueryViewModel<LotQuery>
    {
        /// <summary>
        /// Bound to the Enter key; it runs Enter, which starts a search only if a RequestSearch
        /// delegate has been set.
        /// </summary>
        public ICommand EnterCommand { get; private set; }

        /// <summary>
        /// Supplied by the owning screen; while it stays null, pressing Enter does nothing.
        /// </summary>
        public Action RequestSearch { get; set; }

        public LotRapideQueryViewModel(LotQuery query)
            : base(query, false)
        {
            EnterCommand = new DelegateCommand(Enter);
        }

        /// <summary>
        /// Backing field for a flag the view can bind to; it is not stored in the query model.
        /// </summary>
        private bool m_IsLotTextBoxFocused;
        public bool IsLotTextBoxFocused
        {
            get
            {
                return m_IsLotTextBoxFocused;
            }
            set
            {
                if (m_IsLotTextBoxFocused != value)
                {
                    m_IsLotTextBoxFocused = value;
                    OnPropertyChanged("IsLotTextBoxFocused");
                }
            }
        }

        private bool m_IsPanierVisible;
        public bool IsPanierVisible
        {
            get
            {
                return m_IsPanierVisible;
            }
            set
            {
                if(value != m_IsPanierVisible)
                {
                    m_IsPanierVisible = value;
                    OnPropertyChanged("IsPanierVisible");
                }
            }
        }

        public String IdPanier 
        {
            get 
            {
                return Model.IdPanier;
            }
            set 
            {
                // The value is compared with the model before writing, so assigning the same text
                // raises no PropertyChanged and does not refresh the bindings.
                if (value != Model.IdPanier)
                {
                    Model.IdPanier = value;
                    OnPropertyChanged("IdPanier");
                }
            }
        }
        
        public String IdLot
        { 
            get 
            {
                return Model.IdLot;
            }
            set 
            {
                if (value != Model.IdLot)
                {
                    Model.IdLot = value;
                    OnPropertyChanged("IdLot");
                }
            }
        }

        public String EAN 
        { 
            get 
            {
                return Model.EAN;
            }
            set 
            {
                if (value != Model.EAN)
                {
                    Model.EAN = value;
                    OnPropertyChanged("EAN");
                }
            }
        }

        public String ISBN13 
        { 
            get 
            {
                return Model.ISBN13;
            }
            set 
            {
                if (value != Model.ISBN13)
                {
                    Model.ISBN13 = value;
                    OnPropertyChanged("ISBN13");
                }
            }
        }

        public Boolean IncludeClosed
        {
            get
            {
                return Model.IncludeClosed;
            }
            set
            {
                if (Model.IncludeClosed != value)
                {
                    Model.IncludeClosed = value;
                    OnPropertyChanged("IncludeClosed");
                }
            }
        }

        private void Enter()
        {
            // Guard against an owner that never set RequestSearch.
            if (RequestSearch != null )
            {
                RequestSearch();
            }
        }

        protected override void GetSearchExpressionText(StringBuilder sb)
        {
            // Each criterion goes to AddNameValueIf with its label, in this fixed order: panier,
            // lot, EAN, closed flag and then ISBN13.
            SearchExpressionUtils.AddNameValueIf(sb, "Panier ", IdPanier);
            SearchExpressionUtils.AddNameValueIf(sb, "Lot ", IdLot);
            SearchExpressionUtils.AddNameValueIf(sb, "EAN ", EAN);
            // The closed flag becomes the text "oui" when set and the empty string otherwise.
            SearchExpressionUtils.AddNameValueIf(sb, "Fermé ", IncludeClosed ? "oui" : "");
            // ISBN13 is reduced to its digits after trimming, so " 978-2-07-036822-8 " gives
            // "9782070368228"; a null ISBN13 is passed on as null rather than being filtered.
            SearchExpressionUtils.AddNameValueIf(sb, "EAN ", ISBN13 == null ? ISBN13 : new String(ISBN13.Trim().Where(x => char.IsDigit(x)).ToArray()));
        }

        /// <summary>
        /// True as soon as one of the four text criteria holds a character other than white space;
        /// IncludeClosed alone does not count as a value.
        /// </summary>
        protected override bool HasValueInternal
        {
            get { return !StringUtils.IsNullOrWhiteSpace(IdPanier) || !StringUtils.IsNullOrWhiteSpace(IdLot)
                    || !StringUtils.IsNullOrWhiteSpace(EAN)
                    || !StringUtils.IsNullOrWhiteSpace(ISBN13); }
        }

        protected override void ReinitInternal()
        {
            // Resetting goes through the properties so the bound view is notified; IncludeClosed
            // is left as it was.
            IdPanier = String.Empty;
            IdLot = String.Empty;
            EAN = String.Empty;
            ISBN13 = String.Empty;
        }

        protected override void ReinitInternal(LotQuery query)
        {
            // Copies the four text criteria from another query; IncludeClosed is not copied.
            IdPanier = query.IdPanier;
            IdLot = query.IdLot;
            EAN = query.EAN;
            ISBN13 = query.ISBN13;
        }
    }
}
