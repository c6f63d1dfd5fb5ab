/*
 * Row view models for a list: the base class holds the row index, the details-visible flag and the
 * check state, with change notifications. The generic subclass wraps one content item, exposes its
 * label and reference, and builds its row details lazily through a supplied delegate.
 */
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public abstract class CommonLineViewModel : ViewModelBase
	{
		private int m_Index;
		private bool m_DetailsVisible;
		private bool m_IsChecked;

		/*PUBLIC*/
		public abstract EntiteReferenceLibelle EntiteReferenceLibelle { get; }
		public abstract EntiteReference EntiteReference { get; }

		protected CommonLineViewModel(int index)
		{
			Index = index;
		}

		public int Index
		{
			get { return m_Index; }
			set
			{
				if(value != m_Index)
				{
					m_Index = value;
					OnPropertyChanged("Index");
				}
			}
		}

		public bool DetailsVisible
		{
			get { return m_DetailsVisible; }
			set
			{
				if(value != m_DetailsVisible)
				{
					m_DetailsVisible = value;
					OnPropertyChanged("DetailsVisible");
				}
			}
		}

		public bool IsChecked
		{
			get { return m_IsChecked; }
			set
			{
				if(value != m_IsChecked)
				{
					m_IsChecked = value;
					OnPropertyChanged("IsChecked");
				}
			}
		}
	}

	public class CommonLineViewModel<T> : CommonLineViewModel
		where T : EntiteReferenceLibelle
	{
		public delegate object GetRowDetailsDelegate(T data);
		private object m_RowDetails;
		private readonly GetRowDetailsDelegate m_GetRowDetails = null;

		public CommonLineViewModel(int index, ICommand openLinkCommand, T content, GetRowDetailsDelegate getRowDetails) : base(index)
		{
			m_GetRowDetails = getRowDetails;
			OpenLinkCommand = openLinkCommand;
			Content = content;
		}


		public T Content { get; private set; }

		/// <summary>
		/// Reads through Content, so Content must not be null.
		/// </summary>
		public string Libelle
		{
			get { return Content.Libelle; }
		}

		public override EntiteReferenceLibelle EntiteReferenceLibelle
		{
			get { return Content; }
		}

		public override EntiteReference EntiteReference
		{
			get { return Content.EntiteReference; }
		}

		public object RowDetails
		{
			get
			{
				// Details are computed on the first read and cached; a null result is not cached,
				// so the delegate runs again on the next read.
				if(m_RowDetails == null
					&& m_GetRowDetails != null)
				{
					m_RowDetails = m_GetRowDetails(Content);
				}

				return m_RowDetails;
			}
		}

		public ICommand OpenLinkCommand { get; private set; }
	}
}
