/*
 * Wraps an author link search and turns the author it reports into an entity reference with a
 * display label. When the search raises a change of AuteurListData, the handler builds an
 * EntiteReferenceLibelle from that author. Libelle and EntiteReference are then read through it.
 * The edit and validation members report no errors and keep no state.
 */
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	public class CollectiviteSearchViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
	{
		#region Champs et Proprietes

		public ICommand CloseDialogCommand { get; private set; }

		public AuteurLinkSearchViewModel AuteurLinkSearch
		{
			get;
            private set;
		}

		public NewAuteurViewModel NewAuteurViewModel
		{
			get;
            private set;
		}
		private CollectiviteFormeData m_CollectiviteFormeData;

		#endregion

		/// <summary>
		/// The search shown by the dialog; the author checked in its list becomes the chosen one.
		/// </summary>
		public CollectiviteSearchViewModel()
		{
			AuteurLinkSearch = new AuteurLinkSearchViewModel();
			// This subscription keeps EntiteReferenceLibelle in step with the search; without it
			// the chosen author is never picked up.
			AuteurLinkSearch.PropertyChanged += AuteurLink_PropertyChanged;
		}

		#region Commandes

		private void AuteurLink_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "AuteurListData")
			{
				if (AuteurLinkSearch.AuteurListData != null)
				{
					AuteurListData auteur = AuteurLinkSearch.AuteurListData;
					// The reference is typed with the author entity type and the author's id, and
					// labelled with the FormeNormee of the first forme autorite, so the author
					// needs at least one.
					EntiteReferenceLibelle = new EntiteReferenceLibelle(new EntiteReference(Constants.Global.TypeEntite.IdAuteur, auteur.EntiteReference.Id), auteur.FormeAutorite[0].FormeNormee);
				}
				else
				{
					// Clearing the search clears the reference, so Libelle becomes empty and
					// EntiteReference null.
					EntiteReferenceLibelle = null;
				}
			}
		}

		private EntiteReferenceLibelle m_EntiteReferenceLibelle;

		public EntiteReferenceLibelle EntiteReferenceLibelle
		{
			get
			{
				return m_EntiteReferenceLibelle;
			}
			set
			{
				EntiteReferenceLibelle eParametrageRegle = value;
				if (eParametrageRegle != m_EntiteReferenceLibelle)
				{
					m_EntiteReferenceLibelle = eParametrageRegle;
					// Libelle and EntiteReference are derived from this value, so their changes
					// are raised here too.
					OnPropertyChanged("EntiteReferenceLibelle");
					OnPropertyChanged("Libelle");
					OnPropertyChanged("EntiteReference");
				}
			}
		}

		public string Libelle
		{
			get
			{
				if (EntiteReferenceLibelle == null)
				{
					return "";
				}
				return EntiteReferenceLibelle.Libelle;
			}
		}

		public EntiteReference EntiteReference
		{
			get
			{
				if (EntiteReferenceLibelle == null)
				{
					return null;
				}
				return EntiteReferenceLibelle.EntiteReference;
			}
		}

		#endregion

		#region Methodes

		public void BeginEdit()
		{

		}

		public void CancelEdit()
		{
			
		}

		public void EndEdit()
		{


		}

		public string Error
		{
			get
			{
				return null;
			}
		}

		public string this[string columnName]
		{
			get
			{
				return null;
			}
		}

		private bool IsValid()
		{
			return string.IsNullOrEmpty(Error);
		}

		#endregion Methodes
	}
}
