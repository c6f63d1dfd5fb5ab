/*
 * Loads the links of one series through the series domain service, shows them as a
 * SerieLiensListViewModel, and saves them back, reporting the save as a Lien change.
 */
using System;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie{
	public class SerieLiensFichePartViewModel : FichePartEditModelViewModelBase<SerieLiensListViewModel>{
		private readonly int m_IdSerie;
		private DataContracts.Domain.Serie.SerieLiens m_Model;
		public SerieLiensFichePartViewModel(int idSerie){
			m_IdSerie = idSerie;
			// m_IdSerie must be assigned before this call, because the reload reads it.
			Reload();
		}
		protected override bool ReloadImplementation(){
			using(var proxy = ServiceFactory.CreateService<ServiceContracts.ISerieDomainService>())     {
				m_Model = proxy.Proxy.GetSerieLiens(m_IdSerie);
			}
			Content = new SerieLiensListViewModel(m_Model, null, false, null);
			return true;
		}
		protected override EventArgs SaveImplementation(){
			using(var proxy = ServiceFactory.CreateService<ServiceContracts.ISerieDomainService>())     {
				// Sends the same m_Model instance the list view model was built over, not a value
				// read back from Content.
				proxy.Proxy.UpdateSerieLiens(m_Model);
			}
			return new SerieChangedExtraInfo{ Change = SerieChangedExtraInfo.ChangeType.Lien };
		}
		protected override void ClearImplementation(){}
	}
}
