/*
 * Wraps one blob list row and an arbitrary blob object so they can be shown as a line. Apart from
 * a checkable flag, every property is read-only and taken from the row. The category label and the
 * supplier are looked up in the shared InstanceData tables, so those tables must already be
 * loaded. The class is marked obsolete.
 */
using System;

using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	[Obsolete("No longer used")]
	public class DetailedBlobViewModel : ViewModelBase
	{
		private readonly BlobListDataBase		m_Data;
		private readonly object				m_Blob;

		private bool						m_IsChecked;

		public DetailedBlobViewModel(BlobListDataBase data, object blob)
		{
			m_Data = data;
			m_Blob = blob;
		}

		public int Id
		{
			get { return m_Data.EntiteReference.Id; }
		}

		public bool IsChecked
		{
			get { return m_IsChecked; }
			set
			{
				// Notification is raised only on a real change, so setting the same value twice
				// fires nothing.
				if (value != m_IsChecked)
				{
					m_IsChecked = value;
					OnPropertyChanged("IsChecked");
				}
			}
		}

		public BlobListDataBase Data
		{
			get { return m_Data; }
		}
		public object Blob
		{
			get { return m_Blob; }
		}

		public DateTime DateEnvoi
		{
			get { return m_Data.QuandEnvoi; }
		}
		public string Filename
		{
			get { return m_Data.Fichier.Libelle; }
		}

		public string CategorieLibelle
		{
			get
			{
				// The label comes from the global category table keyed by the row's category, not
				// from the row itself.
				return InstanceData.Instance.Global.CategorieBlobData.GetLibelle(m_Data.CategorieBlob);
			}
		}
		public string IdIsu
		{
			get { return Constants.Lot.Isu.NoCalipseIf(m_Data.IdIsu); }
		}

		public string IdLot
		{
			get { return Constants.Lot.Lot.NoCalipseIf(m_Data.IdLot); }
		}

		public string ValiseFilename
		{
			get
			{
				// A row without a valise shows the placeholder text instead of throwing.
				if (m_Data.Valise != null)
				{
					return m_Data.Valise.Libelle;
				}
				return "«aucune valise»";
			}
		}

		public IdLibelle<Fournisseur> Fournisseur
		{
			get
			{
				// The supplier key from the row indexes the system supplier table.
				return InstanceData.Instance.Systeme.Fournisseur[m_Data.Fournisseur];
			}
		}
	}
}
