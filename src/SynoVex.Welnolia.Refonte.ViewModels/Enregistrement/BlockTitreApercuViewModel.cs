using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ViewModels.RechercheControle;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{ 
    /// <summary>
    /// ViewModel dédié à l'apercu d'un bloc titre.
    /// </summary>
    public class BlockTitreApercuViewModel : ViewModelBase
    {
        private readonly BlocTitreSummaryData m_BlocTitreSummaryData;
        private readonly Boolean m_IsOpp;
        private readonly Boolean m_IsOct;
        private RechercheControleVentilateurViewModel m_RechercheControleVentilateur;

        #region Constructor(s)

        /// <summary>
        /// Construit le ViewModel dédié à l'aperçu d'un bloc titre.
        /// </summary>
        /// <param name="blocTitreSummaryData">Les données pour le bloc titre en lecture seule.</param>
        /// <param name="isOpp">Défini s'il s'agit d'un bloc d'une liste OPP</param>
        /// <param name="isOct">Défini s'il s'agit d'un bloc d'une liste OCT</param>
        public BlockTitreApercuViewModel(BlocTitreSummaryData blocTitreSummaryData, bool isOpp = false, bool isOct = false)
        {
            m_BlocTitreSummaryData = blocTitreSummaryData;
            m_IsOpp = isOpp;
            m_IsOct = isOct;
        }

        #endregion

        #region Properties

        public Boolean IsOpp
        {
            get { return m_IsOpp; }
        }

        /// <summary>
        /// Défini s'il s'agit d'un bloc d'une liste OCT
        /// </summary>
        public Boolean IsOct
        {
            get { return m_IsOct; }
        }

        /// <summary>
        /// Retourne le titre local du bloc titre
        /// </summary>
        public string TitreLocal
        {
            // A missing local title shows as "(Néant)" instead of an empty field.
            get { return m_BlocTitreSummaryData.TitreLocal ?? "(Néant)"; }
        }

        public IList<String> MentionsLocales
        {
            // Returned as held by the summary data, possibly null; no copy is made.
            get { return m_BlocTitreSummaryData.MentionsLocales; }
        }

        /// <summary>
        /// Retourne ou défini le ViewModel encapsulant les informations de contrôle du titre lit.
        /// </summary>
        public RechercheControleVentilateurViewModel RechercheControleVentilateur
        {
            get
            {
                return m_RechercheControleVentilateur;
            }
            set
            {
                // Change is raised only when another instance is assigned.
                if (m_RechercheControleVentilateur != value)
                {
                    m_RechercheControleVentilateur = value;
                    OnPropertyChanged("RechercheControleVentilateur");
                }
            }
        }
        #endregion
    }
}
