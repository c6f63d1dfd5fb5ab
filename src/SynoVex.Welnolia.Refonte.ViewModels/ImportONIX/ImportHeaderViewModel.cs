/*
 * Header for an import fiche, built from one ImportData and filled at once by Reload. It shows the
 * file label on top, the supplier name at bottom left and a blank bottom right.
 */
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
	public class ImportHeaderViewModel : ViewModelBase
	{
		readonly ImportData m_Data;

		string m_HeaderBottomLeft;
		string m_HeaderBottomRight;
		string m_Libelle;

		public ImportHeaderViewModel( ImportData data )
		{
			m_Data = data;
			Reload();
		}

		public void Reload()
		{
			Libelle = m_Data.Libelle();
			HeaderBottomLeft = m_Data.NomFournisseur;
			HeaderBottomRight = "";
		}

		public string Libelle
		{
			get { return m_Libelle; }
			set
			{
				// Only Libelle skips the notification when the value is unchanged; the two bottom
				// setters always raise it.
				if( value != m_Libelle )
				{
					m_Libelle = value;
					OnPropertyChanged( "Libelle" ); 
				}
			}
		}
		
		public string HeaderBottomLeft
		{
			get { return m_HeaderBottomLeft; }
			private set { m_HeaderBottomLeft = value; OnPropertyChanged( "HeaderBottomLeft" ); }
		}

		public string HeaderBottomRight
		{
			get { return m_HeaderBottomRight; }
			private set { m_HeaderBottomRight = value; OnPropertyChanged( "HeaderBottomRight" ); }
		}

	}
}
