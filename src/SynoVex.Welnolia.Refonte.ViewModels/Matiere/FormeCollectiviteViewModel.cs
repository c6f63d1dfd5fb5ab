/*
 * Edits a corporate-body form made of three nested name levels (body, sub-body, sub-sub-body) plus
 * an optional territory, each property reading and writing the matching entry of
 * MatiereFormeCollectiviteData.Noms. Each level also has a QualificatifsViewModel over that name's
 * qualifier list, whose change events are relayed so FormeNormee is recomputed. FormeNormee joins
 * the shown levels with ". " and falls back to FormeAuLong when nothing was produced. BeginEdit,
 * EndEdit and CancelEdit snapshot, commit or restore the scalar fields and forward the same call
 * to the three qualifier view models.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	using System.ComponentModel;
	using System.ServiceModel;
	using System.Text;

	using SynoVex.Welnolia.Refonte.ClientLayer.Services;
	using SynoVex.Welnolia.Refonte.DataContracts.Combined;
	using SynoVex.Welnolia.Refonte.DataContracts.Data;
	using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
	using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
	using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
	using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
	using SynoVex.Welnolia.Refonte.ServiceContracts;
	using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
	using SynoVex.Utility;
	using SynoVex.Utility.ViewModels;
	using SynoVex.Utility.ViewModels.Commands;
	using SynoVex.Utility.ViewModels.ServiceInterfaces;

	using WelnoliaUtility;
	using SynoVex.Welnolia.Refonte.Shared;


	public class FormeCollectiviteViewModel : FormesListViewModel.FormeViewModel, System.ComponentModel.IDataErrorInfo, System.ComponentModel.IEditableObject
	{
		#region Variables locales

		/// <summary>
		/// Scalar snapshot taken by BeginEdit and written back by CancelEdit; qualifier lists are
		/// backed up by their own view models.
		/// </summary>
		string m_BackupTerritoire;
		string m_BackupLibelle;
		string m_BackupArticle;
		bool m_BackupMaintienArticle;
		bool m_BackupVisible;
		string m_BackupLibelleS;
		bool m_BackupVisibleS;
		string m_BackupLibelleSS;

		/// <summary>
		/// One qualifier editor per name level, created in the constructor and kept for the life of
		/// the form.
		/// </summary>
		QualificatifsViewModel m_Qualificatifs;
		QualificatifsViewModel m_QualificatifsS;
		QualificatifsViewModel m_QualificatifsSS;

		#endregion

		#region Ctor

		public FormeCollectiviteViewModel(FormeBaseData model, FormesListViewModel parentViewModel = null)
			: base(model, parentViewModel)
		{
			// Sous-ressources de premier niveau
			this.m_Qualificatifs = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCollectivite, ExtModel.Noms[0].Qualificatifs);
			// Each level has its own handler so the relayed notification names the matching
			// property.
			this.m_Qualificatifs.PropertyChanged += new PropertyChangedEventHandler(Qualificatifs_PropertyChanged);

			// Sous-ressources de 2ème niveau
			this.m_QualificatifsS = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCollectivite, ExtModel.Noms[1].Qualificatifs);
			this.m_QualificatifsS.PropertyChanged += new PropertyChangedEventHandler(QualificatifsSous_PropertyChanged);

			// Sous-ressources de 3ème niveau
			this.m_QualificatifsSS = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCollectivite, ExtModel.Noms[2].Qualificatifs);
			this.m_QualificatifsSS.PropertyChanged += new PropertyChangedEventHandler(QualificatifsSousSous_PropertyChanged);
			// On force le focus sur le premier champ de saisie de la forme
			this.FocusMainField();
		}

		#endregion

		public MatiereFormeCollectiviteData ExtModel
		{
			get
			{
				return (MatiereFormeCollectiviteData)this.Model;
			}
		}

		public bool HaveCollectivite
		{
			// HaveCollectivite, HaveCollectiviteS and HaveCollectiviteSS compare Noms.Count with
			// 0, 1 and 2 to tell how many levels exist.
			get { return ExtModel.Noms.Count > 0; }
		}

		public bool HaveCollectiviteS
		{
			get { return ExtModel.Noms.Count > 1; }
		}

		public bool HaveCollectiviteSS
		{
			get { return ExtModel.Noms.Count > 2; }
		}

		public string Territoire
		{
			get
			{
				return this.ExtModel.Territoire;
			}
			set
			{
				if (this.ExtModel.Territoire != value)
				{
					this.ExtModel.Territoire = value;
					OnPropertyChanged("Territoire");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string Libelle
		{
			get
			{
				// Returns an empty label for an empty Noms list so validation and FormeNormee read
				// "" instead of indexing.
				if (ExtModel.Noms.Count > 0)
				{
					return ExtModel.Noms[0].Libelle;
				}
				return "";
			}
			set
			{
				if (ExtModel.Noms[0].Libelle != value)
				{
					ExtModel.Noms[0].Libelle = value;
					OnPropertyChanged("Libelle");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		private bool m_IsLibelleFocused;

		public bool IsLibelleFocused
		{
			get { return m_IsLibelleFocused; }
			set
			{
				if (value != m_IsLibelleFocused)
				{
					m_IsLibelleFocused = value;
					OnPropertyChanged("IsLibelleFocused");
				}
			}
		}

		/// <summary>
		/// Forcer le focus sur le champ principale
		/// </summary>
		public override void FocusMainField()
		{
			this.IsLibelleFocused = true;
		}

		public string Article
		{
			get
			{
				return this.ExtModel.Noms[0].Article;
			}
			set
			{
				if (this.ExtModel.Noms[0].Article != value)
				{
					this.ExtModel.Noms[0].Article = value;
					OnPropertyChanged("Article");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public bool MaintienArticle
		{
			get
			{
				return this.ExtModel.Noms[0].MaintienArticle;
			}
			set
			{
				if (this.ExtModel.Noms[0].MaintienArticle != value)
				{
					this.ExtModel.Noms[0].MaintienArticle = value;
					OnPropertyChanged("MaintienArticle");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public bool Visible
		{
			get
			{
				return this.ExtModel.Noms[0].Visible;
			}
			set
			{
				if (this.ExtModel.Noms[0].Visible != value)
				{
					this.ExtModel.Noms[0].Visible = value;
					OnPropertyChanged("Visible");
					// LibelleS is raised because its validation rule applies only when the first
					// level is hidden.
					OnPropertyChanged("LibelleS");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string LibelleS
		{
			get
			{
				return this.ExtModel.Noms[1].Libelle;
			}
			set
			{
				if (this.ExtModel.Noms[1].Libelle != value)
				{
					this.ExtModel.Noms[1].Libelle = value;
					OnPropertyChanged("LibelleS");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public bool VisibleS
		{
			get
			{
				return this.ExtModel.Noms[1].Visible;
			}
			set
			{
				if (this.ExtModel.Noms[1].Visible != value)
				{
					this.ExtModel.Noms[1].Visible = value;
					OnPropertyChanged("VisibleS");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string LibelleSS
		{
			get
			{
				return this.ExtModel.Noms[2].Libelle;
			}
			set
			{
				if (this.ExtModel.Noms[2].Libelle != value)
				{
					this.ExtModel.Noms[2].Libelle = value;
					OnPropertyChanged("LibelleSS");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public override string FormeNormee
		{
			get
			{
				var SB = new StringBuilder();

				// The territory comes first, then each level, each part followed by ". ".
				var bZP = !string.IsNullOrEmpty(this.Territoire);
				if (bZP)
				{
					SB.Append(this.Territoire);
					SB.Append(". ");
				}

				// The first level appears only when Visible is set and its label is non-empty;
				// Territoire "Paris", article "La", label "Cour" and qualifiers a and b give
				// "Paris. La Cour (a ; b). " before the final trim.
				if (this.Visible && Libelle.Length != 0)
				{
					if (Article.Length != 0)
					{
						SB.Append(Article);
						SB.AppendSpaceIf();
					}
					SB.Append(Libelle);
					if (Qualificatifs != null && Qualificatifs.QualificatifsList.Count != 0)
					{
						SB.Append(" (");
						foreach (var qualificatif in Qualificatifs.QualificatifsList)
						{
							SB.Append(qualificatif.Texte).Append(" ; ");
						}
						// Drops the trailing " ; " left after the last qualifier.
						SB.Remove(SB.Length - 3, 3);
						SB.Append(')');
					}
					SB.Append(". ");
				}
				if (this.VisibleS && LibelleS.Length != 0)
				{
					SB.Append(LibelleS);
					if (QualificatifsS != null && QualificatifsS.QualificatifsList.Count != 0)
					{
						SB.Append(" (");
						foreach (var qualificatif in QualificatifsS.QualificatifsList)
						{
							SB.Append(qualificatif.Texte).Append(" ; ");
						}
						SB.Remove(SB.Length - 3, 3);
						SB.Append(')');
					}
					SB.Append(". ");
				}
				// The third level has no visibility flag and is shown whenever its label is
				// non-empty.
				if (LibelleSS.Length != 0)
				{
					SB.Append(LibelleSS);
					if (QualificatifsSS != null && QualificatifsSS.QualificatifsList.Count != 0)
					{
						SB.Append(" (");
						foreach (var qualificatif in QualificatifsSS.QualificatifsList)
						{
							SB.Append(qualificatif.Texte).Append(" ; ");
						}
						SB.Remove(SB.Length - 3, 3);
						SB.Append(')');
					}
					SB.Append(". ");
				}
				if (SB.Length > 0)
				{
					// Removes the last ". " separator, so "Paris. La Cour. " becomes "Paris. La
					// Cour"; a lone territory becomes "Paris".
					SB.Remove(SB.Length - 2, 2);
				}
				// FormeAuLong is used only when no territory or level produced text.
				if (SB.Length == 0 && !string.IsNullOrEmpty(FormeAuLong))
				{
					SB.Append(FormeAuLong);
				}

				this.AddSubdivision(SB);

				return SB.ToString();
			}
		}

		void Qualificatifs_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Every qualifier change is relayed as Qualificatifs, but only a change of
			// QualificatifsList alters the heading.
			OnPropertyChanged("Qualificatifs");
			if (e.PropertyName == "QualificatifsList")
			{
				OnPropertyChanged("FormeNormee");
			}
		}

		void QualificatifsSous_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("QualificatifsS");
			if (e.PropertyName == "QualificatifsList")
			{
				OnPropertyChanged("FormeNormee");
			}
		}

		void QualificatifsSousSous_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged("QualificatifsSS");
			if (e.PropertyName == "QualificatifsList")
			{
				OnPropertyChanged("FormeNormee");
			}
		}

		public QualificatifsViewModel Qualificatifs
		{
			get
			{
				return this.m_Qualificatifs;
			}
		}

		public QualificatifsViewModel QualificatifsS
		{
			get
			{
				return this.m_QualificatifsS;
			}
		}

		public QualificatifsViewModel QualificatifsSS
		{
			get
			{
				return this.m_QualificatifsSS;
			}
		}

		public override bool CanClose()
		{
			return string.IsNullOrEmpty(Error);
		}

		public string Error
		{
			get
			{
				var SB = new StringBuilder();
				// Only the first-level label is checked here, so CanClose does not apply the
				// sub-level rule reported by the indexer.
				if (string.IsNullOrEmpty(Libelle))
				{
					SB.AppendLine("Le libellé du collectivité est obligatoire");
				}
				return SB.ToString();
			}
		}

		public string this[string columnName]
		{
			get
			{
				var SB = new StringBuilder();
				if (columnName == "Libelle" && (string.IsNullOrEmpty(Libelle)))
				{
					SB.AppendLine("Le libellé de collectivité est obligatoire");
				}
				// The sub-level label becomes mandatory only when the first level is hidden.
				if (columnName == "LibelleS" && !Visible && string.IsNullOrEmpty(LibelleS))
				{
					SB.AppendLine("Le libellé de sous-collectivité est obligatoire");
				}
				return SB.ToString();
			}
		}

		public void BeginEdit()
		{
			// Snapshots the eight scalar fields, then opens an edit on each qualifier editor;
			// EndEdit and CancelEdit close them in the same order.
			m_BackupTerritoire = ExtModel.Territoire;
			m_BackupLibelle = ExtModel.Noms[0].Libelle;
			m_BackupArticle = ExtModel.Noms[0].Article;
			m_BackupMaintienArticle = ExtModel.Noms[0].MaintienArticle;
			m_BackupVisible = ExtModel.Noms[0].Visible;
			m_BackupLibelleS = ExtModel.Noms[1].Libelle;
			m_BackupVisibleS = ExtModel.Noms[1].Visible;
			m_BackupLibelleSS = ExtModel.Noms[2].Libelle;
			Qualificatifs.BeginEdit();
			QualificatifsS.BeginEdit();
			QualificatifsSS.BeginEdit();
		}

		public void EndEdit()
		{
			// Clearing FormeAuLong removes the fallback text, so FormeNormee is built from the
			// edited fields alone.
			this.Model.FormeAuLong = null;
			Qualificatifs.EndEdit();
			QualificatifsS.EndEdit();
			QualificatifsSS.EndEdit();
		}

		public void CancelEdit()
		{
			// Writes the snapshot back straight into the model, so no PropertyChanged is raised
			// for these fields.
			ExtModel.Territoire = m_BackupTerritoire;
			ExtModel.Noms[0].Libelle = m_BackupLibelle;
			ExtModel.Noms[0].Article = m_BackupArticle;
			ExtModel.Noms[0].MaintienArticle = m_BackupMaintienArticle;
			ExtModel.Noms[0].Visible = m_BackupVisible;
			ExtModel.Noms[1].Libelle = m_BackupLibelleS;
			ExtModel.Noms[1].Visible = m_BackupVisibleS;
			ExtModel.Noms[2].Libelle = m_BackupLibelleSS;
			Qualificatifs.CancelEdit();
			QualificatifsS.CancelEdit();
			QualificatifsSS.CancelEdit();
		}
	}
}
