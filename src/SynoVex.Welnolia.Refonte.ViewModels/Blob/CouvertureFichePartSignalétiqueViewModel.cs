/*
 * Loads and saves the signalétique of a cover image, keyed by the image id the constructor stores
 * before calling Reload. ReloadImplementation fetches the record through IBlobDomainService and
 * replaces Content with a new edit view model over a new model. SaveImplementation sends the data
 * from Content.Model back unchanged through a new service instance.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Models.Blob;
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class CouvertureFichePartSignalétiqueViewModel : FichePartEditModelViewModelBase<CouvertureSignalétiqueEditViewModel>
    {
        int m_IdImage;
        public CouvertureFichePartSignalétiqueViewModel(int idImage)
        {
            m_IdImage = idImage;
            Reload();
        }

        protected override EventArgs SaveImplementation()
        {
            var signalétique = Content.Model.GetData();
            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                service.Proxy.UpdateCouvertureSignalétique(signalétique);
            }
            return null;
        }

        protected override bool ReloadImplementation()
        {
            CouvertureSignalétique couverture;
            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                couverture = service.Proxy.GetCouvertureSignalétique(m_IdImage);
            }
            // Content is rebuilt on each reload, so unsaved edits in the old one are lost.
            Content = new CouvertureSignalétiqueEditViewModel(new CouvertureSignalétiqueModel(couverture));
            return true;
        }
    }
}
