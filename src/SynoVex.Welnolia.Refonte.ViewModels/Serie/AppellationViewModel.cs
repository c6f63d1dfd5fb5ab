/*
 * Backs one row of a series' name list. The source id set in each constructor decides which
 * backing data every display property reads: the wrapped Appellation, or the ObvoLio strings. For
 * local rows, titles and variants live in child view models. Their change events are raised again
 * on this row as "Titre" and "Variantes", so list columns built from them refresh. Editing follows
 * the IEditableObject cycle: BeginEdit snapshots the type and dates and passes the call on to the
 * children, then CancelEdit restores or EndEdit commits. Validation requires a non-empty title,
 * and the dialog's OK command is enabled only while that holds.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
    using SynoVex.Welnolia.Refonte.Constants.Extensions;
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
    using SynoVex.Welnolia.Refonte.Shared.TableData;
    using SynoVex.Utility.Extensions;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Windows.Input;
    using SynoVex.Welnolia.Refonte.Constants.Global;


    /// <summary>
    /// One line in a series' name list. It is either a local (Calipse) Appellation with editable
    /// titles, variants, type and dates, or a ObvoLio entry that holds only display strings.
    /// </summary>
    public class AppellationViewModel : RankedListItemViewModel<AppellationsViewModel>, IDataErrorInfo, IEditableObject
    {
        /// <summary>
        /// Set once in each constructor and never changed afterwards. Each property that reads it
        /// uses it to choose between the model and the ObvoLio fields.
        /// </summary>
        private byte m_IdSource;
        private Appellation m_Model;
        private string m_AppellationObvoLio;
        private string m_VarianteObvoLio;
        /// <summary>
        /// The type shown for ObvoLio rows. The string constructor sets it to 2 and the list
        /// constructor sets it to 1.
        /// </summary>
        private byte m_TypeAppellationObvoLio = 1;
        private TitresListViewModel m_TitreViewModel;
        private VariantesViewModel m_VariantesViewModel;

        public AppellationViewModel(AppellationsViewModel parentViewModel, Appellation model)
            : base(parentViewModel)
        {
            m_Model = model;
            m_IdSource = SynoVex.Welnolia.Refonte.Constants.Global.Source.Welnolia.GetId();
            // The title editor works on the model's own Titre. The Model getter writes the
            // editor's Model back before returning.
            m_TitreViewModel = new TitresListViewModel(m_Model.Titre, "Appellations :", "Ajouter un titre");
            m_TitreViewModel.PropertyChanged += TitreViewModel_PropertyChanged;

            m_VariantesViewModel = new VariantesViewModel(m_Model.Variantes);
            m_VariantesViewModel.PropertyChanged += VariantesViewModel_PropertyChanged;
        }

        public AppellationViewModel(AppellationsViewModel parentViewModel, string appellationObvoLio)
            : base(parentViewModel)
        {
            m_AppellationObvoLio = appellationObvoLio;
            m_VarianteObvoLio = "";
            // The ObvoLio constructors leave m_Model and the child view models unset, so only the
            // properties that branch on source are meant to be read for such lines.
            m_TypeAppellationObvoLio = 2; // dans le cas des OBVOLIO, pour le libelleSeco, on force le type appellation à 2 (Populaire)
            m_IdSource = SynoVex.Welnolia.Refonte.Constants.Global.Source.ObvoLio.GetId();
        }

        /// <summary>
        /// Only the first title and the first variant are kept. Example: titles ["A","B"] with a
        /// null variant list give appellation "A" and variant "".
        /// </summary>
        public AppellationViewModel(AppellationsViewModel parentViewModel, IList<string> titresObvoLio, IList<string> variantesObvoLio)
            : base(parentViewModel)
        {
            m_AppellationObvoLio = "";
            m_VarianteObvoLio = "";

            if (titresObvoLio != null && titresObvoLio.Count > 0)
            {
                m_AppellationObvoLio = titresObvoLio[0];
            }
            if (variantesObvoLio != null && variantesObvoLio.Count > 0)
            {
                m_VarianteObvoLio = variantesObvoLio[0];
            }

            m_TypeAppellationObvoLio = 1;
            m_IdSource = SynoVex.Welnolia.Refonte.Constants.Global.Source.ObvoLio.GetId();
        }

        /// <summary>
        /// ObvoLio lines give null, so callers building the list to save get nothing from them. For
        /// local lines, the child models are copied back into m_Model before it is returned.
        /// </summary>
        public Appellation Model
        {
            get
            {
                if (m_IdSource == SynoVex.Welnolia.Refonte.Constants.Global.Source.ObvoLio.GetId())
                {
                    return null;
                }

                m_Model.Titre = m_TitreViewModel.Model;
                m_Model.Variantes = m_VariantesViewModel.Model;
                return m_Model;
            }
        }

        private void VariantesViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("Variantes");
        }

        private void TitreViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("Titre");
        }

        /// <summary>
        /// Looks up the display label of the source id in the global table.
        /// </summary>
        public string Source
        {
            get { return InstanceData.Instance.Global.GetSource(m_IdSource); }
        }

        public byte IdSource
        {
            get { return m_IdSource; }
        }

        /// <summary>
        /// Local rows read the model's type, and ObvoLio rows read the stored ObvoLio type.
        /// </summary>
        public byte IdTypeAppellation
        {
            get
            {
                if (m_IdSource == SynoVex.Welnolia.Refonte.Constants.Global.Source.Welnolia.GetId())
                {
                    return m_Model.IdTypeAppellation;
                }
                else
                {
                    return m_TypeAppellationObvoLio;
                }
            }
            // Writes into m_Model without checking the source. Both notifications are raised
            // because the TypeAppellation label derives from this id.
            set
            {
                if (value != m_Model.IdTypeAppellation)
                {
                    m_Model.IdTypeAppellation = value;
                    this.OnPropertyChanged("IdTypeAppellation");
                    this.OnPropertyChanged("TypeAppellation");
                }
            }
        }


        /// <summary>
        /// Example: DateDebut "1990" with DateFin null gives "1990-", because string concatenation
        /// turns null into an empty string.
        /// </summary>
        public string DateForList
        {
            get
            {
                if (m_IdSource == SynoVex.Welnolia.Refonte.Constants.Global.Source.Welnolia.GetId())
                {
                    return m_Model.DateDebut + "-" + m_Model.DateFin;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// BeginEdit snapshots the date here, and CancelEdit restores it.
        /// </summary>
        private string m_BackupDateDebut;
        public string DateDebut
        {
            get
            {
                return m_Model.DateDebut;
            }
            set
            {
                if (value != m_Model.DateDebut)
                {
                    m_Model.DateDebut = value;
                    this.OnPropertyChanged("DateDebut");
                }
            }
        }

        private string m_BackupDateFin;
        public string DateFin
        {
            get
            {
                return m_Model.DateFin;
            }
            set
            {
                if (value != m_Model.DateFin)
                {
                    m_Model.DateFin = value;
                    this.OnPropertyChanged("DateFin");
                }
            }
        }


        public string TypeAppellation
        {
            get
            {
                if (m_IdSource == SynoVex.Welnolia.Refonte.Constants.Global.Source.Welnolia.GetId())
                {
                    return InstanceData.Instance.Serie.GetTypeAppellation(m_Model.IdTypeAppellation);
                }
                else
                {
                    return InstanceData.Instance.Serie.GetTypeAppellation(m_TypeAppellationObvoLio);
                }
            }
        }

        public IList<SynoVex.Welnolia.Refonte.DataContracts.IdLibelle<byte>> TypeAppellationList
        {
            get
            {
                // Type 1 is taken out of the choices when the parent's
                // ExistAppellationActiveWelnolia is true. A line that already has type 1 keeps it
                // in its list, so its current value can still be shown.
                if (IdTypeAppellation == Constants.Serie.TypeAppellation.IdActif || !ParentViewModel.ExistAppellationActiveWelnolia())
                {
                    return InstanceData.Instance.Serie.TypeAppellationList;
                }
                else
                {
                    // Returns a new filtered copy on each read. Example: with ids {IdActif, 2, 3}
                    // and an active local appellation already present, a row of type 2 is offered
                    // {2, 3}.
                    return InstanceData.Instance.Serie.TypeAppellationList.Where(a => a.Id != Constants.Serie.TypeAppellation.IdActif).ToList();
                }
            }
        }

        public string TitreForList
        {
            get
            {
                if (m_IdSource == SynoVex.Welnolia.Refonte.Constants.Global.Source.Welnolia.GetId())
                {
                    // Goes through the Model getter, so reading this also copies the child title
                    // and variant models back into m_Model before formatting.
                    return Model.Titre.TitreNorme();
                }
                else
                {
                    return m_AppellationObvoLio;
                }
            }
        }

        public TitresListViewModel Titre
        {
            get
            {
                return m_TitreViewModel;
            }
        }

        public string VariantesForList
        {
            get
            {
                if (m_IdSource == SynoVex.Welnolia.Refonte.Constants.Global.Source.ObvoLio.GetId())
                {
                    return m_VarianteObvoLio;
                }
                else
                {
                    // Joins the full labels of the variants with " - ". Example: "X" and "Y" give
                    // "X - Y", and no variants give "".
                    var sb = new StringBuilder();
                    foreach (VarianteViewModel vm in m_VariantesViewModel.List)
                    {
                        if (sb.Length > 0)
                            sb.Append(" - ");
                        sb.Append(vm.Content.LibelleComplet);
                    }
                    return sb.ToString();
                }
            }
        }

        public VariantesViewModel Variantes
        {
            get
            {
                return m_VariantesViewModel;
            }
        }

        #region IDataErrorInfo

        public string Error
        {
            get
            {
                // HasNoErrors, and through it CloseDialogCommand, is enabled only when this is
                // empty.
                return this.ConcatenatedColumnErrors("Titre");
            }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Titre":
                        // The only rule checked: a title must be present. Any other column reports
                        // no error.
                        return Titre.IsEmpty ? "Un titre est obligatoire" : null;

                    default:
                        return null;
                }
            }
        }

        #endregion

        #region IEditableObject

        public void BeginEdit()
        {
            // Only the type and the two dates are snapshotted on this row. Titles and variants
            // keep their own snapshots through their BeginEdit.
            m_BackupIdTypeAppellation = m_Model.IdTypeAppellation;
            m_BackupDateDebut = m_Model.DateDebut;
            m_BackupDateFin = m_Model.DateFin;
            m_TitreViewModel.BeginEdit();
            m_VariantesViewModel.BeginEdit();
        }

        public void CancelEdit()
        {
            // The model fields are assigned directly rather than through the property setters, so
            // this step raises no change notifications for them.
            m_Model.IdTypeAppellation = m_BackupIdTypeAppellation;
            m_Model.DateDebut = m_BackupDateDebut;
            m_Model.DateFin = m_BackupDateFin;
            m_TitreViewModel.CancelEdit();
            m_VariantesViewModel.CancelEdit();
        }

        public void EndEdit()
        {
            // Type and dates already live in m_Model, so only the children need to commit.
            m_TitreViewModel.EndEdit();
            m_VariantesViewModel.EndEdit();
        }

        #endregion

        #region ButtonCommand

        private ICommand m_CloseDialogCommand;

        /// <summary>
        /// OK of the "SerieAppellation" dialog (its window holds only Cancel): closes it with true
        /// while the line has no error.
        /// </summary>
        public ICommand CloseDialogCommand
        {
            // Built on first read and then reused. It ends the dialog with true and is enabled
            // only by HasNoErrors.
            get { return m_CloseDialogCommand ?? (m_CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), HasNoErrors)); }
        }

        /// <summary>
        /// BeginEdit holds the type id here for CancelEdit.
        /// </summary>
        private byte m_BackupIdTypeAppellation;
        #endregion
        bool HasNoErrors() { return string.IsNullOrEmpty(Error); }
    }
}
