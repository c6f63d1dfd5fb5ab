/*
 * Edits the validation data of one ISU, whose id is fixed at construction. ReloadImplementation
 * fetches the IsuValidation from the domain service and wraps it in an IsuValidationEditViewModel
 * through a new strong-reference model factory. SaveImplementation prepares the object and calls
 * CheckLotIsOpen first, because its result is the late-date flag passed to both
 * UpdateIsuValidation and CheckAndSaveUO. Invalid-state exceptions during save or reload go to one
 * routine that warns about concurrent validation, signals a state change and clears IsChanged.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementFichePartIsuValidationViewModel : FichePartEditModelViewModelBase<IsuValidationEditViewModel>
    {
        #region Constructor

        public EnregistrementFichePartIsuValidationViewModel(int idIsu)
        {
            m_IdIsu = idIsu;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns a FicheValidated notice only when the object reads as valid after the calls.
        /// Otherwise it returns null.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            IsuValidation isuValidation = Content.Model.IsuValidation;
            isuValidation.PrepareForUpdate();
            using (var proxy = ServiceFactory.CreateService<IEnregistrementDomainService>())
            {
                // The three calls share one proxy and run in this order. The flag is computed
                // before the update is sent.
                bool isLateDateUpdate = proxy.Proxy.CheckLotIsOpen(isuValidation);

                proxy.Proxy.UpdateIsuValidation(isuValidation, false, isLateDateUpdate);
                proxy.Proxy.CheckAndSaveUO(isuValidation, isLateDateUpdate);
            }

            if (!isuValidation.Valide)
                return null;

            return new ExtraInfo {Change = ExtraInfo.ChangeType.FicheValidated};
        }

        protected override void HandleInvalidStateExceptionOnSave(InvalidStateException invalidStateException)
        {
            HandleInvalidStateException(invalidStateException);
        }

        protected override bool ReloadImplementation()
        {
            IsuValidation isuValidation;
            using (var proxy = ServiceFactory.CreateService<IEnregistrementDomainService>())
            {
                isuValidation = proxy.Proxy.GetIsuValidation(m_IdIsu);
            }

            // A new factory is created on each reload to produce the model for the fetched data.
            ModelFactory modelFactory = new StrongReferenceModelFactory();

            Content = new IsuValidationEditViewModel(modelFactory.GetModel(isuValidation));

            return true;
        }



        protected override void HandleInvalidStateExceptionOnReload(InvalidStateException invalidStateException)
        {
            HandleInvalidStateException(invalidStateException);
        }


        /// <summary>
        /// Shared by the save and reload paths. It warns the user, signals FicheStateChanged and
        /// resets IsChanged, so the edits are no longer treated as pending.
        /// </summary>
        private void HandleInvalidStateException(InvalidStateException invalidStateException)
        {
            UIVisualizerService.ShowWarning(MessageBoxReply.OK,
                "Un autre utilisateur a travaillé simultanément sur cet enregistrement et a déjà procédé à sa validation. Vos modifications sont bien prises en compte mais c'est son login qui apparaîtra en signature dans les données de gestion.",
                "Accès concurrent");

            SignalFicheChanged(new ExtraInfo {Change = ExtraInfo.ChangeType.FicheStateChanged});

            IsChanged = false;
        }
        #endregion

        #region Privates

        private readonly int m_IdIsu;

        #endregion
    }
}
