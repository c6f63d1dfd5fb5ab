/*
 * Wraps a BlocTitreRevue domain object for binding, with a child model for its title details and
 * observable lists of author contributions and series links. Edits made through the child models
 * land in objects reached from the wrapped block. GetData pushes the item models' data back into
 * the same BlocTitreRevue instance and returns that instance. The nested LiaisonSerieRevueModel
 * does the same for one series link, but keeps its Titre apart from the wrapped link.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.Models.Enregistrement.BlocTitreRevueParts;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
    [Obsolete("Not used yet")]
    public class BlocTitreRevueModel : ObservableObject, IDataErrorInfo
    {
        #region Fields
        /// <summary>
        /// The block passed to the constructor, kept by reference; GetData fills it in place and
        /// returns it.
        /// </summary>
        private readonly BlocTitreRevue m_BlocTitreRevue;
        #endregion

        #region Properties
        public TitreRevueDetailsModel TitreRevueDetailsModel { get; private set; }
        public ObservableCollection<ContributionAuteurModel> ContributionAuteurModelList { get; private set; }
        public ObservableCollection<LiaisonSerieRevueModel> LiaisonSerieRevueModelList { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// Calls the title details model's GetData first. It then projects each contribution and
        /// series-link model through its own GetData, in list order, and passes the results to
        /// AssignTo with the wrapped block's matching list.
        /// </summary>
        public BlocTitreRevue GetData()
        {
            TitreRevueDetailsModel.GetData();
            ContributionAuteurModelList.Select(cam => cam.GetData()).AssignTo(m_BlocTitreRevue.ContributionsAuteurs);
            LiaisonSerieRevueModelList.Select(lsrm => lsrm.GetData()).AssignTo(m_BlocTitreRevue.LiaisonSerieRevueList);
            return m_BlocTitreRevue;
        }
        #endregion

        #region Ctor
        internal BlocTitreRevueModel(BlocTitreRevue blocTitreRevue, IModelMapper modelMapper)
        {
            // Only a reference is stored, so the child model built below works on the block's own
            // TitreRevueDetails object.
            m_BlocTitreRevue = blocTitreRevue;

            TitreRevueDetailsModel = new TitreRevueDetailsModel(blocTitreRevue.TitreRevueDetails);
        }
        #endregion

        #region IDataErrorInfo Membres
        public string Error
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// Validation for the TitreRevueDetailsModel column is delegated to the child model's own
        /// Error text.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "TitreRevueDetailsModel":
                        return TitreRevueDetailsModel.Error;
                    default:
                        throw new NotImplementedException();
                }
            }
        }
        #endregion

        /// <summary>
        /// Binds one series link. IdSerieRevue and Numerotation read and write the wrapped link
        /// directly, while Titre and the proposition model are held only in this object.
        /// </summary>
        public class LiaisonSerieRevueModel : ObservableObject
        {
            #region Fields
            private BlocTitreRevue.LiaisonSerieRevue m_LiaisonSerieRevue;
            private string m_Titre;
            private TitreDetailsModel m_PropositionSerieRevueModel;
            #endregion

            #region Properties
            /// <summary>
            /// Setters here and below raise PropertyChanged only when the value really differs, so
            /// assigning the same value sends no notification.
            /// </summary>
            public int? IdSerieRevue
            {
                get { return m_LiaisonSerieRevue.IdSerieRevue; }
                set
                {
                    if (value != m_LiaisonSerieRevue.IdSerieRevue)
                    {
                        m_LiaisonSerieRevue.IdSerieRevue = value;
                        OnPropertyChanged("IdSerieRevue");
                    }
                }
            }
            public string Titre
            {
                get { return m_Titre; }
                set
                {
                    if (m_Titre != value)
                    {
                        m_Titre = value;
                        OnPropertyChanged("Titre");
                    }
                }
            }
            /// <summary>
            /// Held in a field and copied into the wrapped link only by GetData, so replacing it
            /// leaves the domain link unchanged until then.
            /// </summary>
            public TitreDetailsModel PropositionSerieRevueModel
            {
                get { return m_PropositionSerieRevueModel; }
                set
                {
                    if (m_PropositionSerieRevueModel != value)
                    {
                        m_PropositionSerieRevueModel = value;
                        OnPropertyChanged("PropositionSerieRevueModel");
                    }
                }
            }
            public string Numerotation
            {
                get { return m_LiaisonSerieRevue.Numerotation; }
                set
                {
                    if (m_LiaisonSerieRevue.Numerotation != value)
                    {
                        m_LiaisonSerieRevue.Numerotation = value;
                        OnPropertyChanged("Numerotation");
                    }
                }
            }
            #endregion
            #region Methods
            /// <summary>
            /// PropositionSerieRevueModel must be set before this is called, because its GetData is
            /// invoked unconditionally. The returned object is the same link the model was built
            /// from, and Titre is not written back.
            /// </summary>
            public BlocTitreRevue.LiaisonSerieRevue GetData()
            {
                m_LiaisonSerieRevue.PropositionSerieRevue = PropositionSerieRevueModel.GetData();
                return m_LiaisonSerieRevue;
            }
            #endregion
            #region Ctor
            internal LiaisonSerieRevueModel(BlocTitreRevue.LiaisonSerieRevue liaisonSerieRevue)
            {
                m_LiaisonSerieRevue = liaisonSerieRevue;

                // The title starts from the link's _Titre value and afterwards changes only in
                // this model.
                m_Titre = liaisonSerieRevue._Titre;
            }
            #endregion
        }
    }
}
