/*
 * Loads a read-only summary of one recording in the constructor with a single service call and
 * exposes it for display. The work data is wrapped in a LocalOeuvreDataViewModel, and the series
 * are converted into labelled Series items. A load failure is shown in an exception dialog rather
 * than thrown, so the object is still built and its properties may be null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementSummaryViewModel : ViewModelBase
    {
        #region Fields...
        private readonly EnregistrementSummaryData m_Fiche;
        private readonly LocalOeuvreDataViewModel m_OeuvreData;
        #endregion

        #region Constructor...
        public EnregistrementSummaryViewModel(int idEnregistrement)
        {
            try
            {
                using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
                    m_Fiche = serviceHolder.Proxy.GetEnregistrementSummaryData(idEnregistrement);

                // The work view model exists only when both the summary and its work data are
                // non-null; OeuvreData is null otherwise.
                if (m_Fiche != null && m_Fiche.OeuvreData != null)
                    m_OeuvreData = new LocalOeuvreDataViewModel(m_Fiche.OeuvreData);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }
        #endregion
 
        #region Properties: public...
        public LocalOeuvreDataViewModel OeuvreData => m_OeuvreData;
        public EnregistrementSummaryData Fiche => m_Fiche;
        /// <summary>
        /// Built anew on each read. Each series title from GetTitle becomes the Libelle of a new
        /// Series, in source order. The result is null when the summary or its series list is null,
        /// and empty when the list is empty.
        /// </summary>
        public List<Series> Series
        {
            get
            {
                if (m_Fiche == null) return null;
                if (m_Fiche.Series == null) return null;

                var res = new List<Series>();

                var ici = m_Fiche.Series.Select(s => s.GetTitle(true, null, true)).ToList();
                foreach (var series  in ici)
                {
                    res.Add(new Series{Libelle = series.ToString()});
                }

                return res;
            }
        }

        #endregion
    }
}
