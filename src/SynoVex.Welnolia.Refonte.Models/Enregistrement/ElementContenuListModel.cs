/*
 * Wraps an ElementsContenus object in an observable list of per-element models for editing, and
 * validates that list by reporting an element error. The constructor builds one
 * ElementContenuModel per source element. GetData passes those models' ElementContenu objects to
 * AssignTo on the source's ElementList and returns the source object.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement.ElementsContenus;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System.ComponentModel;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement
{
    public class ElementContenuListModel : ObservableObject, IDataErrorInfo
    {
        #region Data

        /// <summary>
        /// Kept so that GetData returns the same instance that was given to the constructor.
        /// </summary>
        private ElementsContenus m_ElementsContenus;

        #endregion

        #region Properties

        public ObservableCollection<ElementContenuModel> ElementContenuModelList { get; private set; }

        public int IdEnregistrement { get; private set; }

        public string Error
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Returns the first element's error, or null when every element is valid or the
                // list is empty.
                if (columnName == "ElementContenuModelList")
                {
                    return
                        (from ecm in ElementContenuModelList
                         select new { ecm, error = ecm.Error } into e
                         where e.error != null
                         select e.error).FirstOrDefault();
                }
                // Only ElementContenuModelList can be validated; any other column throws.
                throw new System.NotImplementedException();
            }
        }
        #endregion

        #region Construction / Initialization

        /// <summary>
        /// Call this after editing so that additions, removals and reordering in
        /// ElementContenuModelList are passed to AssignTo on the source list.
        /// </summary>
        public ElementsContenus GetData()
        {
            (from ecm in ElementContenuModelList
             select ecm.ElementContenu).AssignTo(m_ElementsContenus.ElementList);
            return m_ElementsContenus;
        }

        /// <summary>
        /// elementsContenus and its ElementList must be non-null because they are enumerated
        /// without a check. A null entry in the list throws ArgumentNullException from
        /// ElementContenuModel.
        /// </summary>
        public ElementContenuListModel(int idEnregistrement, ElementsContenus elementsContenus)
        {
            IdEnregistrement = idEnregistrement;
            m_ElementsContenus = elementsContenus;
            // Each source element gets its own model; later edits to ElementContenuModelList do
            // not reach the data until GetData.
            var ecml = from ec in m_ElementsContenus.ElementList
                       select new ElementContenuModel(ec);
            ElementContenuModelList = new ObservableCollection<ElementContenuModel>(ecml);
        }
        #endregion
    }
}
