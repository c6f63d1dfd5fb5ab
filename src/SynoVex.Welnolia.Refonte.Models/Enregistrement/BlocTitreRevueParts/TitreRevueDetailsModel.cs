/*
 * Edits a TitreRevueDetails. Its IsTitrePrincipalCase flag writes straight through, while its
 * groups of titles become GroupeDeTitresModel children in an observable list. IsChanged is a dirty
 * flag recomputed from three sources: the flag having been set, the list having been modified, and
 * any child reporting IsChanged, which a weak listener on each child relays. Validation applies
 * different group rules depending on IsTitrePrincipalCase, then bubbles up child errors. GetData
 * writes the child data back and returns the wrapped object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;

namespace SynoVex.Welnolia.Refonte.Models.Enregistrement.BlocTitreRevueParts
{
	public class TitreRevueDetailsModel : ObservableObject, IDataErrorInfo
	{
		#region Fields

		private bool m_IsChanged;
		/// <summary>
		/// Sticky: set once IsTitrePrincipalCase changes and never reset, so switching back to the
		/// original value still counts as changed.
		/// </summary>
		private bool m_IsIsTitrePrincipalCaseChanged;
		/// <summary>
		/// Likewise sticky after any collection event.
		/// </summary>
		private bool m_IsGroupeDeTitresModelListChanged;
		private readonly TitreRevueDetails m_TitreRevueDetails;
		/// <summary>
		/// Hears each child's IsChanged through weak subscriptions. Children must be registered and
		/// unregistered as they join or leave the list.
		/// </summary>
		private readonly WeakPropertyChangedEventListener<GroupeDeTitresModel> m_WeakPropertyChangedEventListener;

		#endregion Fields

		#region Constructors

		public TitreRevueDetailsModel(TitreRevueDetails titreRevueDetails)
		{
			m_TitreRevueDetails = titreRevueDetails;
			IEnumerable<GroupeDeTitresModel> groupeDeTitresModelCollection = titreRevueDetails.GroupeDeTitresList.Select(gdt => new GroupeDeTitresModel(gdt));
			GroupeDeTitresModelList = new ObservableCollection<GroupeDeTitresModel>(groupeDeTitresModelCollection);

			// The list was filled by its constructor before CollectionChanged is hooked. The
			// initial groups raise no collection event, so they are registered here, and loading
			// does not mark the model changed.
			m_WeakPropertyChangedEventListener = new WeakPropertyChangedEventListener<GroupeDeTitresModel>(GroupeDeTitresModel_IsChanged_PropertyChanged, gdtm => gdtm.IsChanged);
			foreach (var item in GroupeDeTitresModelList)
			{
				m_WeakPropertyChangedEventListener.RegisterSource(item);
			}
			GroupeDeTitresModelList.CollectionChanged += GroupeDeTitresModelList_CollectionChanged;
		}

		#endregion Constructors

		#region Public Properties

		public bool IsTitrePrincipalCase
		{
			get { return m_TitreRevueDetails.IsTitrePrincipalCase; }
			set
			{
				if (value != m_TitreRevueDetails.IsTitrePrincipalCase)
				{
					m_TitreRevueDetails.IsTitrePrincipalCase = value;
					OnPropertyChanged("IsTitrePrincipalCase");
					m_IsIsTitrePrincipalCaseChanged = true;
					CalculateIsChanged();
				}
			}
		}

		public ObservableCollection<GroupeDeTitresModel> GroupeDeTitresModelList { get; private set; }

		/// <summary>
		/// The private setter always raises IsChanged, even when the value has not changed.
		/// </summary>
		public bool IsChanged
		{
			get { return m_IsChanged; }
			private set
			{
				m_IsChanged = value;
				OnPropertyChanged("IsChanged");
			}
		}

		private void CalculateIsChanged()
		{
			// Example: after a group is added and then removed, the list flag stays true, so
			// IsChanged stays true although the list matches the original.
			IsChanged = m_IsIsTitrePrincipalCaseChanged
				|| m_IsGroupeDeTitresModelListChanged
				|| GroupeDeTitresModelList.Any(gdtm => gdtm.IsChanged);
		}

		#endregion Public Properties

		#region IDataErrorInfo

		public string Error
		{
			// Only GroupeDeTitresModelList can produce an error; IsTitrePrincipalCase is listed
			// but always yields null.
			get { return this.ConcatenatedColumnErrors("IsTitrePrincipalCase", "GroupeDeTitresModelList"); }
		}

		public string this[string columnName]
		{
			get
			{
				switch (columnName)
				{
					case "IsTitrePrincipalCase":
						return null; // no error allowed

					case "GroupeDeTitresModelList":
						// Example for the TP case: two groups where the second has no titles fail
						// with the second message; zero groups fail with the first.
						if (IsTitrePrincipalCase)
						{
							// Le TP nécessite au moins un GDT contenant 1 titre
							if (GroupeDeTitresModelList.Count == 0)
							{
								return "Au moins un groupe de titre obligatoire pour le cas TP";
							}

							if (GroupeDeTitresModelList.Any(gdtm => gdtm.TitreDetailsModelList.Count == 0))
							{
								return "Les groupes de titres doivent contenir des titres";
							}
						}
						else
						{
							// Si c'est pas un TP, le premier GDT peut contenir juste une mention, mais les autres doivent contenir des titres.
							GroupeDeTitresModel gdtmPremier = GroupeDeTitresModelList.FirstOrDefault();
							// An empty list passes the non-TP structural rules, unlike the TP
							// case.
							if (gdtmPremier != null)
							{
								if (gdtmPremier.TitreDetailsModelList.Count == 0 && string.IsNullOrWhiteSpace(gdtmPremier.Mentions))
								{
									// Le premier contenait ni titre ni mention
									return "Le premier groupe de titre doit contenir au moins un titre ou une mention";
								}

								// Example: groups [mention only, 2 titles, 0 titles] fail at the
								// third; a single mention-only group passes.
								IEnumerable<GroupeDeTitresModel> gdtmsHormisPremier = GroupeDeTitresModelList.Skip(1);

								if (gdtmsHormisPremier.Any(gdtm => gdtm.TitreDetailsModelList.Count == 0))
								{
									return "Les groupes de titres (sauf le premier) doivent contenir des titres";
								}
							}
						}

						// check child error
						var childErrors = GroupeDeTitresModelList.Select(gdtm => gdtm.Error).Where(error => !string.IsNullOrWhiteSpace(error)).ToList();
						// Child errors are checked only once the structural rules pass, and they
						// are joined with ", " into one message. A structural failure returns
						// early and hides them.
						if (childErrors.Any())
						{
							return StringUtils.IdsToString(childErrors, error => error, ", ");
						}
						break;

					default:
						throw new NotSupportedException();
				}

				// Reached through the break when no rule and no child failed.
				return null;
			}
		}

		#endregion IDataErrorInfo

		#region Business Logic

		#region Data Getters

		public TitreRevueDetails GetData()
		{
			// Each child's GetData runs so its edits reach the wrapped group list. The IsChanged
			// flags are not reset by this call.
			GroupeDeTitresModelList.Select(gdtm => gdtm.GetData()).AssignTo(m_TitreRevueDetails.GroupeDeTitresList);

			return m_TitreRevueDetails;
		}

		#endregion Data Getters

		#region Events Handlers

		/// <summary>
		/// The constructor wires this through a selector on IsChanged. The arguments are unused
		/// because the state is recomputed from all children.
		/// </summary>
		private void GroupeDeTitresModel_IsChanged_PropertyChanged(GroupeDeTitresModel groupeDeTitresModel, PropertyChangedEventArgs e)
		{
			CalculateIsChanged();
		}

		private void GroupeDeTitresModelList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Any collection action, including Move and Reset, marks the list as changed.
			m_IsGroupeDeTitresModelListChanged = true;
			CalculateIsChanged();

			// Only Add, Remove and Replace adjust listener registrations; Move and Reset fall
			// through without touching them.
			switch (e.Action)
			{
				case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
				case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
				case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
					// Old items are unregistered before new ones are registered, so replacing an
					// item with the same instance leaves it registered.
					if (e.OldItems != null)
					{
						foreach (GroupeDeTitresModel item in e.OldItems)
						{
							m_WeakPropertyChangedEventListener.UnregisterSource(item);
						}
					}
					if (e.NewItems != null)
					{
						foreach (GroupeDeTitresModel item in e.NewItems)
						{
							m_WeakPropertyChangedEventListener.RegisterSource(item);
						}
					}
					break;
			}
		}

		#endregion Events Handlers

		#endregion Business Logic
	}
}
