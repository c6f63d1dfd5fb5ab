/*
 * Presents a series' appellations as a ranked, editable list of AppellationViewModel items, mixing
 * Welnolia appellations from the model with read-only entries built from ObvoLio strings. Reload
 * builds the items once from the constructor arguments, and the Model getter turns the current
 * list back into domain objects, dropping every ObvoLio entry. Add, Edit and Delete go through
 * dialogs or the base list, and each then raises a change for AppellationsPasséesList because that
 * view is filtered anew on each read. ObvoLio entries can be neither edited nor deleted.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class AppellationsViewModel : RankedListViewModel<AppellationViewModel>
    {
        /// <summary>
        /// Must be non-null, because Reload enumerates it without a check. The three string lists
        /// may be null.
        /// </summary>
        IList<Appellation> m_Model;
        IList<string> m_TitresObvoLio;
        IList<string> m_VariantesObvoLio;
        IList<string> m_TitresPrecedentsObvoLio;

        public AppellationsViewModel(IList<Appellation> model, IList<string> titresObvoLio, IList<string> variantesObvoLio, IList<string> titresPrecedentsObvoLio)
        {
            m_Model = model;
            m_TitresObvoLio = titresObvoLio;
            m_VariantesObvoLio = variantesObvoLio;
            m_TitresPrecedentsObvoLio = titresPrecedentsObvoLio;
            Reload();
        }

        /// <summary>
        /// A new filtered list is built on every read, so it is only up to date in the UI when a
        /// change for this property name has been raised.
        /// </summary>
        public IList<AppellationViewModel> AppellationsPasséesList
        {
            get { return List.Where(avm => avm.IdTypeAppellation == Constants.Serie.TypeAppellation.IdPasse).ToList(); }
        }

        void Reload()
        {
            List.Clear();

            // ObvoLio titles and variants share one combined entry, created when either list is
            // non-null. It goes first, then the model appellations in their order, then one entry
            // per previous ObvoLio title.
            if (m_TitresObvoLio != null || m_VariantesObvoLio != null)
                List.Add(new AppellationViewModel(this, m_TitresObvoLio, m_VariantesObvoLio));

            foreach (var appellation in m_Model)
                List.Add(new AppellationViewModel(this, appellation));

            if (m_TitresPrecedentsObvoLio != null)
                foreach (string titrePrecedentObvoLio in m_TitresPrecedentsObvoLio)
                    List.Add(new AppellationViewModel(this, titrePrecedentObvoLio));

            OnPropertyChanged("AppellationsPasséesList");
        }

        /// <summary>
        /// Null only when the list is empty. Otherwise this builds a new list of the models of all
        /// non-ObvoLio entries in current order, so it is an empty list, not null, when only
        /// ObvoLio entries remain.
        /// </summary>
        public IList<Appellation> Model
        {
            get
            {
                if (List.Count == 0)
                {
                    return null;
                }
                else
                {
                    List<Appellation> appellationList = new List<Appellation>();
                    foreach (AppellationViewModel appellationViewModel in List)
                    {
                        if (appellationViewModel.IdSource != Constants.Global.Source.ObvoLio.GetId())
                            appellationList.Add(appellationViewModel.Model);
                    }
                    return appellationList;
                }
            }
        }

        /// <summary>
        /// True when some entry comes from the Welnolia source and has the active appellation type.
        /// ObvoLio entries never count.
        /// </summary>
        public bool ExistAppellationActiveWelnolia()
        {
            return List.Any(a => a.IdSource == Constants.Global.Source.Welnolia.GetId() && a.IdTypeAppellation == Constants.Serie.TypeAppellation.IdActif);
        }

        public override bool CanAdd
        {
            get
            {
                return true;
            }
        }

        protected override void Add()
        {
            // The constructor argument depends on whether an active Welnolia appellation is
            // already present.
            var appellation = ExistAppellationActiveWelnolia() ? new Appellation(2) : new Appellation(1);
            AppellationViewModel newAppellationViewModel = new AppellationViewModel(this, appellation);

            // GetValueOrDefault turns a null dialog result into false, so cancelling or closing
            // the dialog adds nothing.
            if (newAppellationViewModel.ExecuteDialog("SerieAppellation", "DialogWindow", "Ajout d'une appellation").GetValueOrDefault())
            {
                Add(newAppellationViewModel);
                OnPropertyChanged("AppellationsPasséesList");
            }
        }

        /// <summary>
        /// Null and ObvoLio-sourced items are refused. CanDelete applies the same rule, so imported
        /// entries stay read-only.
        /// </summary>
        protected override bool CanEdit(AppellationViewModel item)
        {
            if (item == null)
                return false;

            if (item.IdSource == Constants.Global.Source.ObvoLio.GetId())
                return false;

            return true;
        }

        protected override void Edit(AppellationViewModel item)
        {
            if (item.ExecuteDialog("SerieAppellation", "DialogWindow", "Edition d'une appellation").GetValueOrDefault())
            {
                // The edited item is already in the list, so only change signals are needed: one
                // for the whole list and one for the filtered past view.
                SignalChanged();
                OnPropertyChanged("AppellationsPasséesList");
            }
        }

        protected override bool CanDelete(AppellationViewModel item)
        {
            if (item == null)
                return false;

            if (item.IdSource == Constants.Global.Source.ObvoLio.GetId())
                return false;

            return true;
        }

        protected override void Delete(AppellationViewModel item)
        {
            base.Delete(item);
            OnPropertyChanged("AppellationsPasséesList");
        }
    }
}
