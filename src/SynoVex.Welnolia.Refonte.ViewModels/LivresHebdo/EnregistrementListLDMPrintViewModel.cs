/*
 * Print tab for an LDM list. It keeps the issue id, year and month so it can ask the list view
 * model for that period's new marques. The ISBD data from the base class is switched to the LH
 * form before printing, and it is then grouped with the list's SortParams. The LDS/LDM document
 * generator builds the document with both of its flags set to true.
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
    public class EnregistrementListLDMPrintViewModel : EnregistrementPrintViewModel
    {
        /// <summary>
        /// These three values are used only to look up the new marques.
        /// </summary>
        private readonly int m_IdIssue;
        private readonly int m_Year;
        private readonly short m_Month;
        private readonly EnregistrementListLDMViewModel m_EnregistrementListLDMViewModel;

        //==========================================================================       
        /// <summary>
        /// Constructor.
        /// </summary>
        public EnregistrementListLDMPrintViewModel(int idIssue, int year, short month, EnregistrementListLDMViewModel enregistrementListLDMViewModel)
            : base(true, null)
        {
            m_IdIssue = idIssue;
            m_Year = year;
            m_Month = month;
            m_EnregistrementListLDMViewModel = enregistrementListLDMViewModel;
        }

        //==========================================================================       
        protected override Stream GenerateDocument(IEnumerable<EnregistrementISBDData> isbdDataList, IList<string> newMarques)
        {
            var groupedData = Grouping.Process(m_EnregistrementListLDMViewModel.SortParams, isbdDataList);

            // LDS printing calls the same generator with both flags set to false, and these two
            // flags are the only difference between the two calls.
            return LDSLDMDocumentGenerator.Run(groupedData, newMarques, true, true); 
        }
        
        //==========================================================================       
        protected override ICollection<int> GetIdEnregistrementSet()
        {
            return m_EnregistrementListLDMViewModel.GetIdEnregistrementSet();
        }

        //==========================================================================       
        protected override IList<EnregistrementISBDData> GetAllEnregistrementISBDData()
        {
            // UseFormeLH is applied to the list returned by the base class, and that same list is
            // then returned.
            var result = base.GetAllEnregistrementISBDData();

            ISBDGenerator.UseFormeLH(result);

            return result;
        }

        //==========================================================================       
        protected override IList<string> GetNewMarques()
        {
            // The marques for the issue and month given at construction are fetched from the list
            // view model.
            return m_EnregistrementListLDMViewModel.GetNewMarques(m_IdIssue, m_Year, m_Month);
        }
    }
}
