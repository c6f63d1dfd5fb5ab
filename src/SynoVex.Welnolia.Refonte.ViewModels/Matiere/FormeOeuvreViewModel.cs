/*
 * Edits one work-title form entry. It combines an author part, a title and title qualifiers held
 * in a MatiereFormeOeuvreData model. The author part is either a direct name with numbering or a
 * personal name. It also draws on a child QualificatifsViewModel whose list changes are relayed as
 * Qualificatifs and FormeNormee notifications. FormeNormee assembles the heading on every read.
 * The indexer and Error validate the title, the child qualifiers, and the rule that
 * QualificatifTitre and QualificatifTitreDate are not both set. BeginEdit, EndEdit and CancelEdit
 * snapshot and restore the scalar fields and forward the same calls to the child qualifiers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class FormeOeuvreViewModel : FormesListViewModel.FormeViewModel, System.ComponentModel.IDataErrorInfo, System.ComponentModel.IEditableObject
	{
		#region Constructeur
		public FormeOeuvreViewModel(FormeBaseData model, FormesListViewModel parentViewModel = null)
			: base(model, parentViewModel)
		{
			// The child qualifier editor is built over the model's Qualificatifs collection with
			// the IdPersonnePhysique category. Its events are subscribed before any edit starts.
			m_Qualificatifs = new QualificatifsViewModel(Constants.Auteur.Categorie.IdPersonnePhysique, ExtModel.Qualificatifs);
			m_Qualificatifs.PropertyChanged += new PropertyChangedEventHandler(Qualificatifs_PropertyChanged);

			// A fixed list of 13 id/label pairs, ids 1 to 13, exposed read-only through
			// QualificatifTitreList. The model itself stores QualificatifTitre as a string.
			m_QualificatifTitreList = new List<IdLibelle<short>>();
			m_QualificatifTitreList.Add(new IdLibelle<short>(1, "ballet"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(2, "bande dessinée"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(3, "émission radiophonique"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(4, "émission télévisée"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(5, "film"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(6, "installation"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(7, "installation audiovisuelle"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(8, "jeu vidéo"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(9, "opéra"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(10, "peinture"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(11, "sculpture"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(12, "série télévisée"));
			m_QualificatifTitreList.Add(new IdLibelle<short>(13, "tapisserie"));

			// Runs after the base constructor and the child setup, so the title starts flagged as
			// focused.
			FocusMainField();
		}
		#endregion Constructeur

		#region Propriétés
		public MatiereFormeOeuvreData ExtModel
		{
			// The cast throws InvalidCastException if the model passed in is not the work data
			// type.
			get { return (MatiereFormeOeuvreData)Model; }
		}

		private void Qualificatifs_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Every child change re-raises Qualificatifs. FormeNormee is raised only when
			// QualificatifsList changes, because the heading reads only that list.
			OnPropertyChanged("Qualificatifs");

			if (e.PropertyName == "QualificatifsList")
			{
				OnPropertyChanged("FormeNormee");
			}
		}

		public string Titre
		{
			get { return ExtModel.Titre; }
			set
			{
				if (ExtModel.Titre != value)
				{
					ExtModel.Titre = value;
					OnPropertyChanged("Titre");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		private bool m_IsTitreFocused;
		public bool IsTitreFocused
		{
			get { return m_IsTitreFocused; }
			set
			{
				if (value != m_IsTitreFocused)
				{
					m_IsTitreFocused = value;
					OnPropertyChanged("IsTitreFocused");
				}
			}
		}

		public override void FocusMainField()
		{
			IsTitreFocused = true;
		}

		public string QualificatifTitre
		{
			get { return ExtModel.QualificatifTitre; }
			set
			{
				// Also raises QualificatifTitreDate, because the indexer rule that forbids both
				// title qualifiers must be re-evaluated for the other field.
				if (ExtModel.QualificatifTitre != value)
				{
					ExtModel.QualificatifTitre = value;
					OnPropertyChanged("QualificatifTitre");
					OnPropertyChanged("QualificatifTitreDate");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string QualificatifTitreDate
		{
			get { return ExtModel.QualificatifTitreDate; }
			set
			{
				// Raises QualificatifTitre for the same reason: each field's error depends on the
				// other.
				if (ExtModel.QualificatifTitreDate != value)
				{
					ExtModel.QualificatifTitreDate = value;
					OnPropertyChanged("QualificatifTitreDate");
					OnPropertyChanged("QualificatifTitre");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		private List<IdLibelle<short>> m_QualificatifTitreList;

		public IList<IdLibelle<short>> QualificatifTitreList
		{
			get
			{
				return m_QualificatifTitreList;
			}
		}

		public string NomDirect
		{
			get { return ExtModel.NomDirect; }
			set
			{
				if (ExtModel.NomDirect != value)
				{
					ExtModel.NomDirect = value;
					OnPropertyChanged("NomDirect");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		private QualificatifsViewModel m_Qualificatifs;
		public QualificatifsViewModel Qualificatifs
		{
			get { return m_Qualificatifs; }
		}

		public string Numerotation
		{
			get { return ExtModel.Numerotation; }
			set
			{
				if (ExtModel.Numerotation != value)
				{
					ExtModel.Numerotation = value;
					OnPropertyChanged("Numerotation");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string Patronyme
		{
			get { return ExtModel.Patronyme; }
			set
			{
				if (ExtModel.Patronyme != value)
				{
					ExtModel.Patronyme = value;
					OnPropertyChanged("Patronyme");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string Prenom
		{
			get { return ExtModel.Prenom; }
			set
			{
				if (ExtModel.Prenom != value)
				{
					ExtModel.Prenom = value;
					OnPropertyChanged("Prenom");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		public string TermeRejete
		{
			get { return ExtModel.TermeRejete; }
			set
			{
				if (ExtModel.TermeRejete != value)
				{
					ExtModel.TermeRejete = value;
					OnPropertyChanged("TermeRejete");
					OnPropertyChanged("FormeNormee");
				}
			}
		}

		/// <summary>
		/// Forme normalisée en fonction du contenu des autres propriétés
		/// </summary>
		public override string FormeNormee
		{
			get
			{
				StringBuilder sb = new StringBuilder();

				// NomDirect is read through .Length, as are QualificatifTitre and
				// QualificatifTitreDate further down, so a null in any of them throws. A non-empty
				// NomDirect switches entirely to the direct form, and Patronyme, Prenom and
				// TermeRejete are then ignored.
				if (NomDirect.Length > 0)
				{ // La forme directe est utilisée
					sb.Append(NomDirect);
					sb.AppendWithSeparatorIf(" ", Numerotation);
				}
				else
				{ // La forme personnelle est utilisée
					sb.Append(Patronyme);
					sb.AppendWithSeparatorIf(", ", Prenom);
					sb.AppendWithSeparatorIf(" ", TermeRejete);
				}

				// Ajoute les qualificatifs sur auteurs entre parenthèses
				if (Qualificatifs.QualificatifsList.Count != 0)
				{
					sb.Append(" (");
					// Each qualifier's Texte is followed by " ; ", and the Remove call strips the
					// last three characters. For example, "peintre" and "1881-1973" give "
					// (peintre ; 1881-1973)".
					foreach (QualificatifViewModel q in Qualificatifs.QualificatifsList)
					{
						sb.Append(q.Texte).Append(" ; ");
					}
					sb.Remove(sb.Length - 3, 3);
					sb.Append(')');
				}

				// Le point introductif de séparation entre les zones auteur et titre
				if (sb.Length > 0)
				{
					sb.Append(". ");
				}

				// Titre
				sb.Append(Titre);

				// Le qualificatif sur le titre "forme abrégée" (ballet, film ...)
				if (QualificatifTitre.Length > 0)
				{
					sb.Append(" (").Append(QualificatifTitre).Append(")");
				}

				// La date du qualificatif sur le titre, sans le qualificatif (par ex. 2012)
				if (QualificatifTitreDate.Length > 0)
				{
					sb.Append(" (").Append(QualificatifTitreDate).Append(")");
				}
				//si Forme Normée est vide on lui associe Forme Au Long
				if (sb.Length == 0 && !string.IsNullOrEmpty(FormeAuLong))
				{
					sb.Append(FormeAuLong);
				}
				AddSubdivision(sb);

				return sb.ToString();
			}
		}
		#endregion Propriétés

		#region Validation
		/// <summary>
		/// Retourne True si le client peut etre fermé et qu'il n'y a aucune erreur
		/// </summary>
		public override bool CanClose()
		{
			// Closing is allowed only when Error is an empty string.
			return string.IsNullOrEmpty(Error);
		}

		/// <summary>
		/// Retourne null or empty string si pas d'erreur. Sinon retourne la liste des erreurs dans un string.
		/// </summary>
		/// <returns>Erreur ou non</returns>
		public string Error
		{
			// Passes the four validated column names to ConcatenatedColumnErrors; no other column
			// has a rule in the indexer.
			get { return this.ConcatenatedColumnErrors("Titre", "Qualificatifs", "QualificatifTitre", "QualificatifTitreDate"); }
		}

		/// <summary>
		/// Retourne null or empty string si pas d'erreur. Sinon retourne la liste des erreurs dans un string.
		/// </summary>
		/// <returns>Erreur ou non</returns>
		public string this[string columnName]
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				// Because of the else, Qualificatifs errors are gathered only when the column
				// asked for is "Qualificatifs". GetQualificatifErrors writes its messages into the
				// same builder.
				if (columnName == "Titre" && !StringUtils.IsNonWhiteSpace(Titre))
				{
					sb.AppendLine("Le titre est un champ obligatoire");
				}
				else if (columnName == "Qualificatifs")
				{
					Qualificatifs.GetQualificatifErrors(sb);
				}

				// The same message is reported under both QualificatifTitre and
				// QualificatifTitreDate, so either bound field shows it.
				if (columnName == "QualificatifTitre" && !string.IsNullOrEmpty(QualificatifTitre) && !string.IsNullOrEmpty(QualificatifTitreDate))
					sb.AppendLine("Un seul qualificatif sur titre possible");

				if (columnName == "QualificatifTitreDate" && !string.IsNullOrEmpty(QualificatifTitre) && !string.IsNullOrEmpty(QualificatifTitreDate))
					sb.AppendLine("Un seul qualificatif sur titre possible");

				return sb.ToString();
			}
		}
		#endregion Validation

		#region IEditableObject members
		private string m_BackupTitre;
		private string m_BackupPatronyme;
		private string m_BackupPrenom;
		private string m_BackupNomDirect;
		private string m_BackupNumerotation;
		private string m_BackupTermeRejete;
		private string m_BackupQualificatifTitre;
		private string m_BackupQualificatifTitreDate;

		/// <summary>
		/// TermeRejete, QualificatifTitre and QualificatifTitreDate are saved with the other fields,
		/// so CancelEdit restores their values.
		/// </summary>
		public void BeginEdit()
		{
			m_BackupTitre = ExtModel.Titre;
			m_BackupPatronyme = ExtModel.Patronyme;
			m_BackupPrenom = ExtModel.Prenom;
			m_BackupNomDirect = ExtModel.NomDirect;
			m_BackupNumerotation = ExtModel.Numerotation;
			m_BackupTermeRejete = ExtModel.TermeRejete;
			m_BackupQualificatifTitre = ExtModel.QualificatifTitre;
			m_BackupQualificatifTitreDate = ExtModel.QualificatifTitreDate;
			// The child qualifiers start their own edit in step with the scalar snapshot.
			Qualificatifs.BeginEdit();
		}

		public void EndEdit()
		{
			// Committing clears FormeAuLong and commits the child qualifiers as well.
			Model.FormeAuLong = null;
			Qualificatifs.EndEdit();
		}

		public void CancelEdit()
		{
			// Restores the snapshot directly on the model, bypassing the setters and their
			// notifications, and then cancels the child qualifiers' edit.
			ExtModel.Titre = m_BackupTitre;
			ExtModel.Patronyme = m_BackupPatronyme;
			ExtModel.Prenom = m_BackupPrenom;
			ExtModel.NomDirect = m_BackupNomDirect;
			ExtModel.Numerotation = m_BackupNumerotation;
			ExtModel.TermeRejete = m_BackupTermeRejete;
			ExtModel.QualificatifTitre = m_BackupQualificatifTitre;
			ExtModel.QualificatifTitreDate = m_BackupQualificatifTitreDate;
			Qualificatifs.CancelEdit();
		}
		#endregion IEditableObject members
	}
}
