/*
 * Author query view model offering a single category choice plus an added "all categories" entry,
 * translating that choice into the ids in Model.IdCategorie. The birth and death date filters stay
 * active only while a physical person is chosen: leaving that category saves and clears them, and
 * returning restores them.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	public class SimpleMultiCategorieQueryViewModel : AuteurQueryViewModel
	{
		/// <summary>
		/// Id of the added "Toutes les catégories" entry; choosing it searches all three
		/// categories.
		/// </summary>
		const byte m_IdAllCategorie = 99;
		byte m_IdMyCategorie;

		public SimpleMultiCategorieQueryViewModel() : this(new AuteurQuery()) { }
		string m_BackupDateDebutNaissance = string.Empty;
		string m_BackupDateFinMort = string.Empty;


		public SimpleMultiCategorieQueryViewModel(AuteurQuery query) : base(query) { Init(); }
		public SimpleMultiCategorieQueryViewModel(AuteurQuery query, IList<IdLibelle<byte>> categorieList) : base(query, categorieList) { Init(); }

		protected override void ReinitInternal()
		{
			base.ReinitInternal();

			// The setter runs before the backups are cleared, so dates it saves when leaving a
			// physical person are discarded rather than kept for a later return.
			IdMyCategorie = m_IdAllCategorie;
			m_BackupDateDebutNaissance = string.Empty;
			m_BackupDateFinMort = string.Empty;
		}

		#region Methodes privées

		void Init()
		{
			// The base list is copied, so inserting the "all" entry leaves CategorieList
			// unchanged.
			MyCategorieList = new List<IdLibelle<byte>>(CategorieList);
			MyCategorieList.Insert(0, new IdLibelle<byte>(m_IdAllCategorie, "Toutes les catégories"));
			IdMyCategorie = m_IdAllCategorie;
		}

		#endregion


		public IList<IdLibelle<byte>> MyCategorieList { get; set; }

		public byte IdMyCategorie
		{
			get { return m_IdMyCategorie; }
			set
			{
				// The field starts at 0, so the call from Init with 99 always counts as a change.
				if (value != IdMyCategorie)
				{
					if (IdMyCategorie == Refonte.Constants.Auteur.Categorie.IdPersonnePhysique)
					{
						m_BackupDateDebutNaissance = DateDebutNaissance;
						m_BackupDateFinMort = DateFinMort;

						DateDebutNaissance = string.Empty;
						DateFinMort = string.Empty;
					}

					if (value == Refonte.Constants.Auteur.Categorie.IdPersonnePhysique)
					{
						// The backups are empty until a physical-person choice has been left, so
						// the first time this category is chosen any dates entered are cleared.
						DateDebutNaissance = m_BackupDateDebutNaissance;
						DateFinMort = m_BackupDateFinMort;
					}

					m_IdMyCategorie = value;
					OnPropertyChanged("IdMyCategorie");
					OnPropertyChanged("IsPersonnePhysique");
				}

				// The category ids are rebuilt on every assignment, even when the value has not
				// changed.
				Model.IdCategorie.Clear();
				if (IdMyCategorie == m_IdAllCategorie)
				{
					Model.IdCategorie.Add(SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdPersonnePhysique);
					Model.IdCategorie.Add(SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdCollectivite);
					Model.IdCategorie.Add(SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdCongres);
				}
				else
				{
					Model.IdCategorie.Add(IdMyCategorie);
				}
			}
		}

		public bool IsPersonnePhysique
		{
			get { return m_IdMyCategorie == SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdPersonnePhysique; }
		}
	}
}
