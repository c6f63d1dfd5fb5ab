/*
 * Print tab for an LDS list, built like the LDM tab. The ISBD data is switched to the LH form,
 * grouped with the list's SortParams and passed with the new marques to the LDS/LDM generator,
 * here with both flags set to false. New marques are looked up by the list's LH number, not by a
 * period.
 */
using System.Collections.Generic;
using System.IO;
using SynoVex.Welnolia.Refonte.ClientLayer.Enregistrement;
using SynoVex.Welnolia.Refonte.ClientLayer.LivresHebdo;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using Enregistrement;

    /// <summary>
    /// Enregistrement PrintViewModel
    /// </summary>
    public class EnregistrementListLDSPrintViewModel : EnregistrementPrintViewModel
    {
        private readonly EnregistrementListLDSViewModel m_EnregistrementListLDSViewModel;

        //==========================================================================       
        /// <summary>
        /// Constructor.
        /// </summary>
        public EnregistrementListLDSPrintViewModel(EnregistrementListLDSViewModel enregistrementListLDSViewModel)
            : base(true, null)
        {
            m_EnregistrementListLDSViewModel = enregistrementListLDSViewModel;
        }

        //==========================================================================       
        protected override Stream GenerateDocument(IEnumerable<EnregistrementISBDData> isbdDataList, IList<string> newMarques)
        {
            var groupedData = Grouping.Process(m_EnregistrementListLDSViewModel.SortParams, isbdDataList);
            // LDM printing calls this generator with both flags set to true.
            return LDSLDMDocumentGenerator.Run(groupedData, newMarques, false, false);
        }

        //==========================================================================       
        protected override ICollection<int> GetIdEnregistrementSet()
        {
            return m_EnregistrementListLDSViewModel.GetIdEnregistrementSet();
        }

        //==========================================================================       
        protected override IList<EnregistrementISBDData> GetAllEnregistrementISBDData()
        {
            // The LH form is applied to the base result before it is returned.
            var result = base.GetAllEnregistrementISBDData();

            ISBDGenerator.UseFormeLH(result);

            return result;
        }
        
        //==========================================================================       
        protected override IList<string> GetNewMarques()
        {
            // NumeroLH is read from the list when printing, so the lookup follows the list's
            // current LH number.
            return m_EnregistrementListLDSViewModel.GetNewMarques(m_EnregistrementListLDSViewModel.NumeroLH);
        }
    }
}
