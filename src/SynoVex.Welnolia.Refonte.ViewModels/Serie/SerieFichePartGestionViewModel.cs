/*
 * Edits the management section of one series. Reload fetches the series' EntiteGestion from the
 * domain service and wraps it in an editable model, and save sends that model back. The
 * constructor must assign Data before calling Reload, because the reload reads Data.IdSerie.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class SerieFichePartGestionViewModel : FichePartEditModelViewModelBase<EntiteGestionEditViewModel>
    {
        public SerieData Data { get; private set; }

        public SerieFichePartGestionViewModel(SerieData serieData)
        {
            Data = serieData;
            Reload();
        }

        protected override System.EventArgs SaveImplementation()
        {
            var modelData = Content.Model.EntiteGestion;
            // The model's entity is prepared for update before it is sent to the service.
            modelData.PrepareForUpdate();
            using (var serv = ServiceFactory.CreateService<ISerieDomainService>())
                serv.Proxy.UpdateSerieGestion(modelData);

            // Null means no extra change information, unlike the models part, which returns
            // SerieChangedExtraInfo.
            return null;
        }

        protected override bool ReloadImplementation()
        {
            EntiteGestion modelData;
            using (var serv = ServiceFactory.CreateService<ISerieDomainService>())
                modelData = serv.Proxy.GetSerieGestion(Data.IdSerie);

            // A new factory on each reload means Content is always rebuilt from the freshly
            // fetched data.
            ModelFactory factory = new StrongReferenceModelFactory();
            Content = new EntiteGestionEditViewModel(factory.GetModel(modelData));
            return true;
        }
    }
}
