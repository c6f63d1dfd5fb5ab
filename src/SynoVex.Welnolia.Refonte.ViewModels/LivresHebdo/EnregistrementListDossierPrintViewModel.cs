/*
 * Print tab for a dossier list, which builds its document with the grouping and export mode chosen
 * in the list's GroupSorter. The record ids come from the list view model, and no new marques are
 * passed. The formatting action goes back to the list, and the tab searches again whenever the
 * list reports a change.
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
    public class EnregistrementListDossierPrintViewModel : EnregistrementPrintViewModel
    {
        /// <summary>
        /// The list whose GroupSorter, id set and formatting action this tab uses.
        /// </summary>
        private readonly EnregistrementListDossierViewModel m_EnregistrementListDossierViewModel;
        
        //==========================================================================       
        /// <summary>
        /// Constructor.
        /// </summary>
        public EnregistrementListDossierPrintViewModel(EnregistrementListDossierViewModel enregistrementListDossierViewModel)
            : base(true, null)
        {
            m_EnregistrementListDossierViewModel = enregistrementListDossierViewModel;
        }

        //==========================================================================       
        protected override Stream GenerateDocument(IEnumerable<EnregistrementISBDData> isbdDataList, IList<string> newMarques)
        {
            // The grouping and the export mode are both read from GroupSorter at print time, so
            // the document follows the list's current settings.
            var groupedData = m_EnregistrementListDossierViewModel.GroupSorter.GetGrouping(isbdDataList);
            return DossierLHDocumentGenerator.Run(groupedData, m_EnregistrementListDossierViewModel.GroupSorter.ExportMode);
        }
        
        //==========================================================================       
        protected override ICollection<int> GetIdEnregistrementSet()
        {
            return m_EnregistrementListDossierViewModel.GetIdEnregistrementSet();
        }

        //==========================================================================       
        protected override IList<string> GetNewMarques()
        {
            return CollectionUtils.EmptyReadOnlyList<string>();  // Dossier LH ne gère pas les marques
        }

        //==========================================================================       
        protected override bool CanMiseEnForme()
        {
            // Formatting is always offered for a dossier list.
            return true;
        }
        
        //==========================================================================       
        protected override void MiseEnForme()
        {
            // The print is searched again only when DoMiseEnForme returns true.
            if(m_EnregistrementListDossierViewModel.DoMiseEnForme())
            {
                this.Search();
            }
        }
    }
}
