/*
 * Loads and saves the signalétique of one argumentaire, keyed by the id the constructor stores
 * before calling Reload. ReloadImplementation fetches the record through IBlobDomainService and
 * wraps it in a new model and edit view model held in Content. SaveImplementation reads the data
 * back from Content.Model, copies in the XML held by the nested argumentaire view model, and sends
 * the update through a new service instance.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Models.Blob;
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class ArgumentaireFichePartSignalétiqueViewModel : FichePartEditModelViewModelBase<ArgumentaireSignalétiqueEditViewModel>
    {
        int m_IdArgumentaire;
        public ArgumentaireFichePartSignalétiqueViewModel(int idArgumentaire)
        {
            m_IdArgumentaire = idArgumentaire;
            Reload();
        }

        protected override EventArgs SaveImplementation()
        {
            var signalétique = Content.Model.GetData();
            var xml = Content.ArgumentaireViewModel.Xml;
            // A null XML stops the save with InvalidOperationException before any service is
            // created, so nothing is sent.
            if (xml == null)
                throw new System.InvalidOperationException();

            signalétique.Xml = xml;

            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                service.Proxy.UpdateArgumentaireSignalétique(signalétique);
            }
            // Returns null, so the save yields no EventArgs.
            return null;
        }

        protected override bool ReloadImplementation()
        {
            ArgumentaireSignalétique argumentaire;
            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                argumentaire = service.Proxy.GetArgumentaireSignalétique(m_IdArgumentaire);
            }
            // Each reload builds a fresh model and edit view model, so unsaved edits in the
            // previous Content are dropped.
            Content = new ArgumentaireSignalétiqueEditViewModel(new ArgumentaireSignalétiqueModel(argumentaire));
            return true;
        }
    }
}
