/*
 * Fetches one oeuvre's summary data from the oeuvre service once, in the constructor, and exposes
 * it read-only. If the call fails, the error is shown in the exception dialog and Data stays null,
 * so consumers must handle a null value.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
	public class OeuvreSummaryViewModel : ViewModelBase
	{
		private readonly OeuvreSummaryData m_Data;

		public OeuvreSummaryViewModel(int idOeuvre)
		{
			try
			{
				using (var serviceHolder = ServiceFactory.CreateService<IOeuvreService>())
					m_Data = serviceHolder.Proxy.GetOeuvreSummaryData(idOeuvre);
			}
			catch (Exception ex)
			{
				ExceptionDialogViewModel.ShowDialog(ex);
			}
		}

		public OeuvreSummaryData Data { get { return m_Data; } }
	}
}
