/*
 * Wraps one qualifier model as an editable row in a list owned by a QualificatifsViewModel,
 * forwarding delete and move commands and move availability to that parent. The author category
 * given at construction picks the list of qualifier types, and for a physical person choosing a
 * type fills in a default text. BeginEdit and CancelEdit snapshot and restore the text and type,
 * while validation requires a non-blank text and names the type in its message.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	public class QualificatifViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
	{
		#region Attributs
		public FormeCommunQualificatif Model;
		byte m_IdCategorie;
		/// <summary>
		/// Snapshot written by BeginEdit and read back only by CancelEdit.
		/// </summary>
		public string m_Texte;
		public byte m_IdTypeQualificatif;
		QualificatifsViewModel m_ParentViewModel;
		#endregion


		#region Constructeur
		public QualificatifViewModel(byte idCategorie, QualificatifsViewModel parentViewModel, FormeCommunQualificatif model)
		{
			m_ParentViewModel = parentViewModel;
			m_IdCategorie = idCategorie;
			// A null model is replaced by an empty one, so the properties below never need to
			// check Model for null.
			this.Model = model ?? new FormeCommunQualificatif();
		}
		#endregion


		#region Propriétés
		public string Texte
		{
			get { return Model.Texte; }
			set
			{
				// Null is stored as an empty string, so assigning null over an already empty text
				// raises no change notice.
				var val = value ?? string.Empty;
				if (val != Model.Texte)
				{
					Model.Texte = val;
					OnPropertyChanged("Texte");
				}
			}
		}

		/// <summary>
		/// Any category other than the three handled yields null, which LibelleTypeQualificatif
		/// accepts as having no label.
		/// </summary>
		public IList<IdLibelle<byte>> TypeQualificatifList
		{
			get
			{
				switch (m_IdCategorie)
				{
					case Constants.Auteur.Categorie.IdPersonnePhysique:
						return InstanceData.Instance.Personne.TypeQualificatifList;
					case Constants.Auteur.Categorie.IdCollectivite:
						return InstanceData.Instance.Collectivite.TypeQualificatifList;
					case Constants.Auteur.Categorie.IdCongres:
						return InstanceData.Instance.Congres.TypeQualificatifList;
					default:
						break;
				}

				return null;
			}
		}

		public byte IdTypeQualificatif
		{
			get { return Model.IdTypeQualificatif; }
			set
			{
				var val = value;
				// Only an actual change rewrites Texte, so picking the same type again keeps the
				// user's text. Any real change replaces it: a physical person gets a fixed wording
				// for the three known types and empty text otherwise, and every other category
				// gets empty text.
				if (val != Model.IdTypeQualificatif)
				{
					Model.IdTypeQualificatif = val;
					if (m_IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique)
					{
						switch (val)
						{
							case Constants.Personne.TypeQualificatif.IdAuteurPretendu:
								Texte = "auteur prétendu";
								break;
							case Constants.Personne.TypeQualificatif.IdPseudonyme:
								Texte = "pseudonyme";
								break;
							case Constants.Personne.TypeQualificatif.IdPseudonymeCollectif:
								Texte = "pseudonyme collectif";
								break;
							default:
								Texte = string.Empty;
								break;
						}
					}
					else
					{
						Texte = string.Empty;
					}

					// IdTypeCtrl is computed from the type, so its notice is raised here as well.
					OnPropertyChanged("IdTypeQualificatif");
					OnPropertyChanged("IdTypeCtrl");
				}
			}
		}

		/// <summary>
		/// For a physical person this is the type id itself; for every other category the value is
		/// 0.
		/// </summary>
		public byte IdTypeCtrl
		{
			get
			{
				if (m_IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique)
				{
					return IdTypeQualificatif;
				}
				else if (m_IdCategorie == Constants.Auteur.Categorie.IdCollectivite)
				{
					switch (IdTypeQualificatif)
					{
						case 0:
							return 0;
						case 3:
							return 0;
						case 2:
							return 0;
						case 1:
							return 0;
					}
				}
				else if (m_IdCategorie == Constants.Auteur.Categorie.IdCongres)
				{
					switch (IdTypeQualificatif)
					{
						case 0:
							return 0;
						case 3:
							return 0;
						case 2:
							return 0;
						case 1:
							return 0;
					}
				}

				return 0;
			}
		}

		/// <summary>
		/// Each row hands out the parent's command instances rather than its own.
		/// </summary>
		public ICommand DeleteQualificatifCommand { get { return m_ParentViewModel.DeleteQualificatifCommand; } }
		public ICommand MoveUpQualificatifCommand { get { return m_ParentViewModel.MoveUpQualificatifCommand; } }
		public ICommand MoveDownQualificatifCommand { get { return m_ParentViewModel.MoveDownQualificatifCommand; } }
		public bool CanMoveUp { get { return m_ParentViewModel.CanMoveUp(this); } }
		public bool CanMoveDown { get { return m_ParentViewModel.CanMoveDown(this); } }
		/// <summary>
		/// The answers come from the parent and can change without this row changing, so the parent
		/// must call this for bindings to re-read them.
		/// </summary>
		public void OnMoveabilityChanged()
		{
			OnPropertyChanged("CanMoveUp");
			OnPropertyChanged("CanMoveDown");
		}
		#endregion



		#region Propriétés statiques
		/// <summary>
		/// These lists come from the physical-person data whatever this row's category is.
		/// </summary>
		public IList<IdLibelle<short>> ProfessionList
		{
			get { return InstanceData.Instance.Personne.ProfessionList; }
		}
		public IList<IdLibelle<short>> TitreNobiliaireList
		{
			get { return InstanceData.Instance.Personne.TitreNobiliaireList; }
		}
		public IList<IdLibelle<short>> TitreReligieuxList
		{
			get { return InstanceData.Instance.Personne.TitreReligieuxList; }
		}
		public IList<IdLibelle<byte>> LigneeList
		{
			get { return InstanceData.Instance.Personne.LigneeList; }
		}
		public IList<IdLibelle<short>> PersonnageFictifList
		{
			get { return InstanceData.Instance.Personne.PersonnageFictifList; }
		}
		#endregion



		#region IEditableObject
		public void BeginEdit()
		{
			m_Texte = Texte;
			m_IdTypeQualificatif = IdTypeQualificatif;
		}
		public void CancelEdit()
		{
			// The type is restored before Texte, so the type setter cannot overwrite the
			// restored text with its default wording.
			IdTypeQualificatif = m_IdTypeQualificatif;
			Texte = m_Texte;
		}
		/// <summary>
		/// Nothing to commit, because the setters already write each edit straight into Model.
		/// </summary>
		public void EndEdit()
		{
		}
		#endregion



		#region IDataErrorInfo
		public string Error
		{
			get
			{
				// Whitespace-only text counts as missing. The message label comes from the
				// category's type list, looked up by the type id.
				if (!StringUtils.IsNonWhiteSpace(Texte))
				{
					return string.Format("Le qualificatif '{0}' est un champ obligatoire", LibelleTypeQualificatif());
				}

				return string.Empty;
			}
		}
		private string LibelleTypeQualificatif()
		{
			// A linear search by id; with no list or no match the label is empty, and the message
			// reads "Le qualificatif '' est un champ obligatoire".
			var list = TypeQualificatifList;
			if (list != null)
			{
				foreach (var item in list)
				{
					if (item.Id == IdTypeQualificatif)
						return item.Libelle;
				}
			}
			return string.Empty;
		}
		public string this[string columnName]
		{
			get
			{
				// Only the Texte column is validated; every other column reports no error.
				if (columnName == "Texte")
				{
					if (!StringUtils.IsNonWhiteSpace(Texte))
					{
						return string.Format("Le qualificatif '{0}' est un champ obligatoire", LibelleTypeQualificatif());
					}
				}
				return string.Empty;
			}
		}
		#endregion
	}
}
