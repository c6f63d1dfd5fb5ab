/*
 * Print tab for an AP planning list, which EnregistrementListAPViewModel adds to its own tabs. It
 * delegates to that list view model both the choice of records, through GetIdEnregistrementSet,
 * and the grouping keys, through SortParams. The base print view model supplies the ISBD data, and
 * GenerateDocument groups that data and hands it to the AP document generator. No new marques are
 * passed to the generator.
 */
using System.Collections.Generic;
using System.IO;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using Enregistrement;

    /// <summary>
    /// Enregistrement PrintViewModel
    /// </summary>
    public class EnregistrementListAPPrintViewModel : EnregistrementPrintViewModel
    {
        /// <summary>
        /// The list view model that owns this tab. The tab reads its id set and SortParams at print
        /// time, not at construction.
        /// </summary>
        private readonly EnregistrementListAPViewModel m_EnregistrementListAPViewModel;
        
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        /// <summary>
        /// Constructor
        /// </summary>
        public EnregistrementListAPPrintViewModel(int numeroLH, EnregistrementListAPViewModel enregistrementListAPViewModel)
            : base(false, null)
        {
            m_EnregistrementListAPViewModel = enregistrementListAPViewModel;
        }
        
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        protected override Stream GenerateDocument(IEnumerable<EnregistrementISBDData> isbdDataList, IList<string> newMarques)
        {
            // Uses the same SortParams as the AP export, so the printed document and the exported
            // file are grouped the same way.
            var groupedData = Grouping.Process(m_EnregistrementListAPViewModel.SortParams, isbdDataList);

            // newMarques is not passed on, and the document is built from the grouped data alone.
            return APDocumentGenerator.Run(groupedData);
        }

        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        //==========================================================================       
        protected override ICollection<int> GetIdEnregistrementSet()
        {
            // This is a service call, so each print asks the server again for the ids in the
            // planning.
            return m_EnregistrementListAPViewModel.GetIdEnregistrementSet();
        }

        //==========================================================================       
        protected override IList<string> GetNewMarques()
        {
            // An empty list is returned instead of null, so the base class never receives a
            // missing value.
            return CollectionUtils.EmptyReadOnlyList<string>(); // APLH ne gère pas les marques
        }
    }
}
