/*
 * Edits the management data of one legal entity inside a fiche part. The constructor stores the
 * entity and calls Reload right away, so Content is filled before the part is used.
 * ReloadImplementation fetches the EntiteGestion by the entity id and wraps it in a new edit view
 * model built through a StrongReferenceModelFactory. SaveImplementation prepares that same model
 * and sends it back through the same domain service.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Models;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class ActeurJuridiqueFichePartGestionViewModel : FichePartEditModelViewModelBase<EntiteGestionEditViewModel>
    {
        public ActeurJuridiqueData Data { get; private set; }

        public ActeurJuridiqueFichePartGestionViewModel(ActeurJuridiqueData acteurJuridiqueData)
        {
            Data = acteurJuridiqueData;
            Reload();
        }

        /// <summary>
        /// Reads the entity from Content.Model, so a reload must have filled Content first. Each
        /// call opens its own service holder and disposes it afterwards.
        /// </summary>
        protected override EventArgs SaveImplementation()
        {
            var entiteGestion = Content.Model.EntiteGestion;
			entiteGestion.PrepareForUpdate();
			using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.IActeurJuridiqueDomainService>())
            {
                serviceHolder.Proxy.UpdateActeurJuridiqueGestion(entiteGestion);
            }
			return null;
        }

        protected override bool ReloadImplementation()
        {
			DataContracts.Domain.EntiteGestion entiteGestion;
			using (var serviceHolder = ServiceFactory.CreateService<ServiceContracts.IActeurJuridiqueDomainService>())
			{
				entiteGestion = serviceHolder.Proxy.GetActeurJuridiqueGestion(Data.IdActeurJuridique);
			}

			ModelFactory factory = new StrongReferenceModelFactory();
			Content = new EntiteGestionEditViewModel(factory.GetModel(entiteGestion));
			return true;
        }
    }
}
