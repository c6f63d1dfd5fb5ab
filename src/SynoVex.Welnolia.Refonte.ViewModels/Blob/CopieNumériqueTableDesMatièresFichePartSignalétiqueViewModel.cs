/*
 * Loads and saves the signalétique of a digital copy of a table des matières, keyed by the image
 * id the constructor stores before calling Reload. ReloadImplementation fetches the record through
 * IBlobDomainService and wraps it in a new model and edit view model set as Content.
 * SaveImplementation sends the data from Content.Model back through a new service instance.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Models.Blob;
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class CopieNumériqueTableDesMatièresFichePartSignalétiqueViewModel : FichePartEditModelViewModelBase<CopieNumériqueTableDesMatièresSignalétiqueEditViewModel>
    {
        int m_IdImage;
        public CopieNumériqueTableDesMatièresFichePartSignalétiqueViewModel(int idImage)
        {
            m_IdImage = idImage;
            Reload();
        }

        protected override EventArgs SaveImplementation()
        {
            // Sent unchanged: this part adds no XML and performs no check before the update.
            var signalétique = Content.Model.GetData();
            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                service.Proxy.UpdateCopieNumériqueTableDesMatièresSignalétique(signalétique);
            }
            // Returns null, so the save yields no EventArgs.
            return null;
        }

        protected override bool ReloadImplementation()
        {
            CopieNumériqueTableDesMatièresSignalétique copieNumériqueTableDesMatières;
            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                copieNumériqueTableDesMatières = service.Proxy.GetCopieNumériqueTableDesMatièresSignalétique(m_IdImage);
            }
            // A new model and edit view model replace Content, discarding unsaved edits.
            Content = new CopieNumériqueTableDesMatièresSignalétiqueEditViewModel(new CopieNumériqueTableDesMatièresSignalétiqueModel(copieNumériqueTableDesMatières));
            return true;
        }
    }
}
