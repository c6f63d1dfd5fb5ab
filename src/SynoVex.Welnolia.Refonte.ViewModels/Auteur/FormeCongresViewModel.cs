/*
 * Edits one congress name form, which is either a congress alone or a congress under a
 * collectivity with a territory, up to three name levels and their qualifier lists. Property
 * setters write straight into the underlying CongresFormeData and raise change notifications, and
 * each edit that feeds the displayed text also refreshes the two composed strings, FormeNormee and
 * FormeNominale. Four QualificatifsViewModel children hold the qualifier lists, and their own
 * change events are forwarded upward. BeginEdit snapshots the fields, EndEdit clears unused
 * collectivity data and trims, and CancelEdit restores the snapshot. RechercherCollectivite fills
 * the collectivity part from a form loaded through a domain service.
 */
using System;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class FormeCongresViewModel : FormesListViewModel.FormeViewModel, System.ComponentModel.IDataErrorInfo, System.ComponentModel.IEditableObject
    {
        #region Backup Properties
        /// <summary>
        /// Snapshot taken by BeginEdit and written back by CancelEdit; it only holds meaningful
        /// values once BeginEdit has run, and before that it holds null and false. Qualifiers are
        /// not stored here, because each QualificatifsViewModel handles its own edit cycle.
        /// </summary>
        private string m_BackupTerritoire;
        private string m_BackupLibelle;
        private string m_BackupArticle;
        private bool m_BackupMaintienArticle;
        private bool m_BackupVisible;
        private string m_BackupLibelleS;
        private bool m_BackupVisibleS;
        private string m_BackupLibelleSS;
        private bool m_BackupVisibleSS;
        private string m_BackupLibelleCongres;
        private string m_BackupArticleCongres;
        #endregion

        #region Properties
        /// <summary>
        /// Set once in the constructor from the first name entry and changed after that only
        /// through DeCollectivite; it decides which fields are composed, validated, focused and
        /// cleared.
        /// </summary>
        private bool m_DeCollectivite;
        /// <summary>
        /// One qualifier list per level: the collectivity, sub-collectivity and
        /// sub-sub-collectivity names (Noms[0], [1], [2]) and the congress, each bound to the
        /// matching model collection.
        /// </summary>
        private QualificatifsViewModel m_Qualificatifs;
        private QualificatifsViewModel m_QualificatifsS;
        private QualificatifsViewModel m_QualificatifsSS;
        private QualificatifsViewModel m_QualificatifsCongres;
        #endregion

        #region Commands

        /// <summary>
        /// Bound to the search action, which fills the collectivity fields from a collectivity
        /// picked in a dialog.
        /// </summary>
        public System.Windows.Input.ICommand RechercherCommand { get; private set; }
        

        #endregion

        /// <summary>
        /// Requires ExtModel.Noms to hold at least three entries, since indexes 0 to 2 are read
        /// here and in most members below.
        /// </summary>
        public FormeCongresViewModel(CongresFormeData model, FormesListViewModel parentViewModel = null) : 
            base(model, parentViewModel)
        {

            RechercherCommand = new DelegateCommand(RechercherCollectivite);

            // A form opens in collectivity mode when its first name entry is not empty according
            // to IsEmpty, so a congress saved with a collectivity reopens with those fields shown.
            m_DeCollectivite = !ExtModel.Noms[0].IsEmpty();
            // The three name levels use the collectivity category and the congress list uses the
            // congress category, and each list wraps the model's own qualifier collection.
            m_Qualificatifs = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCollectivite, ExtModel.Noms[0].Qualificatifs);
            m_Qualificatifs.PropertyChanged += Qualificatifs_PropertyChanged;
            m_QualificatifsS = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCollectivite, ExtModel.Noms[1].Qualificatifs);
            m_QualificatifsS.PropertyChanged += QualificatifsSous_PropertyChanged;
            m_QualificatifsSS = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCollectivite, ExtModel.Noms[2].Qualificatifs);
            m_QualificatifsSS.PropertyChanged += QualificatifsSousSous_PropertyChanged;
            m_QualificatifsCongres = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCongres, ExtModel.Congres.Qualificatifs);
            m_QualificatifsCongres.PropertyChanged += QualificatifsCongres_PropertyChanged;
            // Has to run after m_DeCollectivite is set, because that flag decides which field gets
            // focus.
            FocusMainField();
        }

        /// <summary>
        /// Typed view of the base Model; the constructor takes a CongresFormeData, so the cast
        /// holds for models passed through it.
        /// </summary>
        public CongresFormeData ExtModel
        {
            get { return (CongresFormeData)Model; }
        }

        /// <summary>
        /// Both composed strings are computed on read, so notifying them is all that is needed for
        /// the view to rebuild them.
        /// </summary>
        private void FormeChanged()
        {
            OnPropertyChanged("FormeNormee");
            OnPropertyChanged("FormeNominale");
        }

        #region CollectiviteProperties
        public bool DeCollectivite
        {
            get { return m_DeCollectivite; }
            set
            {
                // Toggling the mode changes the composed text and which labels are required, so
                // the labels are re-notified to make bound validation run again.
                if (m_DeCollectivite != value)
                {
                    m_DeCollectivite = value;
                    OnPropertyChanged("DeCollectivite");
                    OnPropertyChanged("Libelle");
                    OnPropertyChanged("LibelleS");
                    OnPropertyChanged("LibelleSS");
                    OnPropertyChanged("LibelleCongres");
                    OnPropertyChanged("FormeNormee");
                    // The focus change is queued on the application dispatcher rather than run
                    // inline, so it happens after the current change has been handled.
                    UIVisualizerService.ApplicationDispatcherBeginInvoke(new Action(() => FocusMainField()));
                }
            }
        }

        public string Territoire
        {
            get { return ExtModel.Territoire; }
            set
            {
                // Like most setters here, an unchanged value raises nothing, so only real edits
                // refresh the composed forms.
                if (ExtModel.Territoire != value)
                {
                    ExtModel.Territoire = value;
                    OnPropertyChanged("Territoire");
                    FormeChanged();
                }
            }
        }

        public string Libelle
        {
            get { return ExtModel.Noms[0].Libelle; }
            set
            {
                if (ExtModel.Noms[0].Libelle != value)
                {
                    ExtModel.Noms[0].Libelle = value;
                    OnPropertyChanged("Libelle");
                    FormeChanged();
                }
            }
        }

        /// <summary>
        /// Focus flag for the collectivity label field; it only raises a notification when its
        /// value changes.
        /// </summary>
        private bool m_IsLibelleFocused;

        public bool IsLibelleFocused
        {
            get { return m_IsLibelleFocused; }
            set
            {
                if (value != m_IsLibelleFocused)
                {
                    m_IsLibelleFocused = value;
                    OnPropertyChanged("IsLibelleFocused");
                }
            }
        }

        public string Article
        {
            get { return ExtModel.Noms[0].Article; }
            set
            {
                if (ExtModel.Noms[0].Article != value)
                {
                    ExtModel.Noms[0].Article = value;
                    OnPropertyChanged("Article");
                    FormeChanged();
                }
            }
        }

        public bool MaintienArticle
        {
            get { return ExtModel.Noms[0].MaintienArticle; }
            set
            {
                if (ExtModel.Noms[0].MaintienArticle != value)
                {
                    ExtModel.Noms[0].MaintienArticle = value;
                    OnPropertyChanged("MaintienArticle");
                    FormeChanged();
                }
            }
        }

        public bool Visible
        {
            get { return ExtModel.Noms[0].Visible; }
            set
            {
                if (ExtModel.Noms[0].Visible != value)
                {
                    ExtModel.Noms[0].Visible = value;
                    OnPropertyChanged("Visible");
                    // LibelleS is re-notified because its required check in the indexer depends on
                    // Visible: once the main label is hidden, the sub-collectivity label becomes
                    // mandatory.
                    OnPropertyChanged("LibelleS");
                    FormeChanged();
                }
            }
        }

        public string LibelleS
        {
            get { return ExtModel.Noms[1].Libelle; }
            set
            {
                if (ExtModel.Noms[1].Libelle != value)
                {
                    ExtModel.Noms[1].Libelle = value;
                    OnPropertyChanged("LibelleS");
                    FormeChanged();
                }
            }
        }

        public bool VisibleS
        {
            get { return ExtModel.Noms[1].Visible; }
            set
            {
                if (ExtModel.Noms[1].Visible != value)
                {
                    ExtModel.Noms[1].Visible = value;
                    OnPropertyChanged("VisibleS");
                    FormeChanged();
                }
            }
        }

        public string LibelleSS
        {
            get { return ExtModel.Noms[2].Libelle; }
            set
            {
                if (ExtModel.Noms[2].Libelle != value)
                {
                    ExtModel.Noms[2].Libelle = value;
                    OnPropertyChanged("LibelleSS");
                    FormeChanged();
                }
            }
        }

        public bool VisibleSS
        {
            get { return ExtModel.Noms[2].Visible; }
            set
            {
                if (ExtModel.Noms[2].Visible != value)
                {
                    ExtModel.Noms[2].Visible = value;
                    OnPropertyChanged("VisibleSS");
                    FormeChanged();
                }
            }
        }

        public string LibelleCongres
        {
            get { return ExtModel.Congres.Libelle; }
            set
            {
                if (ExtModel.Congres.Libelle != value)
                {
                    ExtModel.Congres.Libelle = value;
                    // Only FormeNormee is notified here, not FormeNominale, unlike the
                    // collectivity fields, which go through FormeChanged.
                    OnPropertyChanged("LibelleCongres");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }

        private bool m_IsLibelleCongresFocused;
        public bool IsLibelleCongresFocused
        {
            get { return m_IsLibelleCongresFocused; }
            set
            {
                if (value != m_IsLibelleCongresFocused)
                {
                    m_IsLibelleCongresFocused = value;
                    OnPropertyChanged("IsLibelleCongresFocused");
                }
            }
        }

        /// <summary>
        /// Focus goes to the collectivity label in collectivity mode and to the congress label
        /// otherwise. Setting a flag that is already true raises no notification.
        /// </summary>
        public override void FocusMainField()
        {
            if (m_DeCollectivite)
            {
                IsLibelleFocused = true;
            }
            else
            {
                IsLibelleCongresFocused = true;
            }
        }

        public string ArticleCongres
        {
            get { return ExtModel.Congres.Article; }
            set
            {
                if (ExtModel.Congres.Article != value)
                {
                    ExtModel.Congres.Article = value;
                    OnPropertyChanged("ArticleCongres");
                    OnPropertyChanged("FormeNormee");
                }
            }
        }
        #endregion


        /// <summary>
        /// Builds the display form from segments that each end with ". ": territory, then each
        /// visible non-empty name level with its optional article and qualifiers, then the
        /// congress. Example: Territoire "T", Libelle "L" with qualifiers X and Y, LibelleCongres
        /// "C" and an empty ArticleCongres give "T. L (X ; Y). C. ", and after the final two
        /// characters are cut this becomes "T. L (X ; Y). C".
        /// </summary>
        public override string FormeNormee
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // In congress-only mode every collectivity field is skipped, even if it still
                // holds text; EndEdit clears those fields later.
                if (DeCollectivite)
                {
                    // Territoire
                    if (!String.IsNullOrEmpty(Territoire))
                    {
                        builder.Append(Territoire);
                        builder.Append(". ");
                    }

                    if (Visible && !String.IsNullOrEmpty(Libelle))
                    {
                        // The article is written only when MaintienArticle is set, so a filled-in
                        // article can stay out of the composed text.
                        if (!String.IsNullOrEmpty(Article) && MaintienArticle)
                        {
                            builder.Append(Article);
                            builder.AppendSpaceIf();
                        }
                        builder.Append(Libelle);

                        // Each qualifier gets " ; " after it, and the last three characters are
                        // then removed, so X and Y give "(X ; Y)". The Count check keeps the
                        // removal from running on an empty list.
                        if (Qualificatifs != null && Qualificatifs.QualificatifsList.Count != 0)
                        {
                            builder.Append(" (");
                            foreach (QualificatifViewModel qualificatifViewModel in Qualificatifs.QualificatifsList)
                            {
                                builder.Append(qualificatifViewModel.Texte).Append(" ; ");
                            }

                            builder.Remove(builder.Length - 3, 3);
                            builder.Append(')');
                        }

                        builder.Append(". ");
                    }
                    if (VisibleS && !String.IsNullOrEmpty(LibelleS))
                    {
                        builder.Append(LibelleS);
                        if (QualificatifsS != null && QualificatifsS.QualificatifsList.Count != 0)
                        {
                            builder.Append(" (");
                            foreach (QualificatifViewModel qualificatifViewModel in QualificatifsS.QualificatifsList)
                            {
                                builder.Append(qualificatifViewModel.Texte).Append(" ; ");
                            }

                            builder.Remove(builder.Length - 3, 3);
                            builder.Append(')');
                        }
                        builder.Append(". ");
                    }
                    if (VisibleSS && !String.IsNullOrEmpty(LibelleSS))
                    {
                        builder.Append(LibelleSS);
                        if (QualificatifsSS != null && QualificatifsSS.QualificatifsList.Count != 0)
                        {
                            builder.Append(" (");
                            foreach (QualificatifViewModel qualificatifViewModel in QualificatifsSS.QualificatifsList)
                            {
                                builder.Append(qualificatifViewModel.Texte).Append(" ; ");
                            }

                            builder.Remove(builder.Length - 3, 3);
                            builder.Append(')');
                        }
                        builder.Append(". ");
                    }

                    
                }

                // Congres
                if (!String.IsNullOrEmpty(LibelleCongres))
                {
                    // Append with a null or empty article adds nothing, so the congress label then
                    // starts the segment directly.
                    builder.Append(ArticleCongres);
                    if (!String.IsNullOrEmpty(ArticleCongres))
                    {
                        builder.AppendSpaceIf();
                    }
                    builder.Append(LibelleCongres);
                    if (QualificatifsCongres != null && QualificatifsCongres.QualificatifsList.Count != 0)
                    {
                        builder.Append(" (");
                        foreach (QualificatifViewModel qualificatifViewModel in QualificatifsCongres.QualificatifsList)
                        {
                            builder.Append(qualificatifViewModel.Texte).Append(" ; ");
                        }

                        builder.Remove(builder.Length - 3, 3);
                        builder.Append(')');
                    }
                    builder.Append(". ");
                }

                // Every segment ends with ". ", so removing two characters drops only the last
                // separator; an empty builder is left as it is.
                if (builder.Length > 0)
                {
                    builder.Remove(builder.Length - 2, 2);
                }

                // When no segment was produced, the stored FormeAuLong is shown instead; EndEdit
                // sets it to null on the model.
                if (builder.Length == 0 && !string.IsNullOrEmpty(FormeAuLong))
                {
                    builder.Append(FormeAuLong);
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// Same order and segment rules as FormeNormee, but without qualifiers and without the
        /// FormeAuLong fallback, so it returns an empty string when nothing is filled in.
        /// </summary>
        public override string FormeNominale
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                if (DeCollectivite)
                {
                    // Territoire
                    if (!String.IsNullOrEmpty(Territoire))
                    {
                        builder.Append(Territoire);
                        builder.Append(". ");
                    }

                    if (Visible && !String.IsNullOrEmpty(Libelle))
                    {
                        if (!String.IsNullOrEmpty(Article) && MaintienArticle)
                        {
                            builder.Append(Article);
                            builder.AppendSpaceIf();
                        }
                        builder.Append(Libelle);
                        builder.Append(". ");
                    }
                    if (VisibleS && !String.IsNullOrEmpty(LibelleS))
                    {
                        builder.Append(LibelleS);
                        builder.Append(". ");
                    }
                    if (VisibleSS && !String.IsNullOrEmpty(LibelleSS))
                    {
                        builder.Append(LibelleSS);
                        builder.Append(". ");
                    }
                }

                // Congres
                if (!String.IsNullOrEmpty(LibelleCongres))
                {
                    builder.Append(ArticleCongres);
                    if (!String.IsNullOrEmpty(ArticleCongres))
                    {
                        builder.AppendSpaceIf();
                    }
                    builder.Append(LibelleCongres);
                    builder.Append(". ");
                }
                
                if (builder.Length > 0)
                {
                    builder.Remove(builder.Length - 2, 2);
                }
                return builder.ToString();

            }
        }

        #region Qualificatifs
        /// <summary>
        /// Any property change in a child list re-raises the matching Qualificatifs notification,
        /// but only a change of QualificatifsList recomposes the two forms. The three other
        /// handlers below follow the same rule for their own lists.
        /// </summary>
        private void Qualificatifs_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Qualificatifs");
            if (e.PropertyName == "QualificatifsList")
            {
                FormeChanged();
            }
        }

        private void QualificatifsSous_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("QualificatifsS");
            if (e.PropertyName == "QualificatifsList")
            {
                FormeChanged();
            }
        }

        private void QualificatifsSousSous_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("QualificatifsSS");
            if (e.PropertyName == "QualificatifsList")
            {
                FormeChanged();
            }
        }

        private void QualificatifsCongres_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("QualificatifsCongres");
            if (e.PropertyName == "QualificatifsList")
            {
                FormeChanged();
            }
        }

        public QualificatifsViewModel Qualificatifs
        {
            get { return m_Qualificatifs; }
        }

        public QualificatifsViewModel QualificatifsS
        {
            get { return m_QualificatifsS; }
        }

        public QualificatifsViewModel QualificatifsSS
        {
            get { return m_QualificatifsSS; }
        }

        public QualificatifsViewModel QualificatifsCongres
        {
            get { return m_QualificatifsCongres; }
        }
        #endregion

        #region Create
        /// <summary>
        /// The service is disposed when the using block ends, after the call returns the reference
        /// to the created entity.
        /// </summary>
        public EntiteReference CreateNow()
        {
            using (var service = ServiceFactory.CreateService<IAuteurDomainService>())
            {
                return service.Proxy.CreateCongresForme(ExtModel);
            }
        }

        private void RechercherCollectivite()
        {
            CollectiviteSearchViewModel model = new CollectiviteSearchViewModel();
            // The dialog result counts as accepted only when it is true; a null or false result,
            // or no selected entry, leaves the form untouched.
            bool? result = EditDialogViewModel.ExecuteDialog(
                "CollectiviteSearch",
                model, 
                "Rechercher une collectivité",
                1300, -1, false);
            if (result.HasValue && result.Value
                && model.AuteurLinkSearch.AuteurListData != null)
            {
                int idCollectivite = model.AuteurLinkSearch.AuteurListData.IdCollectivite;
                using (var service = ServiceFactory.CreateService<ICollectiviteDomainService>())
                {
                    AuteurFormesData collectiviteFormesData = service.Proxy.GetCollectiviteFormes(idCollectivite);
                    // The form under FormeAutoriteWelnolia is used when present, otherwise the one
                    // under FormeAutoriteObvoLio. The cast expects that form to be a
                    // CollectiviteFormeData.
                    var coll = (CollectiviteFormeData)(collectiviteFormesData.FormeAutoriteWelnolia ?? collectiviteFormesData.FormeAutoriteObvoLio);
                    // Values are copied through the public setters, so each change raises its own
                    // notification. DeCollectivite is not changed here, and the caller must keep
                    // the three name levels in the loaded form.
                    Territoire = coll.Territoire;
                    Libelle = coll.Noms[0].Libelle;
                    Article = coll.Noms[0].Article;
                    MaintienArticle = coll.Noms[0].MaintienArticle;
                    Visible = coll.Noms[0].Visible;
                    // Each level's list is emptied and then refilled, so the qualifiers are
                    // replaced rather than merged with the ones already there.
                    Qualificatifs.DeleteAll();
                    Qualificatifs.Add(coll.Noms[0].Qualificatifs);
                    LibelleS = coll.Noms[1].Libelle;
                    VisibleS = coll.Noms[1].Visible;
                    QualificatifsS.DeleteAll();
                    QualificatifsS.Add(coll.Noms[1].Qualificatifs);
                    LibelleSS = coll.Noms[2].Libelle;
                    VisibleSS = coll.Noms[2].Visible;
                    QualificatifsSS.DeleteAll();
                    QualificatifsSS.Add(coll.Noms[2].Qualificatifs);
                    // Forces a final refresh of both composed forms after all levels and qualifier
                    // lists have been replaced.
                    FormeChanged();
                }
                
            }
        }
        #endregion

        #region IDataErrorInfo Members
        /// <summary>
        /// Collects every failing rule as a separate line; an empty string means the form is valid
        /// under the IDataErrorInfo convention.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                if (String.IsNullOrEmpty(LibelleCongres))
                {
                    builder.AppendLine("Le libellé du congrès est obligatoire");
                }
                if (m_DeCollectivite && String.IsNullOrEmpty(Libelle))
                {
                    builder.AppendLine("Le libellé de collectivité est obligatoire");
                }
                // The sub-collectivity label is required only in collectivity mode when the main
                // label is hidden, so a hidden level-one name still leaves one visible name.
                if (m_DeCollectivite && !Visible && String.IsNullOrEmpty(LibelleS))
                {
                    builder.AppendLine("Le libellé de sous-collectivité est obligatoire");
                }

                return builder.ToString();

            }
        }

        /// <summary>
        /// Applies the same three rules as Error, each for its own property name, so a bound field
        /// shows only its own message.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                if (columnName == "LibelleCongres" && String.IsNullOrEmpty(LibelleCongres))
                {
                    builder.AppendLine("Le libellé du congrès est obligatoire");
                }
                if (columnName == "Libelle" && m_DeCollectivite && String.IsNullOrEmpty(Libelle))
                {
                    builder.AppendLine("Le libellé de collectivité est obligatoire");
                }
                if (columnName == "LibelleS" && m_DeCollectivite && !Visible && String.IsNullOrEmpty(LibelleS))
                {
                    builder.AppendLine("Le libellé de sous-collectivité est obligatoire");
                }

                return builder.ToString();

            }
        }
        #endregion

        #region IEditableObject implementation
        /// <summary>
        /// Copies the scalar fields before editing starts; CancelEdit depends on this having run
        /// first for the same edit.
        /// </summary>
        public void BeginEdit()
        {
            m_BackupTerritoire = ExtModel.Territoire; 
            m_BackupLibelle = ExtModel.Noms[0].Libelle;
            m_BackupArticle = ExtModel.Noms[0].Article;
            m_BackupMaintienArticle = ExtModel.Noms[0].MaintienArticle;
            m_BackupVisible = ExtModel.Noms[0].Visible;
            m_BackupLibelleS = ExtModel.Noms[1].Libelle;
            m_BackupVisibleS = ExtModel.Noms[1].Visible;
            m_BackupLibelleSS = ExtModel.Noms[2].Libelle;
            m_BackupVisibleSS = ExtModel.Noms[2].Visible;
            m_BackupLibelleCongres = ExtModel.Congres.Libelle;
            m_BackupArticleCongres = ExtModel.Congres.Article;

            // Each qualifier list keeps its own snapshot, which is why the four lists have to be
            // started, ended or cancelled together with the fields.
            Qualificatifs.BeginEdit();
            QualificatifsS.BeginEdit();
            QualificatifsSS.BeginEdit();
            QualificatifsCongres.BeginEdit();
        }

        public void EndEdit()
        {
            // In congress-only mode, the collectivity labels, article and qualifiers are cleared
            // so hidden data is not saved with the form. The setters used here also raise change
            // notifications.
            if (!DeCollectivite)
            {
                Libelle = String.Empty;
                Article = String.Empty;
                LibelleS = String.Empty;
                LibelleSS = String.Empty;
                Qualificatifs.DeleteAll();
                QualificatifsS.DeleteAll();
                QualificatifsSS.DeleteAll();
            }

            // Ne pas sauver l'état de la forme toute prête
            Model.FormeAuLong = null;
            // Supprimer le blancs en trop des libellés.
            ExtModel.Territoire = ExtModel.Territoire.Trim();
            // These trims write to the model directly and raise no notifications. Each string must
            // be non-null at this point, or Trim throws.
            ExtModel.Noms[0].Libelle = ExtModel.Noms[0].Libelle.Trim();
            ExtModel.Noms[0].Article = ExtModel.Noms[0].Article.Trim();
            ExtModel.Noms[1].Libelle = ExtModel.Noms[1].Libelle.Trim();
            ExtModel.Noms[2].Libelle = ExtModel.Noms[2].Libelle.Trim();
            ExtModel.Congres.Libelle = ExtModel.Congres.Libelle.Trim();
            ExtModel.Congres.Article = ExtModel.Congres.Article.Trim();

            // The qualifier lists are committed last, after the clears above.
            Qualificatifs.EndEdit();
            QualificatifsS.EndEdit();
            QualificatifsSS.EndEdit();
            QualificatifsCongres.EndEdit();
        }

        public void CancelEdit()
        {
            // The restore writes the model directly and raises no property notifications, so bound
            // views only see the old values when they read them again.
            ExtModel.Territoire = m_BackupTerritoire;
            ExtModel.Noms[0].Libelle = m_BackupLibelle;
            ExtModel.Noms[0].Article = m_BackupArticle;
            ExtModel.Noms[0].MaintienArticle = m_BackupMaintienArticle;
            ExtModel.Noms[0].Visible = m_BackupVisible;
            ExtModel.Noms[1].Libelle = m_BackupLibelleS;
            ExtModel.Noms[1].Visible = m_BackupVisibleS;
            ExtModel.Noms[2].Libelle = m_BackupLibelleSS;
            ExtModel.Noms[2].Visible = m_BackupVisibleSS;
            ExtModel.Congres.Libelle = m_BackupLibelleCongres;
            ExtModel.Congres.Article = m_BackupArticleCongres;

            // Each child list restores its own snapshot from its matching BeginEdit.
            Qualificatifs.CancelEdit();
            QualificatifsS.CancelEdit();
            QualificatifsSS.CancelEdit();
            QualificatifsCongres.CancelEdit();
        }
        #endregion
    }
}
