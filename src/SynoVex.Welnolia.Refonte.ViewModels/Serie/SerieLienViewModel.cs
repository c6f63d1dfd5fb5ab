/*
 * Edits one link from a series to another series by wrapping a SerieLien model and exposing its
 * fields as properties that raise change notifications. A child SearchOrCreateNewSerieViewModel
 * picks the linked series, and its change events are re-raised here as "SerieLink" changes.
 * BeginEdit forwards to the child and snapshots the model into m_BackupModel, and CancelEdit
 * copies that snapshot back, so BeginEdit has to run before CancelEdit. EndEdit takes the child's
 * selected series (ISSN, normalized title, id), marks the Welnolia source, and asks the series
 * domain service for the collection level counts. IDataErrorInfo validation decides when
 * CloseDialogCommand can run.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class SerieLienViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
    {
        /// <summary>
        /// Set by BeginEdit and read by CancelEdit; it stays null until the first BeginEdit.
        /// </summary>
        private SerieLien m_BackupModel;

        /// <summary>
        /// A null model starts a new link. The search or creation of the linked series is kept to
        /// the given brands, to collections when onlyCollection, and offers idsPropositions.
        /// </summary>
        public SerieLienViewModel(SerieLien model, IEnumerable<EntiteReferenceLibelle> marques, bool onlyCollection, HashSet<int> idsPropositions)
        {
            // A null model is replaced by a new SerieLien, so every property getter below can read
            // Model without a null check.
            Model = model ?? new SerieLien();
            TypeLiaisonList = InstanceData.Instance.Serie.TypeLiaisonList;
            SerieLink = new SearchOrCreateNewSerieViewModel(marques, onlyCollection, idsPropositions);
            // Any change in the child, whatever its property name, is re-raised as "SerieLink", so
            // bindings on SerieLink and on the errors it feeds are refreshed.
            SerieLink.PropertyChanged += SerieLink_PropertyChanged;
            // The command ends the dialog with true and can execute only while Error is empty.
            CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), CanCloseDialog);
        }

        public ICommand CloseDialogCommand
        {
            get;
            private set;
        }

        public SerieLien Model
        {
            get;
            private set;
        }

        public SearchOrCreateNewSerieViewModel SerieLink
        {
            get;
            private set;
        }

        public IList<IdLibelle<short>> TypeLiaisonList
        {
            get;
            private set;
        }

        private void SerieLink_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("SerieLink");
        }

        public short IdTypeLiaison
        {
            get
            {
                return Model.IdTypeLiaison;
            }
            set
            {
                var value_ = value;
                // A notification is raised only on a real change, and TypeLiaison is raised too
                // because its label is derived from this id.
                if (value_ != Model.IdTypeLiaison)
                {
                    Model.IdTypeLiaison = value_;
                    this.OnPropertyChanged("IdTypeLiaison");
                    this.OnPropertyChanged("TypeLiaison");
                }
            }
        }

        public string TypeLiaison
        {
            get
            {
                SerieTableData serieTableData = InstanceData.Instance.Serie;
                // The label is looked up from the current id in the shared series table data each
                // time it is read.
                return serieTableData.GetTypeLiaison(IdTypeLiaison);
            }
        }

        public byte IdSource
        {
            get
            {
                return Model.IdSource;
            }
            set
            {
                var value_ = value;
                if (value_ != Model.IdSource)
                {
                    Model.IdSource = value_;
                    this.OnPropertyChanged("IdSource");
                }
            }
        }

        public int IdSerieLie
        {
            get 
            {
                return Model.IdSerieLie;
            }
            set
            {
                var value_ = value;
                if (value_ != Model.IdSerieLie)
                {
                    Model.IdSerieLie = value_;
                    this.OnPropertyChanged("IdSerieLie");
                }
            }
        }

        public string Source
        {
            get
            {
                // The cast to GlobalTableData is what gives access to GetSource for turning the id
                // into a label.
                var globalTableData = (GlobalTableData)InstanceData.Instance.Global;
                return globalTableData.GetSource(IdSource);
            }
        }

        public string ISSN
        {
            get
            {
                return Model.ISSN;
            }
            set
            {
                if (value != ISSN)
                {
                    Model.ISSN = value;
                    this.OnPropertyChanged("ISSN");
                }
            }
        }

        public string Titre
        {
            get
            {
                // Titre reads and writes the model's TitreAutorite field.
                return Model.TitreAutorite;
            }
            set
            {
                if (value != Titre)
                {
                    Model.TitreAutorite = value;
                    this.OnPropertyChanged("Titre");
                }
            }
        }

        public void BeginEdit()
        {
            SerieLink.BeginEdit();
            // A fresh SerieLien receives a copy of the model's values, so later edits through the
            // properties leave the snapshot as it was taken.
            m_BackupModel = new SerieLien();
            this.Model.CopyTo(m_BackupModel);
        }

        public void CancelEdit()
        {
            SerieLink.CancelEdit();
            // Restores every field of the snapshot into the live model, then raises the
            // per-property change notifications so bindings show the restored values.
            m_BackupModel.CopyTo(this.Model);
            this.OnPropertyChanged("IdTypeLiaison");
            this.OnPropertyChanged("TypeLiaison");
            this.OnPropertyChanged("IdSource");
            this.OnPropertyChanged("Source");
            this.OnPropertyChanged("IdSerieLie");
            this.OnPropertyChanged("ISSN");
            this.OnPropertyChanged("Titre");
        }

        public void EndEdit()
        {
            SerieLink.EndEdit();
            // If the child holds no selected series, the model keeps its current values and no
            // service call is made.
            if (SerieLink.SerieListData != null)
            {
                SerieListData serieListData = SerieLink.SerieListData;
                // Every linked series taken from the search is marked with the Welnolia source id;
                // the source label follows from it through Source.
                IdSource = SynoVex.Welnolia.Refonte.Constants.Global.Source.Welnolia.GetId();
                ISSN = serieListData.ISSN;
                Titre = serieListData.TitreNorme;
                // IdSerieLie is set before the call below because the service query uses it.
                IdSerieLie = serieListData.EntiteReference.Id;

                using (ServiceHolder<ISerieDomainService> serieDomainServiceHolder =
                    ServiceFactory.CreateService<ISerieDomainService>())
                {
                    // Only the two level counts are copied from the result, and they go straight
                    // into the model without change notifications.
                    var result = serieDomainServiceHolder.Proxy.GetSerieLiens(IdSerieLie, true);
                    Model.NbNiveauCollection = result.NbNiveauCollection;
                    Model.NbNiveauSousCollection = result.NbNiveauSousCollection;
                }
            }
        }

        public string Error
        {
            get
            {
                var errorMessages = new StringBuilder();
                // Only the SerieLink and IdTypeLiaison columns feed this summary, so only they
                // decide whether the dialog can close.
                errorMessages.AppendLineIf(this["SerieLink"]);
                errorMessages.AppendLineIf(this["IdTypeLiaison"]);
                return errorMessages.ToString();
            }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "SerieLink")
                {
                    // The SerieLink column reports the child's own Error and returns null when
                    // that is empty.
                    string result = SerieLink.Error;
                    if (!string.IsNullOrEmpty(result))
                        return result;
                }

                if (columnName == "IdSerieLie")
                {
                    if (IdSerieLie == 0)
                        return "Identifiant de la sérié liée obligatoire";
                }

                if (columnName == "IdTypeLiaison")
                {
                    // A new model has IdTypeLiaison 0, which fails this check until a link type is
                    // chosen.
                    if (IdTypeLiaison <= 0)
                        return "Type de liaison obligatoire";
                }

                return null;
            }
        }

        private bool CanCloseDialog()
        {
            return string.IsNullOrEmpty(Error);
        }
    }
}
