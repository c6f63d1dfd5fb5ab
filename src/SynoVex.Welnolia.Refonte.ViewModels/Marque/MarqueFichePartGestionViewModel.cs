/*
 * Edits the management data of one brand. The constructor keeps the MarqueData and loads at once.
 * Loading fetches the EntiteGestion by IdMarque from the brand domain service and wraps it in a
 * model and then in an EntiteGestionEditViewModel, which becomes Content. Saving takes the edited
 * EntiteGestion back from Content, calls PrepareForUpdate on it and sends it to the same service.
 */
using System;

using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Models;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    public class MarqueFichePartGestionViewModel : FichePartEditModelViewModelBase<EntiteGestionEditViewModel>
    {
        public MarqueData Data { get; private set; }

        public MarqueFichePartGestionViewModel(MarqueData marqueData)
        {
            Data = marqueData;

            Reload();
        }

        protected override EventArgs SaveImplementation()
        {
            EntiteGestion gestion = Content.Model.EntiteGestion;
            gestion.PrepareForUpdate();

            using (var service = ServiceFactory.CreateService<IMarqueDomainService>())
                service.Proxy.UpdateMarqueGestion(gestion);

            // No event args are returned after the update.
            return null;
        }

        protected override bool ReloadImplementation()
        {
            EntiteGestion gestion;
            using (var service = ServiceFactory.CreateService<IMarqueDomainService>())
                gestion = service.Proxy.GetMarqueGestion(Data.IdMarque);

            // A new factory is made on each reload, so each reload gets a new model.
            var modelFactory = new StrongReferenceModelFactory();

            Content = new EntiteGestionEditViewModel(modelFactory.GetModel(gestion));

            return true;
        }
    }
}
