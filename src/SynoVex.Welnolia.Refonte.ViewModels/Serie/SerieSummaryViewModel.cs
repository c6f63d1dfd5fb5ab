/*
 * Builds a read-only summary of one series. The constructor fetches its data once from the series
 * service and passes the Marques list to a part view model. The other properties derive display
 * values from that data: presence flags for variants, mentions, Consigne and a genre containing
 * "poche", the Consigne cut to 300 characters, and labels looked up in the shared instance data
 * for source, category, periodicity and languages. Nothing here edits or reloads the data.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    using SynoVex.Utility.WCF;
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility.ViewModels;
    using System;
    using System.Collections.Generic;

    public class SerieSummaryViewModel : ViewModelBase
    {
        /// <summary>
        /// Set only in the constructor, it stays null when the fetch failed, and the properties
        /// below read it without a null check.
        /// </summary>
        private readonly SerieData m_SerieData;
        private readonly SerieMarquesPartViewModel m_MarquesVM;

        public SerieSummaryViewModel(int idSerie)
        {
            // A load failure is shown to the user but not rethrown, leaving the data null.
            try
            {
                using (var serviceHolder = ServiceFactory.CreateService<ISerieService>())
                    m_SerieData = serviceHolder.Proxy.GetSerieData(idSerie);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
            // With no data loaded, the brands are left unset.
            m_MarquesVM = new SerieMarquesPartViewModel();
            if (m_SerieData != null)
                m_MarquesVM.SetModel(m_SerieData.Marques);
        }

        public SerieData SerieData => m_SerieData;

        public SerieMarquesPartViewModel Marques => m_MarquesVM;

        /// <summary>
        /// Variants may be null; mentions from ObvoLio are expected to be non-null.
        /// </summary>
        public bool HasVariantes => SerieData.Variantes is not null && SerieData.Variantes.Count > 0;

        /// <summary>
        /// A Welnolia mention alone is enough; otherwise at least one ObvoLio mention must be
        /// present.
        /// </summary>
        public bool HasMentions => !string.IsNullOrEmpty(SerieData.MentionWelnolia) || SerieData.MentionsObvoLio.Count > 0;

        public bool HasConsigne => !string.IsNullOrEmpty(SerieData.Consigne);

        /// <summary>
        /// Reading this runs the full genre scan in ContientGenrePoche, with one label lookup per
        /// genre.
        /// </summary>
        public bool HasGenrePoche => !string.IsNullOrEmpty(this.GenrePoche);

        public string Consigne
        {
            get
            {
                // Null and empty give an empty string. A 450-character Consigne shows its first
                // 300 characters, and one of 120 shows whole.
                if (string.IsNullOrEmpty(SerieData.Consigne))
                    return string.Empty;
                else
                    return SerieData.Consigne.Length > 300 ? SerieData.Consigne.Substring(0, 300) : SerieData.Consigne;
            }
        }

        public string GenrePoche => this.ContientGenrePoche(SerieData.IdsGenre);

        /// <summary>
        /// Returns the full label of the last genre containing "poche", or an empty string when
        /// none does.
        /// </summary>
        public string ContientGenrePoche(IList<IdCodeLibelle<int>> ids)
        {
            string gpoche = string.Empty;
            foreach (IdCodeLibelle<int> id in ids)
            {
                // Only the entry's Id is used for the lookup; its code and label are ignored.
                var libelleGenre = InstanceData.Instance.Indexation.GetFullLibelleGenre(id.Id);
                // The match is case-sensitive.
                if (libelleGenre.Contains("poche"))
                    gpoche = libelleGenre;
            }
            return gpoche;
        }

        /// <summary>
        /// This label and the three below are resolved from the shared instance data on every read
        /// and are not cached.
        /// </summary>
        public string Source => InstanceData.Instance.Global.GetSource(m_SerieData.Source);

        public string Categorie => InstanceData.Instance.Serie.GetCategorie(m_SerieData.IdCategorieSerie);

        public string Periodicite => InstanceData.Instance.Serie.GetPeriodicite(m_SerieData.IdPeriodicite);

        public string Langue => InstanceData.Instance.Global.IdLanguesXmlToString(m_SerieData.IdLangue);
    }
}
