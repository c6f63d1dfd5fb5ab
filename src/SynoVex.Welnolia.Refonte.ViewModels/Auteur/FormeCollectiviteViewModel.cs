/*
 * Edits a collectivite forme made of a territory and three levels of names: the main one, a
 * sub-level and a sub-sub-level, each with its own qualifiers. Setters write straight into the
 * model's Noms entries and call FormeChanged, which announces the FormeNormee and FormeNominale
 * strings that are rebuilt on each read. Qualifier lists are wrapped in three
 * QualificatifsViewModel whose changes also feed FormeChanged. Error and the indexer drive
 * validation, which the picker dialog reads before closing. BeginEdit, EndEdit and CancelEdit
 * snapshot, trim or restore the model, and CreateNow sends it to the author domain service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	/// <summary>
	/// ViewModel de CollectiviteFormeData
	/// </summary>
	public class FormeCollectiviteViewModel : FormesListViewModel.FormeViewModel, IDataErrorInfo, IEditableObject
	{
        /// <summary>
        /// The model must hold at least three Noms, since entries 0, 1 and 2 are read here and by
        /// the name properties.
        /// </summary>
        public FormeCollectiviteViewModel(CollectiviteFormeData model, FormesListViewModel parentViewModel = null)
			: base(model, parentViewModel)
		{
            m_Qualificatifs = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCollectivite, ExtModel.Noms[0].Qualificatifs);
            // Each qualifier view model is subscribed so that its edits are re-raised on this
            // object and, for QualificatifsList, reflected in the formes.
            m_Qualificatifs.PropertyChanged += Qualificatifs_PropertyChanged;

            m_QualificatifsS = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCollectivite, ExtModel.Noms[1].Qualificatifs);
            m_QualificatifsS.PropertyChanged += QualificatifsSous_PropertyChanged;

            m_QualificatifsSS = new QualificatifsViewModel(Constants.Auteur.Categorie.IdCollectivite, ExtModel.Noms[2].Qualificatifs);
            m_QualificatifsSS.PropertyChanged += QualificatifsSousSous_PropertyChanged;

            // Puts focus on the main label when the view opens, through IsLibelleFocused.
            FocusMainField();
		}

        /// <summary>
        /// Gets the collectivite forme.
        /// </summary>
		new public CollectiviteFormeData ExtModel { get { return (CollectiviteFormeData)Model; } }

		/// <summary>
		/// Notifie le changement des formes.
		/// </summary>
		private void FormeChanged()
		{
            // Both composed formes are computed on read, so any field they depend on must call
            // this after changing.
            OnPropertyChanged("FormeNormee");
            OnPropertyChanged("FormeNominale");

		}

		#region Propriétés Metier (Résolution des conflits entre propriétés)

		/// <summary>
		/// Gets or sets the territoire.
		/// </summary>
		/// <value>The territoire.</value>
		public string Territoire
		{
			// An empty or null territory is left out of both formes; a set one is written first,
			// followed by ". ".
			get { return ExtModel.Territoire; }
			set
			{
                if (ExtModel.Territoire != value)
				{
                    ExtModel.Territoire= value;
					OnPropertyChanged("Territoire");
					FormeChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the libelle.
		/// </summary>
		/// <value>The libelle.</value>
		public string Libelle
		{
			get { return (ExtModel.Noms[0].Libelle); }
			set
			{
                if (ExtModel.Noms[0].Libelle != value)
				{
                    ExtModel.Noms[0].Libelle = value;
					OnPropertyChanged("Libelle");
					FormeChanged();
				}
			}
		}

        private bool m_IsLibelleFocused;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is libelle focused.
        /// </summary>
        /// <value>The is libelle focused.</value>
        public bool IsLibelleFocused
        {
            get
            {
                return m_IsLibelleFocused;
            }
            set
            {
                if (value != m_IsLibelleFocused)
                {
                    m_IsLibelleFocused = value;
                    OnPropertyChanged("IsLibelleFocused");
                }
            }
        }

		public override void FocusMainField()
		{
            // The setter only raises a change when the flag was false, so a second call while
            // already focused does nothing.
            IsLibelleFocused = true;
		}

		/// <summary>
		/// Gets or sets the article.
		/// </summary>
		/// <value>The article.</value>
		public string Article
		{
			get { return (ExtModel.Noms[0].Article); }
			set
			{
                if (ExtModel.Noms[0].Article != value)
				{
                    ExtModel.Noms[0].Article = value;
					OnPropertyChanged("Article");
					FormeChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [maintien article].
		/// </summary>
		/// <value><c>true</c> if [maintien article]; otherwise, <c>false</c>.</value>
		public bool MaintienArticle
		{
			get { return (ExtModel.Noms[0].MaintienArticle); }
			set
			{
                if (ExtModel.Noms[0].MaintienArticle != value)
				{
                    ExtModel.Noms[0].MaintienArticle = value;
					OnPropertyChanged("MaintienArticle");
					FormeChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="FormeCollectiviteViewModel"/> is collectivite.
		/// </summary>
		/// <value><c>true</c> if collectivite; otherwise, <c>false</c>.</value>
		public bool Visible
		{
			get { return (ExtModel.Noms[0].Visible); }
			set
			{
                if (ExtModel.Noms[0].Visible != value)
				{
                    ExtModel.Noms[0].Visible = value;
					OnPropertyChanged("Visible");
					// LibelleS is raised too because its validation in the indexer depends on
					// Visible: a sub-level label is required only when the main name is hidden.
					OnPropertyChanged("LibelleS");
					FormeChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the libelle sous.
		/// </summary>
		/// <value>The libelle sous.</value>
		public string LibelleS
		{
			get { return (ExtModel.Noms[1].Libelle); }
			set
			{
                if (ExtModel.Noms[1].Libelle != value)
				{
                    ExtModel.Noms[1].Libelle = value;
					OnPropertyChanged("LibelleS");
					FormeChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="FormeCollectiviteViewModel"/> is collectivite S.
		/// </summary>
		/// <value><c>true</c> if collectivite S; otherwise, <c>false</c>.</value>
		public bool VisibleS
		{
			get { return (ExtModel.Noms[1].Visible); }
			set
			{
                if (ExtModel.Noms[1].Visible != value)
				{
                    ExtModel.Noms[1].Visible = value;
					OnPropertyChanged("VisibleS");
					FormeChanged();
				}
			}
		}


		/// <summary>
		/// Gets or sets the libelle sous sous.
		/// </summary>
		/// <value>The libelle sous sous.</value>
		public string LibelleSS
		{
			// LibelleSS has no visibility flag, so the formes include it whenever it is not empty.
			get { return (ExtModel.Noms[2].Libelle); }
			set
			{
                if (ExtModel.Noms[2].Libelle != value)
				{
                    ExtModel.Noms[2].Libelle = value;
					OnPropertyChanged("LibelleSS");
					FormeChanged();
				}
			}
		}

		#endregion

		#region Resultante

		/// <inheritdoc/>
		public override string FormeNormee
		{
			get
			{
				// Each present part is appended followed by ". " and the last separator is cut at
				// the end. For example, Territoire "Paris", main label "Mairie" visible with
				// qualifiers "a" and "b", a hidden sub-level and LibelleSS "Bureau" give "Paris.
				// Mairie (a ; b). Bureau. ", which is trimmed to "Paris. Mairie (a ; b). Bureau".
				StringBuilder stringBuilder = new StringBuilder();
				if (String.IsNullOrEmpty(Territoire) == false)
				{
					stringBuilder.Append(Territoire);
					stringBuilder.Append(". ");
				}
                // Libelle, LibelleS and LibelleSS are read with Length, so they are expected to be
                // non-null.
                if (Visible && Libelle.Length > 0)
				{
					// The article is kept only when it is not empty and MaintienArticle is set.
					if ((Article.Length > 0) && (MaintienArticle))
					{
						stringBuilder.Append(Article);
						stringBuilder.AppendSpaceIf();
					}
					stringBuilder.Append(Libelle);
					if ((Qualificatifs != null) && (Qualificatifs.QualificatifsList.Count > 0))
					{
						stringBuilder.Append(" (");
						foreach (QualificatifViewModel qualificatif in Qualificatifs.QualificatifsList)
						{
							stringBuilder.Append(qualificatif.Texte).Append(" ; ");
						}
						// Every qualifier adds " ; ", so removing three characters drops the
						// separator after the last qualifier before the closing parenthesis.
						stringBuilder.Remove(stringBuilder.Length - 3, 3);
						stringBuilder.Append(')');
					}
					stringBuilder.Append(". ");
				}
                // The sub-level appears only when VisibleS is set and its label is not empty.
                if (VisibleS && LibelleS.Length > 0)
				{
					stringBuilder.Append(LibelleS);
                    if ((QualificatifsS != null) && (QualificatifsS.QualificatifsList.Count > 0))
					{
						stringBuilder.Append(" (");
                        foreach (QualificatifViewModel qualificatif in QualificatifsS.QualificatifsList)
						{
							stringBuilder.Append(qualificatif.Texte).Append(" ; ");
						}
						stringBuilder.Remove(stringBuilder.Length - 3, 3);
						stringBuilder.Append(')');
					}
					stringBuilder.Append(". ");
				}
                if (LibelleSS.Length > 0)
				{
					stringBuilder.Append(LibelleSS);
                    if ((QualificatifsSS != null) && (QualificatifsSS.QualificatifsList.Count > 0))
					{
						stringBuilder.Append(" (");
                        foreach (QualificatifViewModel qualificatif in QualificatifsSS.QualificatifsList)
						{
							stringBuilder.Append(qualificatif.Texte).Append(" ; ");
						}
						stringBuilder.Remove(stringBuilder.Length - 3, 3);
						stringBuilder.Append(')');
					}
					stringBuilder.Append(". ");
				}
				// Every appended part ends with ". ", so removing two characters strips the final
				// separator; an empty builder is left untouched.
				if (stringBuilder.Length > 0)
					stringBuilder.Remove(stringBuilder.Length - 2, 2);
				// When no part produced text, the long form is used as the forme normee.
				if ((stringBuilder.Length == 0) && (!string.IsNullOrEmpty(FormeAuLong)))
					stringBuilder.Append(FormeAuLong);

				return (stringBuilder.ToString());
			}
		}

        /// <inheritdoc/>
        public override string FormeNominale
		{
			get
			{
				// Built like FormeNormee but without qualifiers and without the FormeAuLong
				// fallback, so with nothing filled in it returns an empty string.
				StringBuilder stringBuilder = new StringBuilder();
				if (String.IsNullOrEmpty(Territoire) == false)
				{
					stringBuilder.Append(Territoire);
					stringBuilder.Append(". ");
				}
                // The Noms.Count checks skip a name level the model lacks.
                if (ExtModel.Noms.Count > 0 && Visible && Libelle.Length > 0)
				{
					if ((Article.Length > 0) && (MaintienArticle))
					{
						stringBuilder.Append(Article);
						stringBuilder.AppendSpaceIf();
					}
					stringBuilder.Append(Libelle);
					stringBuilder.Append(". ");
				}
                if (ExtModel.Noms.Count > 1 && VisibleS && LibelleS.Length > 0)
				{
					stringBuilder.Append(LibelleS);
					stringBuilder.Append(". ");
				}
                if (ExtModel.Noms.Count > 2 && LibelleSS.Length > 0)
				{
					stringBuilder.Append(LibelleSS);
					stringBuilder.Append(". ");
				}
				if (stringBuilder.Length > 0)
					stringBuilder.Remove(stringBuilder.Length - 2, 2);

				return (stringBuilder.ToString());
			}
		}

        #endregion

        #region Sous-Champs

        private QualificatifsViewModel m_Qualificatifs;
        /// <summary>
        /// One per name level, matching entries 0, 1 and 2 of Noms.
        /// </summary>
        private QualificatifsViewModel m_QualificatifsS;
        private QualificatifsViewModel m_QualificatifsSS;

        /// <summary>
        /// Gets the qualificatifs.
        /// </summary>
        public QualificatifsViewModel Qualificatifs { get { return (m_Qualificatifs); } }

        /// <summary>
        /// Gets the qualificatifs.
        /// </summary>
        public QualificatifsViewModel QualificatifsS { get { return (m_QualificatifsS); } }

        /// <summary>
        /// Gets the qualificatifs.
        /// </summary>
        public QualificatifsViewModel QualificatifsSS { get { return (m_QualificatifsSS); } }

        #endregion

        #region Synchronisation

        private void Qualificatifs_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Every change of the qualifiers is forwarded, while the formes are refreshed only
			// when the list itself changes.
			OnPropertyChanged("Qualificatifs");
			if (e.PropertyName == "QualificatifsList")
			{
				FormeChanged();
			}
		}

        private void QualificatifsSous_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            OnPropertyChanged("QualificatifsS");
			if (e.PropertyName == "QualificatifsList")
			{
				FormeChanged();
			}
		}

        private void QualificatifsSousSous_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            OnPropertyChanged("QualificatifsSS");
			if (e.PropertyName == "QualificatifsList")
			{
				FormeChanged();
			}
		}

        #endregion

        #region IsValid

        /// <inheritdoc/>
        public override bool CanClose()
        {
            // Closing is allowed only when Error is empty; the picker dialog's CanCloseDialog
            // makes the same check on the Proposition tab.
            return String.IsNullOrEmpty(Error);
        }

		/// <summary>
		/// Créé la collectivite by sa forme.
		/// </summary>
		/// <returns>l'id Auteur du auteur créé</returns>
		public EntiteReference CreateNow()
		{
			// The service holder is disposed when the call returns or throws, and whatever
			// CreateCollectiviteForme returns for the current model is passed back unchanged.
			using (var holder = ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.IAuteurDomainService>())
			{
				return holder.Proxy.CreateCollectiviteForme(ExtModel);
			}
		}

        /// <summary>
        /// Errors this instance.
        /// </summary>
        /// <returns></returns>
		public string Error
		{
			get
			{
				// Only the main label is checked, and AppendLine ends the message with a line
				// break. An empty string, not null, means valid, which the IsNullOrEmpty checks in
				// CanClose and the picker accept.
				StringBuilder stringBuilder = new StringBuilder();
				if (String.IsNullOrEmpty(Libelle))
				{
					stringBuilder.AppendLine("Le libellé du collectivité est obligatoire");
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Erreurs by propriété.
		/// </summary>
		/// <param name="columnName">Nom de la propriété.</param>
		/// <returns>A message explaining the problem or an empty string.</returns>
		public string this[string columnName]
		{
			get
			{
				StringBuilder stringBuilder = new StringBuilder();
				// Only Libelle and LibelleS have rules; any other name gives an empty string.
				if (columnName == "Libelle" && String.IsNullOrEmpty(Libelle))
				{
					stringBuilder.AppendLine("Le libellé de collectivité est obligatoire");
				}
				// The sub-level label is required only while the main name is hidden, which is why
				// the Visible setter also raises LibelleS.
				if ((columnName == "LibelleS") && (!Visible) && (String.IsNullOrEmpty(LibelleS)))
				{
					stringBuilder.AppendLine("Le libellé de sous-collectivité est obligatoire");
                }
				return stringBuilder.ToString();
			}
		}

        #endregion

		#region Backup / EditObject

		/// <summary>
		/// Snapshots of the model values taken by BeginEdit and written back by CancelEdit.
		/// </summary>
		private string m_BackupTerritoire;
		private string m_BackupLibelle;
		private string m_BackupArticle;
		/// <summary>
		/// Qualifiers keep their own backups through their BeginEdit.
		/// </summary>
		private bool m_BackupMaintienArticle;
		private bool m_BackupVisible;
		private string m_BackupLibelleS;
		private bool m_BackupVisibleS;
		private string m_BackupLibelleSS;

		/// <inheritdoc/>
        public void BeginEdit()
		{
			// Values are copied from the model directly, and CancelEdit restores this snapshot, so
			// BeginEdit must run before it.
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

        /// <inheritdoc/>
		public void EndEdit()
		{
			// Committing clears the model's FormeAuLong and trims the stored strings; Trim needs
			// Territoire, Article and the three labels to be non-null.
			Model.FormeAuLong = null;
			ExtModel.Territoire = ExtModel.Territoire.Trim();
			ExtModel.Noms[0].Libelle = ExtModel.Noms[0].Libelle.Trim();
			ExtModel.Noms[0].Article = ExtModel.Noms[0].Article.Trim();
			ExtModel.Noms[1].Libelle = ExtModel.Noms[1].Libelle.Trim();
			ExtModel.Noms[2].Libelle = ExtModel.Noms[2].Libelle.Trim();
            Qualificatifs.EndEdit();
            QualificatifsS.EndEdit();
            QualificatifsSS.EndEdit();
		}

        /// <inheritdoc/>
        public void CancelEdit()
		{
			// Values go back into the model directly, not through the setters, so no
			// PropertyChanged is raised for them and FormeChanged is not called. FormeAuLong is
			// not restored.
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
		#endregion
	}
}
