/*
 * Loads and saves the marks (Marque) section of one series. The section is fetched through the
 * series domain service and handed to a panel view model, which holds the editable state. On save,
 * the panel's model is sent back and a Marque change is reported. Validation and the "changed"
 * state both come from the panel.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    using SynoVex.Utility.WCF;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using System;

    public class SerieMarquesViewModel : FichePartEditViewModelBase
    {
        private readonly int m_IdSerie;
        private readonly SerieMarquesPartViewModel m_Panel;

        public SerieMarquesViewModel(int idSerie)
        {
            m_IdSerie = idSerie;
            // ReloadImplementation writes into Panel, so the panel must be created before Reload
            // is called.
            m_Panel = new SerieMarquesPartViewModel();
            this.Reload();
        }

        public SerieMarquesPartViewModel Panel => m_Panel;

        protected override bool ReloadImplementation()
        {
            using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
            {
                // The service takes an array of ids, so a one-element array is sent and the first
                // result is kept; an empty result would throw here.
                this.Panel.SetModel(serviceHolder.Proxy.GetSerieMarques(new[] { m_IdSerie })[0]);
            }

            return true;
        }

        protected override EventArgs SaveImplementation()
        {
            using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
            {
                serviceHolder.Proxy.UpdateSerieMarques(m_IdSerie, this.Panel.GetModel());
            }

            // The returned extra info tells listeners that only the marks of the series changed.
            return new SerieChangedExtraInfo() { Change = SerieChangedExtraInfo.ChangeType.Marque };
        }

        protected override void ClearImplementation()
        {
        }

        public override string Error => this["Panel"];

        /// <summary>
        /// Only the "Panel" column carries an error, taken from the panel; any other column name
        /// yields null.
        /// </summary>
        public override string this[string columnName] => columnName == "Panel" ? this.Panel.Error : null;

        protected override bool CanSave()
        {
            // Saving is allowed only after the panel has been edited and the whole view model is
            // valid.
            return this.Panel.IsChanged && this.IsValid;
        }
    }
}
