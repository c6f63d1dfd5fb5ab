/*
 * Holds the search criteria for the automatic feed list and writes them straight into m_Query:
 * file number, EAN, suppliers and an import date range. The constructor asks
 * IFluxAutoGestionService which suppliers the feed manages. It then builds two supplier selections
 * over the query's supplier ids and sets a default import window. Setters update the query and
 * raise change notifications. The ReinitInternal overloads reset the criteria or copy them from
 * another query.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoQueryViewModel : CommonQueryViewModel<FluxAutoQuery>
    {
        public ICommand EnterCommand { get; private set; }

        /// <summary>
        /// Set by the owner; Enter does nothing while it is null.
        /// </summary>
        public Action RequestSearch { get; set; }

        #region private fields

        private bool m_IsFichierTextBoxFocused;
        private string m_Fichier;

        #endregion

        #region Constructeur

        public FluxAutoQueryViewModel(FluxAutoQuery query)
            : base(query, false)
        {
            EnterCommand = new DelegateCommand(Enter);

            // Récupération des fournisseurs gérés dans le fluxAuto
            var svc = ServiceFactory.CreateService<IFluxAutoGestionService>();
            // Only the supplier ids are kept; both selections below are limited to ids in this
            // list.
            var list = svc.Proxy.GetFluxAutoGestionFournisseurInfos().Select(x => x.IdFournisseur).ToList();
            svc.Dispose();

            // Offers suppliers that have the ONIX flag and are in the feed's list. A managed
            // supplier with ONIX false is left out. MaxContentLibelles is set to its largest
            // value.
            FournisseurCollection =
                new CheckedIdCollectionViewModel<Fournisseur>(m_Query.FournisseurCollection, 
                    InstanceData.Instance.Systeme.Fournisseur.List.Where(fil => fil.ONIX && list.Contains((int)fil.Id)).Select(
                        fil => IdLibelle.New(fil.Id, fil.Libelle)).ToList(), false) { MaxContentLibelles = int.MaxValue };

            List<IdLibelle<Fournisseur>> FF = new List<IdLibelle<Fournisseur>>();
            var fournisseurWithMultiFournisseur = new Collection<Fournisseur>();
            // FF stays empty unless the client has the Enregistrement.FournisseurMulti role. In
            // that case it holds the managed suppliers from the global list, with their Libelle.
            if (CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti"))
                InstanceData.Instance.Global.FournisseurList.Where(x => list.Contains(x.Id)).ToList().ForEach(Elem => FF.Add(new IdLibelle<Fournisseur>((Fournisseur)Elem.Id, Elem.Libelle)));

            // These thirteen suppliers are checked in m_FournisseurCollection below, whether or
            // not FF contains them.
            fournisseurWithMultiFournisseur.Add(Fournisseur.Amazon_FR);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Amazon_US);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Amazon_UK);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Amazon_DE);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Amazon_JP);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Amazon_ES);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Amazon_IT);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Amazon_CN);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Amazon_CA);
            fournisseurWithMultiFournisseur.Add(Fournisseur.iTunes_FR);
            fournisseurWithMultiFournisseur.Add(Fournisseur.iTunes_US);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Kindle_FR);
            fournisseurWithMultiFournisseur.Add(Fournisseur.Kindle_US);

            // m_FournisseurCollection is built only when the query has a supplier collection;
            // otherwise it stays null.
            if (query.FournisseurCollection!=null)
            {
                m_FournisseurCollection = new CheckedIdCollectionViewModel<Fournisseur>(query.FournisseurCollection,FF,false);
                if (fournisseurWithMultiFournisseur.Count>0)
                    m_FournisseurCollection.SetCheckedIds(fournisseurWithMultiFournisseur);
            }

            // Default dates
            query.QuandImport.Min = DateTime.Now.Date.AddDays(-1);
            // Writes the query directly, so no notification is raised. Opened on day D at any
            // hour, the window runs from midnight of D-1 to midnight of D+1.
            query.QuandImport.Max = DateTime.Now.Date.AddDays(1);
        }

        #endregion

        #region Public properties

        public bool IsFichierTextBoxFocused
        {
            get
            {
                return m_IsFichierTextBoxFocused;
            }
            set
            {
                if (m_IsFichierTextBoxFocused != value)
                {
                    m_IsFichierTextBoxFocused = value;
                    OnPropertyChanged("IsFichierTextBoxFocused");
                }
            }
        }

        public string Fichier
        {
            get
            {
                return m_Fichier;
            }
            set
            {
                if (value != m_Fichier)
                {
                    m_Fichier = value;
                    // The text is kept as typed while the query receives the parsed id;
                    // ReinitInternal(query) converts the other way with NoCalipseIf.
                    m_Query.IdFichier = FluxAutoFichier.ParseNoCalipse(m_Fichier, true);
                    OnPropertyChanged("Fichier");
                }
            }
        }

        /// <summary>
        /// False when FournisseurCollection has no value; otherwise the
        /// Enregistrement.FournisseurMulti role decides. No notification is raised for it.
        /// </summary>
        public Boolean VisibilityFournisseur
        {
            get 
            {
                if (!FournisseurCollection.HasValue) return false;
                return CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti");
            }
        }

        public string EAN
        {
            get { return m_Query.EAN; }
            set
            {
                if (value != m_Query.EAN)
                {
                    m_Query.EAN = value;
                    OnPropertyChanged("EAN");
                }
            }
        }

        public CheckedIdCollectionViewModel<Fournisseur> FournisseurCollection { get; private set; }

        /// <summary>
        /// Both bounds read and write m_Query.QuandImport directly, so there is no copy to keep in
        /// step.
        /// </summary>
        public DateTime? MinQuandImport
        {
            get 
            { 
                return m_Query.QuandImport.Min; 
            }
            set 
            { 
                if (value != m_Query.QuandImport.Min) 
                { 
                m_Query.QuandImport.Min = value;
                OnPropertyChanged("MinQuandImport");
                }
            }
        }

        public DateTime? MaxQuandImport
        {
            get
            {
                return m_Query.QuandImport.Max;
            }
            set
            {
                if (value != m_Query.QuandImport.Max)
                {
                    m_Query.QuandImport.Max = value;
                    OnPropertyChanged("MaxQuandImport");
                }
            }
        }

        #endregion

        #region private methods

        private void Enter()
        {
            if (RequestSearch != null)
            {
                RequestSearch();
            }
        }

        #endregion

        /// <summary>
        /// The supplier part comes from m_FournisseurCollection and is an empty string when that
        /// selection is null or has no value.
        /// </summary>
        protected override void GetSearchExpressionText(StringBuilder sb)
        {
            SearchExpressionUtils.AddNameValueIf(sb, @"Fichier", Fichier);
            SearchExpressionUtils.AddNameValueIf(sb, @"EAN", EAN);
            SearchExpressionUtils.AddNameValueIf(sb, @"Fournisseur ", (m_FournisseurCollection == null) || (m_FournisseurCollection.HasValue == false) ? String.Empty : m_FournisseurCollection.Content.ToString());
            SearchExpressionUtils.AddNameDateRangeIf(sb, @"Date entrée/saisie", MinQuandImport, MaxQuandImport);
        }

        #region Overrides

        /// <summary>
        /// Checks the parsed IdFichier, not the Fichier text, so text that leaves IdFichier null
        /// does not count. Suppliers are tested on FournisseurCollection only.
        /// </summary>
        protected override bool HasValueInternal
        {
            get
            {
                return 
                    m_Query.IdFichier.HasValue
                    || FournisseurCollection.HasValue
                    || MinQuandImport.HasValue
                    || MaxQuandImport.HasValue
                    || !string.IsNullOrEmpty(EAN);
            }
        }

        /// <summary>
        /// Second selection over the query's supplier ids, built from FF; null when the query had
        /// no supplier collection at construction.
        /// </summary>
        public CheckedIdCollectionViewModel<Fournisseur> m_FournisseurCollection { get; private set; }

        protected override void ReinitInternal()
        {
            // Goes through the setters, so the query is updated and each change is announced;
            // clearing Fichier also re-parses IdFichier.
            Fichier = string.Empty;
            FournisseurCollection.Clear();
            // Both collections wrap the query's supplier ids: the second one is cleared before the
            // default is checked, as clearing it after would remove the default too. This throws
            // if the constructor left m_FournisseurCollection null, that is, when the query had no
            // supplier collection.
            m_FournisseurCollection.Clear();
            // Same window as the constructor, but set through the properties so the change is
            // announced.
            MinQuandImport = DateTime.Now.Date.AddDays(-1);
            MaxQuandImport = DateTime.Now.Date.AddDays(1);
            EAN = string.Empty;

            // Afterwards FournisseurCollection has only sansFournisseur checked, unlike the
            // constructor's thirteen defaults in m_FournisseurCollection.
            var list = new Collection<Fournisseur> { Fournisseur.sansFournisseur };
            FournisseurCollection.SetCheckedIds(list);
        }

        protected override void ReinitInternal(FluxAutoQuery query)
        {
            // Copies the other query's supplier ids into FournisseurCollection;
            // m_FournisseurCollection is not touched here.
            CollectionUtils.AssignTo(query.FournisseurCollection, FournisseurCollection.IdCollection);
            MinQuandImport = query.QuandImport.Min;
            MaxQuandImport = query.QuandImport.Max;
            // Turns the id back into text, which the Fichier setter parses again into
            // m_Query.IdFichier.
            Fichier = FluxAutoFichier.NoCalipseIf(query.IdFichier);
            EAN = query.EAN;
                       
        }

        #endregion

    }
}
