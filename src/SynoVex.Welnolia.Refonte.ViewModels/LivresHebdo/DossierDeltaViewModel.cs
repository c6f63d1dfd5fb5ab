/*
 * Shows, for one planning dossier, two lists of enregistrements built from the same dossier id:
 * one queried with the missing-delta flag and one with the excess-delta flag. The constructor
 * loads and fills both at once, so the view model is ready as soon as it is created. Validation
 * works on the whole form only: it passes once at least one enregistrement is checked in either
 * list.
 */
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using Enregistrement;
    
    /// <summary>
    /// Delta view model    
    /// </summary>
    public class DossierDeltaViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DossierDeltaViewModel(int idPlanningDossier)
        {
            // Each query is made with CreateSingle from one parameter set, and only the delta flag
            // differs between the two lists.
            var missingQuery = EnregistrementQuery.CreateSingle(new EnregistrementQuery.QueryParameters { IdPlanningDossier = idPlanningDossier, IdPlanningDossierDeltaMissing = true });
            EnregistrementListMissingViewModel = new EnregistrementListViewModel(false);
            // Load fetches the result and Refresh then shows it together with the query that
            // produced it. Both calls run for each list inside the constructor.
            var missingResult = EnregistrementListMissingViewModel.Load(missingQuery);
            EnregistrementListMissingViewModel.Refresh(missingQuery, missingResult);

            var excessQuery = EnregistrementQuery.CreateSingle(new EnregistrementQuery.QueryParameters { IdPlanningDossier = idPlanningDossier, IdPlanningDossierDeltaExcess = true });
            EnregistrementListExcessViewModel = new EnregistrementListViewModel(false);
            var excessResult = EnregistrementListExcessViewModel.Load(excessQuery);
            EnregistrementListExcessViewModel.Refresh(excessQuery, excessResult);
        }

        //==========================================================================       
        /// <summary>
        /// Property EnregistrementListMissingViewModel       
        /// </summary>
        public EnregistrementListViewModel EnregistrementListMissingViewModel { get; private set; }
        
        //==========================================================================       
        /// <summary>
        /// Property EnregistrementListExcessViewModel       
        /// </summary>
        public EnregistrementListViewModel EnregistrementListExcessViewModel { get; private set; }

        //==========================================================================       
        #region Implements IDataErrorInfo
        
        public string Error
        {
            get
            {
                if (EnregistrementListMissingViewModel.CheckedIds.GetCount(true) != 0) // Une des lists contient au moins 1 enregistrement coché?
                {
                    // Null tells IDataErrorInfo that the form has no error, so one checked entry
                    // in the missing list is already enough.
                    return null;
                }

                if (EnregistrementListExcessViewModel.CheckedIds.GetCount(true) != 0) // Une des lists contient au moins 1 enregistrement coché?
                {
                    return null;
                }

                // This is reached only when neither list has a checked entry.
                return "Il faut cocher au moins un enregistrement";
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Returning null for every column means no field gets its own error, and only
                // Error decides whether the form is valid.
                return null;
            }
        }
        
        #endregion
    }
}
