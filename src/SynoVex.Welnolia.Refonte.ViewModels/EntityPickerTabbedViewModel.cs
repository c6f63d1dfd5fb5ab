/*
 * Builds the tabs of an entity picker from a list of entity type ids: at most one tab each for
 * companies, series and recordings, always in that order whatever the input order. The first tab
 * built is selected at construction, and GetSelected answers from the selected tab's picker.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Serie;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class EntityPickerTabbedViewModel
        : ViewModelBase
    {
        /// <summary>
        /// Describes one tab: its label, its tooltip and the picker it shows.
        /// </summary>
        public class CommonEntitePickerViewModel
            : ViewModelBase
        {
            public String Title { get; set; }

            public String ToolTip { get; set; }

            public EntityPickerViewModel EntitePicker { get; set; }
        }

        public List<CommonEntitePickerViewModel> EntitePickerList { get; private set; }

        private CommonEntitePickerViewModel m_SelectedEntitePicker;

        public CommonEntitePickerViewModel SelectedEntitePicker
        {
            get
            {
                return m_SelectedEntitePicker;
            }
            set
            {
                // Raises only on an actual change.
                if (value != m_SelectedEntitePicker)
                {
                    m_SelectedEntitePicker = value;
                    OnPropertyChanged(() => SelectedEntitePicker);
                }
            }
        }

        public IEnumerable<EntiteReferenceLibelle> GetSelected()
        {
            // Results come only from the selected tab's picker; choices made in other tabs are not
            // included.
            return SelectedEntitePicker.EntitePicker.GetSelected();
        }

        /// <summary>
        /// Defaults to multiple selection.
        /// </summary>
        public EntityPickerTabbedViewModel(IEnumerable<Byte> idTypeEntiteList)
            : this(idTypeEntiteList, false)
        {
        }

        /// <summary>
        /// isSingleSelect is passed to the picker of every tab, and each picker is built with a
        /// null first argument.
        /// </summary>
        public EntityPickerTabbedViewModel(IEnumerable<Byte> idTypeEntiteList, Boolean isSingleSelect)
        {
            EntitePickerList = new List<CommonEntitePickerViewModel>();

            Boolean hasSociete = false;
            Boolean hasSerie = false;
            Boolean hasEnregistrement = false;

            foreach (Byte idTypeEntite in idTypeEntiteList)
            {
                // The company types (acteur juridique to marque) all map to the single company tab, and repeated ids add no extra tab.
                // Any other id throws.
                switch (idTypeEntite)
                {
                    case Constants.Global.TypeEntite.IdActeurJuridique:
                    case Constants.Global.TypeEntite.IdDepartementCommercial:
                    case Constants.Global.TypeEntite.IdDepartementEditorial:
                    case Constants.Global.TypeEntite.IdMarque:
                        hasSociete = true;
                        break;

                    case Constants.Global.TypeEntite.IdSerie:
                        hasSerie = true;
                        break;

                    case Constants.Global.TypeEntite.IdEnregistrement:
                        hasEnregistrement = true;
                        break;

                    default:
                        throw new NotImplementedException();
                }
            }

            // Note: Pas besoin des tooltips pour ce genre de picker

            if (hasSociete)
            {
                // Tabs are added in a fixed order, so the company tab comes first whenever any
                // company type was asked for.
                EntitePickerList.Add(new CommonEntitePickerViewModel()
                {
                    Title = "S_ociété",
                    EntitePicker = (new SocietePickerViewModel(null, isSingleSelect)),
                });
            }

            if (hasSerie)
            {
                EntitePickerList.Add(new CommonEntitePickerViewModel()
                {
                    Title = "_Série",
                    EntitePicker = new SeriePickerViewModel(null, isSingleSelect),
                });
            }

            if (hasEnregistrement)
            {
                EntitePickerList.Add(new CommonEntitePickerViewModel()
                {
                    Title = "_Enregistrement",
                    EntitePicker = new EnregistrementPickerViewModel(null, isSingleSelect),
                });
            }

            // An empty id list builds no tab and throws here, so construction never ends without a
            // selected tab.
            if (EntitePickerList.Count == 0)
                throw new InvalidOperationException();

            SelectedEntitePicker = EntitePickerList[0];
        }
    }
}
