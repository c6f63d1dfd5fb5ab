/*
 * Supplies the table-of-contents case of the EAN-attachment blob view model: the inherited logic
 * asks here for the attached entries, for a viewer per table id, and for linking or unlinking a
 * table to an EAN. Each service call opens its own IEnregistrementService for the record id held
 * by the base class and disposes it when the call returns.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Blob;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementTableDesMatieresViewModel : EnregistrementBlobViewModel
    {
        public EnregistrementTableDesMatieresViewModel(int idEnregistrement)
            : base(idEnregistrement)
        {
        }

        protected override IList<EanAttachment> GetEntries()
        {
            using (var svc = ServiceFactory.CreateService<IEnregistrementService>())
                return svc.Proxy.GetTableDesMatieresEntries(m_IdEnregistrement);
        }

        protected override object GetBlobByIdTable(int idTableDesMatières, Fournisseur fournisseur)
        {
            // The supplier argument is not used; every table opens as a read-only
            // TableDesMatieresViewModel built with false.
            return new TableDesMatieresViewModel(idTableDesMatières, false) { IsReadOnly = true };
        }

        protected override void LinkEntry(int idEan, int idTable)
        {
            using (var svc = ServiceFactory.CreateService<IEnregistrementService>())
                svc.Proxy.LinkTableDesMatières(m_IdEnregistrement, idEan, idTable);
        }

        protected override void UnlinkEntry(int idEan, int idLink)
        {
            using (var svc = ServiceFactory.CreateService<IEnregistrementService>())
                svc.Proxy.UnlinkTableDesMatières(m_IdEnregistrement, idEan, idLink);
        }
    }
}
