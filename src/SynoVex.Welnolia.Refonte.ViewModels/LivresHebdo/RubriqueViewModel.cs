/*
 * View model for editing one Rubrique: its subject, its type, and an ordered list of
 * enregistrement queries. Sujet and IdTypeRubrique write straight into the wrapped Rubrique. The
 * queries live in a QueryList of QueryViewModel items and are copied back to the Rubrique only in
 * EndEdit. BeginEdit must come first, because it takes the snapshots that CancelEdit restores and
 * EndEdit relies on. Each QueryViewModel keeps its own stack of snapshots. Validation requires a
 * non-blank subject that the injected duplicate check accepts, and at least one query, all of them
 * with parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.LivresHebdo;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using System.Linq;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
	public class RubriqueViewModel : ViewModelBase, System.ComponentModel.IEditableObject, System.ComponentModel.IDataErrorInfo
	{
		public RubriqueViewModel(Rubrique rubrique, Func<RubriqueViewModel, bool> isDuplicateSujet)
		{
			m_IsDuplicateSujet = isDuplicateSujet;
			m_Rubrique = rubrique;

			m_Queries = new QueryList();
			
			// A Rubrique with null Queries starts with an empty list. Validation will then flag
			// the missing query.
			if (rubrique.Queries != null)
			{
				foreach (var query in rubrique.Queries)
				{
					m_Queries.List.Add(new QueryList.ItemViewModel(m_Queries, new QueryViewModel(query)));
				}
			}
		}

		internal Rubrique Data { get { return m_Rubrique; } }

		public Int32 IdRubrique
		{
			// Reading this when the Rubrique has no id throws InvalidOperationException.
			get { return m_Rubrique.IdRubrique.Value; }
		}

		public String Sujet
		{
			get { return m_Rubrique.Sujet; }
			set
			{
				if (value != m_Rubrique.Sujet)
				{
					m_Rubrique.Sujet = value;
					OnPropertyChanged("Sujet");
				}
			}
		}

		public Byte IdTypeRubrique
		{
			get { return m_Rubrique.IdTypeRubrique; }
			set
			{
				if (value != m_Rubrique.IdTypeRubrique)
				{
					m_Rubrique.IdTypeRubrique = value;
					OnPropertyChanged("IdTypeRubrique");
					// TypeRubriqueLibelle is derived from the type id, so it is raised too to keep
					// its binding current.
					OnPropertyChanged("TypeRubriqueLibelle");
				}
			}
		}
		
		public IList<IdLibelle<Byte>> TypeRubriqueList
		{
			get { return InstanceData.Instance.LivresHebdo.TypeRubrique.List; }
		}
		
		public string TypeRubriqueLibelle
		{
			get { return InstanceData.Instance.LivresHebdo.TypeRubrique.GetLibelle(m_Rubrique.IdTypeRubrique); }
		}
		
		public QueryList Queries { get { return m_Queries; } }

		#region IEditableObject implementation

		public void BeginEdit()
		{
			m_BackupSujet = Sujet;
			m_BackupIdTypeRubrique = this.IdTypeRubrique;
			// Copies only the list itself. The same item objects are shared with the snapshot, and
			// each item keeps its own undo snapshot through its own BeginEdit.
			m_BackupQueries = new List<QueryList.ItemViewModel>(Queries.List);

			foreach (var queryItem in Queries.List)
			{
				queryItem.Content.BeginEdit();
			}
		}

		public void CancelEdit()
		{
			Sujet = m_BackupSujet;
			this.IdTypeRubrique = m_BackupIdTypeRubrique;
			// Restores the list membership from the snapshot. Items added since BeginEdit are
			// dropped, and removed items come back in their old order. Only the snapshotted items
			// get CancelEdit, each popping the snapshot its BeginEdit pushed.
			Queries.List.Clear();
			
			foreach (var i in m_BackupQueries)
			{
				Queries.List.Add(i);
				i.Content.CancelEdit();
			}
		}

		public void EndEdit()
		{
			// EndEdit is called only on the snapshotted items, since items added during the edit
			// never pushed a snapshot and popping their empty stack would throw.
			foreach (var queryItem in m_BackupQueries)
			{
				queryItem.Content.EndEdit();
			}

			var queries = new List<Rubrique.Query>();
			foreach (var i in Queries.List)
			{
				// Rebuilds the Rubrique's query array from the current list order. Each entry
				// keeps its id, which is null for new queries, and the first parameter set of its
				// model.
				queries.Add(new Rubrique.Query
				{
					Id = i.Content.Id,
					QueryParameters = i.Content.Model.Parameters[0]
				});
			}
			m_Rubrique.Queries = queries.ToArray();
		}
		#endregion

		#region IDataErrorInfo implementation

		public string Error
		{
			get
			{
				var res = new StringBuilder();

				// Each non-empty message goes on its own line. An empty result means the rubrique
				// is valid.
				res.AppendNextLineIf(this["Sujet"]);
				res.AppendNextLineIf(this["Queries"]);

				return res.ToString();
			}
		}

		public string this[string columnName]
		{
			get
			{

				if (columnName == "Sujet")
				{
					// Sujet: required and unique

					if (!Sujet.IsNonWhiteSpace())
					{
						return "Le sujet est obligatoire";
					}

					// The duplicate callback is optional. When it is null, only the blank check
					// applies.
					if (m_IsDuplicateSujet != null && m_IsDuplicateSujet(this))
					{
						return string.Format("Le sujet \"{0}\"existe déjà", Sujet);
					}
				}
				else if (columnName == "Queries")
				{
					if (Queries.List.Count == 0)
					{
						return "Il doit y avoir au moins une requête associée";
					}

					foreach (var queryItem in Queries.List)
					{
						// Stops at the first query without parameters, so one message covers all
						// of them.
						if (!queryItem.Content.HasValue)
						{
							return "Toutes les requêtes doivent spécifier des paramètres";
						}
					}
				}

				// Returns an empty string, not null, for a valid field and for any other column
				// name.
				return string.Empty;
			}
		}
		#endregion

		#region Nested Types

		/// <summary>
		/// BeginEdit, CancelEdit and EndEdit may nest: each BeginEdit takes a snapshot and its
		/// matching CancelEdit restores it, so a cancelled inner edit undoes only its own changes.
		/// </summary>
		public class QueryViewModel : MulticritereQueryViewModel, System.ComponentModel.IEditableObject
		{
			#region private attributes
			private readonly int? m_Id;

			/// <summary>
			/// A stack rather than a single field, so that nested BeginEdit calls each get their
			/// own snapshot. Every CancelEdit or EndEdit pops one and throws if none is left.
			/// </summary>
			private readonly Stack<EnregistrementQuery> m_BackupQuery = new Stack<EnregistrementQuery>();
			#endregion

			#region The code
			public QueryViewModel(Rubrique.Query query)
				: base(EnregistrementQuery.CreateSingle(query.QueryParameters))
			{
				this.m_Id = query.Id;
			}

			public int? Id
			{
				get { return m_Id; }
			}

			#region IEditableObject implementation

			public void BeginEdit()
			{
				m_BackupQuery.Push((EnregistrementQuery)Model.Clone());
			}

			public void CancelEdit()
			{
				// Reinit replaces the current criteria with the cloned snapshot taken at the
				// matching BeginEdit.
				Reinit(m_BackupQuery.Pop());
			}

			public void EndEdit()
			{
				m_BackupQuery.Pop();
			}
			#endregion
			#endregion
		}

		public class QueryList : RankedListViewModel<QueryList.ItemViewModel>
		{
			public override bool CanAdd
			{
				get { return true; }
			}

			protected override void Add()
			{
				// A new query starts with every famille id selected except 12.
				var queryParams = new EnregistrementQuery.QueryParameters();
				const Byte idExceptedFamille = 12;
				var idFamC = InstanceData.Instance.DescriptionPhysique.Famille.List.Where(idCodeLibelle => idCodeLibelle.Id != idExceptedFamille).Select(idCodeLibelle => idCodeLibelle.Id);
				queryParams.IdFamille.AddValues(idFamC);

				var vm = new QueryViewModel(new Rubrique.Query { QueryParameters = queryParams });
				// The item is added only when the dialog returns true. Otherwise the new
				// QueryViewModel is discarded.
				if (EditDialogViewModel.ExecuteDialogEx("QueryPicker", new QueryPickerViewModel(vm), "Nouvelle requête") == true)
				{
					Add(new QueryList.ItemViewModel(this, vm));
				}
			}

			protected override bool CanEdit(QueryList.ItemViewModel item)
			{
				return true;
			}

			protected override void Edit(QueryList.ItemViewModel item)
			{
				// The dialog edits the item's existing QueryViewModel directly. No copy is made
				// here.
				EditDialogViewModel.ExecuteDialogEx("QueryPicker", new QueryPickerViewModel(item.Content), "Edition de la requête");
			}

			#region Nested Types

			public class ItemViewModel : RankedListItemViewModel<QueryList, QueryViewModel>
			{
				public ItemViewModel(QueryList parentViewModel, QueryViewModel item)
					: base(parentViewModel, item)
				{
				}
			}
			#endregion
		}
		#endregion

		#region private attributes

		private readonly Rubrique m_Rubrique;

		private QueryList m_Queries;

		// Variables for IEditableObject implementation
		private String m_BackupSujet;
		/// <summary>
		/// Null until the first BeginEdit. CancelEdit and EndEdit iterate it, so calling them
		/// before BeginEdit throws.
		/// </summary>
		private IList<QueryList.ItemViewModel> m_BackupQueries;
		private Byte m_BackupIdTypeRubrique;

		private readonly Func<RubriqueViewModel, bool> m_IsDuplicateSujet;
		#endregion
	}
}
