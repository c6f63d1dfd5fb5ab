/*
 * Loads and saves the signalétique of a digital copy of an argumentaire, keyed by the image id the
 * constructor stores before calling Reload. ReloadImplementation fetches the record through
 * IBlobDomainService and replaces Content with a new edit view model over a new model.
 * SaveImplementation sends the data from Content.Model back through the same service.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Models.Blob;
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class CopieNumériqueArgumentaireFichePartSignalétiqueViewModel : FichePartEditModelViewModelBase<CopieNumériqueArgumentaireSignalétiqueEditViewModel>
    {
        int m_IdImage;
        public CopieNumériqueArgumentaireFichePartSignalétiqueViewModel(int idImage)
        {
            m_IdImage = idImage;
            Reload();
        }

        protected override EventArgs SaveImplementation()
        {
            // The data is sent as the edit view model holds it; unlike the argumentaire part, no
            // XML is copied in and nothing is checked first.
            var signalétique = Content.Model.GetData();
            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                service.Proxy.UpdateCopieNumériqueArgumentaireSignalétique(signalétique);
            }
            return null;
        }

        protected override bool ReloadImplementation()
        {
            CopieNumériqueArgumentaireSignalétique copieNumériqueArgumentaire;
            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                copieNumériqueArgumentaire = service.Proxy.GetCopieNumériqueArgumentaireSignalétique(m_IdImage);
            }
            // Content is replaced on every reload, so unsaved edits held by the previous edit view
            // model are lost.
            Content = new CopieNumériqueArgumentaireSignalétiqueEditViewModel(new CopieNumériqueArgumentaireSignalétiqueModel(copieNumériqueArgumentaire));
            return true;
        }
    }
}
