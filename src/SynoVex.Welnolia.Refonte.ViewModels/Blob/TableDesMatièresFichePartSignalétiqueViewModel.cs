/*
 * Loads and saves the signalétique of one table des matières, keyed by the id the constructor
 * stores before calling Reload. ReloadImplementation fetches the record through IBlobDomainService
 * and wraps it in a new model and edit view model held in Content. SaveImplementation reads the
 * data from Content.Model, copies in the XML from the nested table des matières view model, and
 * sends the update.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Models.Blob;
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class TableDesMatièresFichePartSignalétiqueViewModel : FichePartEditModelViewModelBase<TableDesMatièresSignalétiqueEditViewModel>
    {
        int m_IdTableDesMatières;
        public TableDesMatièresFichePartSignalétiqueViewModel(int idTableDesMatières)
        {
            m_IdTableDesMatières = idTableDesMatières;
            Reload();
        }

        protected override EventArgs SaveImplementation()
        {
            var signalétique = Content.Model.GetData();
            var xml = Content.TableDesMatièresViewModel.Xml;
            // A null XML aborts the save with InvalidOperationException before any service call,
            // so the stored record is left as it was.
            if (xml == null)
                throw new System.InvalidOperationException();

            // The XML from the nested view model overwrites whatever XML came back from GetData.
            signalétique.Xml = xml;

            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                service.Proxy.UpdateTableDesMatièresSignalétique(signalétique);
            }
            return null;
        }

        protected override bool ReloadImplementation()
        {
            TableDesMatièresSignalétique tableDesMatières;
            using (var service = ServiceFactory.CreateService<IBlobDomainService>())
            {
                tableDesMatières = service.Proxy.GetTableDesMatièresSignalétique(m_IdTableDesMatières);
            }
            // Each reload builds a new model and edit view model, so unsaved edits in the previous
            // Content are dropped.
            Content = new TableDesMatièresSignalétiqueEditViewModel(new TableDesMatièresSignalétiqueModel(tableDesMatières));
            return true;
        }
    }
}
