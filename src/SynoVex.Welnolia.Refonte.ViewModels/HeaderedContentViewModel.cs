/*
 * Loads a header and content in the background through BackgroundProcessViewModel and shows them
 * once the work returns. One constructor takes the title up front; the other reads the header,
 * content and title from a triple returned by the work.
 */
using System;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class HeaderedContentViewModel : TitledViewModel
	{
		private readonly BackgroundProcessViewModel m_BackgroundProcess;
		private object m_Header;
		private object m_Content;

		public HeaderedContentViewModel(Func<Tuple<object, object>> doWork, string title)
		{
			m_BackgroundProcess = new BackgroundProcessViewModel();
			m_BackgroundProcess.Run(doWork, result =>
			                                	{
			                                		// The given title is applied even when the work
			                                		// returns null, in which case the header and content
			                                		// stay unset.
			                                		Title = title;
			                                		if (result != null)
			                                		{
			                                			Header = result.Item1;
			                                			Content = result.Item2;
			                                		}
			                                	});
		}

		public HeaderedContentViewModel(Func<Tuple<object, object, object>> doWork)
		{
			m_BackgroundProcess = new BackgroundProcessViewModel();
			m_BackgroundProcess.Run(doWork, result =>
			                                	{
			                                		// A null result leaves the header, content and title
			                                		// all unset.
			                                		if (result != null)
			                                		{
			                                			Header = result.Item1;
			                                			Content = result.Item2;
			                                			Title = result.Item3;
			                                		}
			                                	});
		}

		public BackgroundProcessViewModel BackgroundProcess
		{
			get { return m_BackgroundProcess; }
		}

		public object Header
		{
			get { return m_Header; }
			set
			{
				// Compared by reference, so only a different object triggers OnPropertyChanged.
				if (value != m_Header)
				{
					m_Header = value;
					OnPropertyChanged("Header");
				}
			}
		}

		public object Content
		{
			get { return m_Content; }
			set
			{
				if (value != m_Content)
				{
					m_Content = value;
					OnPropertyChanged("Content");
				}
			}
		}
	}
}
