/*
 * Loads the management part of a record from IEnregistrementDomainService, keyed by
 * Data.IdEnregistrement, and wraps it in a new EnregistrementGestionEditViewModel exposed as
 * Content. Saving sends that model back after calling PrepareForUpdate on it. The constructor
 * stores the record and the role check before it reloads.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// ViewModel de la partie Gestion de la fiche enregistrement
    /// </summary>
    public class EnregistrementFichePartGestionViewModel : FichePartEditModelViewModelBase<EnregistrementGestionEditViewModel>
    {
        /// <summary>
        /// Record whose IdEnregistrement keys every reload. It is assigned once, in the
        /// constructor.
        /// </summary>
        public EnregistrementData Data { get; private set; }
        /// <summary>
        /// Evaluated once at construction, so a role change made later is not seen by this
        /// instance.
        /// </summary>
        public bool UserCanEditGestion { get; private set; }

        #region Constructeur

        public EnregistrementFichePartGestionViewModel(EnregistrementData enregistrementData)
        {
            Data = enregistrementData;
            // The role name is passed as a literal string, so it must match the role name used by
            // the security layer exactly.
            UserCanEditGestion = CustomPrincipal.ClientIsInRole("Enregistrement.Gestion.Ecriture");

            // Data must be assigned before this call, because ReloadImplementation reads
            // Data.IdEnregistrement. A null record makes that read throw.
            Reload();
        }
        #endregion

        #region Save/Reload

        /// <summary>
        /// Sauvegarde du vue model
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            var enregistrementGestion = Content.Model.EnregistrementGestion;
            // The model is prepared in place, so Content.Model itself is changed before being
            // sent.
            enregistrementGestion.PrepareForUpdate();
            using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
            {
                serviceHolder.Proxy.UpdateEnregistrementGestion(enregistrementGestion);
            }
            // Returns null, so no event arguments come out of a save.
            return null;
        }

        /// <summary>
        /// Acquisition du vue model à partir du server
        /// </summary>
        protected override bool ReloadImplementation()
        {
            EnregistrementGestion enregistrementGestion;
            using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementDomainService>())
            {
                // The service holder is disposed as soon as the fetch returns. Only the fetched
                // EnregistrementGestion outlives the using block.
                enregistrementGestion = serviceHolder.Proxy.GetEnregistrementGestion(Data.IdEnregistrement);
            }
            //créé une nouvelle ViewModel pour la gestion elec
            ModelFactory modelFactory = new StrongReferenceModelFactory();
            // Each reload replaces Content with a fresh edit view model. Bindings to the previous
            // one no longer follow the model.
            Content = new EnregistrementGestionEditViewModel(modelFactory.GetModel(enregistrementGestion));
            // Returns true unconditionally. A failed service call can only surface as an
            // exception.
            return true;
        }

        #endregion
    }
}
