/*
 * Base view model for a search query of type T. It wraps the query model given to the constructor,
 * which rejects null, tracks whether anything changed since the last Reinit, and produces a text
 * summary of the criteria. The constructor subscribes the object to its own PropertyChanged. Every
 * property change except the status properties themselves therefore sets Changed and re-raises
 * HasValue, RealSearchExpressionText and SearchExpressionText. Derived classes supply
 * ReinitInternal, HasValueInternal and GetSearchExpressionText. The nested
 * SearchExpressionSummaryBuilder writes criteria as FlowDocument/Paragraph XML, with bold names
 * and comma separators.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.ViewModels;
using System;
using System.Xml;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public abstract class CommonQueryViewModelBase<T> : ViewModelBase, ICommonQueryViewModelBase<T>
	{
		protected const string MsgPasDeParametresDeRecherche = "Pas de paramètres de recherche";

	    protected readonly T m_Query;

		protected CommonQueryViewModelBase(T query)
		{
			// T has no constraint, so this check compiles for any T; for a value type it is always
			// false.
			if (query == null)
			{
				throw new ArgumentNullException("query");
			}

			m_Query = query;

		    m_IsMainFieldFocused = true;

			// Self-subscription: each OnPropertyChanged in this object or a derived one goes
			// through QueryViewModel_PropertyChanged, which decides whether it counts as a user
			// change.
			PropertyChanged += QueryViewModel_PropertyChanged;
		}

		/// <summary>
		/// Public method used to force re-evaluation of properties that can be changed from outside
		/// the scope of the ViewModel (for example, when resetting the ViewModel to a new model).
		/// Also used internally.
		/// </summary>
		public void ReEvaluateStatusProperties()
		{
			// These raises come back through QueryViewModel_PropertyChanged, which ignores these
			// three names; otherwise each raise would call SignalChange again and recurse without
			// end.
			OnPropertyChanged("HasValue");
			OnPropertyChanged("RealSearchExpressionText");
			OnPropertyChanged("SearchExpressionText");
		}

		protected void SignalChange()
		{
			Changed = true;
			ReEvaluateStatusProperties();
		}

		void GestionQueryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			SignalChange();
		}

       protected void QueryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every name raised by SignalChange, ReEvaluateStatusProperties or the Changed setter
            // must stay in this list or the handler recurses. QueryName and IsMainFieldFocused are
            // listed so that naming the query or moving focus does not mark it changed.
            if (e.PropertyName != "HasValue" && e.PropertyName != "RealSearchExpressionText"
                && e.PropertyName != "SearchExpressionText" && e.PropertyName != "Changed" && e.PropertyName != "QueryName"
                && e.PropertyName != "IsMainFieldFocused")
            {
                SignalChange();
            }
        }

		public virtual void Reinit()
		{
            ReinitInternal();

			// Must come after ReinitInternal, because the property changes made while resetting
			// pass through the handler and set Changed to true.
			Changed = false;
            // Excluded from change tracking, so restoring focus here leaves Changed false.
            IsMainFieldFocused = true;
		}

        public virtual void Reinit(T model)
        {
            ReinitInternal(model);

            Changed = false;
            IsMainFieldFocused = true;
        }

        protected abstract void ReinitInternal();

        protected abstract void ReinitInternal(T query);

	    /// <summary>
	    /// Always the instance given to the constructor: m_Query is readonly, so Reinit(model)
	    /// hands the new model to ReinitInternal but does not replace it.
	    /// </summary>
	    public T Model
		{
			get
			{
				return m_Query;
			}
		}

        /// <summary>
        /// A name given by the user to the search viewmodel, so that we can identify it in the UI when saving and loading queries.
        /// In this sense, its not belonging to the query.
        /// </summary>
        public string QueryName
        {
            get { return m_QueryName; }
            set 
            {
                if (value != m_QueryName)
                {
                    m_QueryName = value;
                    OnPropertyChanged("QueryName");
                    OnPropertyChanged("SearchExpressionText");
                }
            }
        }
        private string m_QueryName;

		public virtual bool HasValue
		{
			get
			{
				return HasValueInternal;
			}
		}

		/// <summary>
		/// Useful for the debugger but also for the user.
		/// </summary>
		public virtual string RealSearchExpressionText
		{
			get
			{
			    var sb = new StringBuilder();
			    GetSearchExpressionText(sb);

				// When the derived class writes no criteria, the user sees a fixed message instead
				// of an empty string.
				if (sb.Length == 0)
				{
					sb.Append(MsgPasDeParametresDeRecherche);
				}

				return sb.ToString();
			}
		}

		public bool Changed
		{
			get { return m_Changed; }
			set
			{
				if (value != m_Changed)
				{
					m_Changed = value;
					OnPropertyChanged("Changed");
					OnPropertyChanged("SearchExpressionText");
				}
			}
		}
		private bool m_Changed;

        protected abstract void GetSearchExpressionText(StringBuilder sb);

		protected abstract bool HasValueInternal { get; }

        public bool IsMainFieldFocused
        {
            get { return m_IsMainFieldFocused; }
            set
            {
                if (value != m_IsMainFieldFocused)
                {
                    m_IsMainFieldFocused = value;

                    OnPropertyChanged("IsMainFieldFocused");
                }
            }
        }

        private bool m_IsMainFieldFocused = true;

        #region QueryName, SearchExpressionText, paramètres de recherche
        public string SearchExpressionText
        {
            get
            {
                if (!string.IsNullOrEmpty(QueryName))
                {
                    // Traced: QueryName "A" with Changed true gives "A *"; unchanged it gives "A "
                    // with a trailing space. A null or empty name falls back to the full
                    // expression text.
                    return string.Format("{0} {1}", QueryName, Changed ? "*" : string.Empty);
                }
                else
                {
                    return RealSearchExpressionText;
                }
            }
        }

		/// <summary>
		/// Make it easy to write paragraphs of comma-separated search criteria descriptions.
		/// </summary>
	    protected sealed class SearchExpressionSummaryBuilder : IDisposable
		{
			private readonly XmlWriter m_Writer;
			private readonly StringBuilder m_String;

			public SearchExpressionSummaryBuilder()
			{
				m_String = new StringBuilder();
				// The writer fills m_String; the constructor opens FlowDocument and Paragraph,
				// which stay open until GetText closes them.
				m_Writer = XmlWriter.Create(m_String);

				m_Writer.WriteStartDocument();
				m_Writer.WriteStartElement("FlowDocument");
				m_Writer.WriteStartElement("Paragraph");
			}

			/// <summary>
			/// Closes both elements and the document, then flushes so m_String holds everything.
			/// Call it once, after all Add calls; nothing can be written after the document has
			/// ended.
			/// </summary>
			public string GetText()
			{
				m_Writer.WriteEndElement();
				m_Writer.WriteEndElement();
				m_Writer.WriteEndDocument();
				m_Writer.Flush();

				return m_String.ToString();
			}

			/// <summary>
			/// True once a value has been written after the last name, so the next entry is
			/// preceded by a comma.
			/// </summary>
			bool m_SpanWritten;

			public void AddValue(string value)
			{
				if (m_SpanWritten)
				{
					// Traced: AddValue("a") then AddValue("b") writes "a, b". WriteString escapes
					// XML special characters in the value.
					m_Writer.WriteString(", ");
				}
				else
				{
					m_SpanWritten = true;
				}
				m_Writer.WriteString(value);
			}

			public void AddValueIf(string value)
			{
				if (StringUtils.IsNullOrWhiteSpace(value))
					return;

				AddValue(value);
			}

			public void AddDate(string obvolioDate)
			{
				AddValue(DateUtils.ToDisplayDateString(obvolioDate));
			}

			public void AddDate(DateTime dateTime)
			{
				AddValue(DateUtils.ToDisplayDate(dateTime));
			}


			public void AddNameValue(string name, string value)
			{
				if (m_SpanWritten)
				{
					m_Writer.WriteString(", ");
				}
				// Resetting here stops AddValue from putting a comma between the bold name and its
				// value; AddValue then sets the flag again. After "a", AddNameValue("N", "x")
				// appends ", " then N in bold, a space and "x".
				m_SpanWritten = false;

				m_Writer.WriteStartElement("Bold");
				m_Writer.WriteString(name);
				m_Writer.WriteEndElement();
				m_Writer.WriteString(" ");
				AddValue(value);
			}

			public void AddNameValueIf(string name, string value)
			{
				if (StringUtils.IsNullOrWhiteSpace(value))
					return;

				AddNameValue(name, value);
			}

			public void AddNameValuesIf<U>(string name, ICollection<U> ids, Func<U, string> idToLibelle)
			{
				// A null or empty collection writes nothing; otherwise the ids become one value
				// through StringUtils.IdsToString and idToLibelle.
				if (ids == null || ids.Count == 0)
				{
					return;
				}

				AddNameValue(name, StringUtils.IdsToString(ids, idToLibelle));
			}


			public void AddNameDate(string name, string obvolioDate)
			{
				AddNameValue(name, DateUtils.ToDisplayDateString(obvolioDate));
			}

			public void AddNameDateIf(string name, string obvolioDate)
			{
				if (StringUtils.IsNullOrWhiteSpace(obvolioDate))
					return;

				AddNameDate(name, obvolioDate);
			}

			public void AddNameDate(string name, DateTime dateTime)
			{
				AddNameValue(name, DateUtils.ToDisplayDate(dateTime));
			}

			public void AddNameDateRangeIf(string name, DateTime? from, DateTime? to)
			{
				// With neither bound set, nothing is written. Traced: both bounds give "de d1 à
				// d2", only the lower gives "de d1", only the upper gives "à d2".
				if (!from.HasValue && !to.HasValue)
				{
					return;
				}

				StringBuilder sb = new StringBuilder();
				if (from.HasValue)
				{
                    sb.AppendFormat("de {0}", DateUtils.ToDisplayDate(from.Value));
				}
				if (to.HasValue)
				{
					// A space is needed only when the "de" part was written before it.
					if (sb.Length > 0)
					{
						sb.Append(' ');
					}

					sb.AppendFormat("à {0}", DateUtils.ToDisplayDate(to.Value));
				}

				AddNameValue(name, sb.ToString());
			}

			static string Quote(string s)
			{
				// Only wraps the text in double quotes; quotes inside s are left as they are.
				return string.Format("\"{0}\"", s);
			}

			public void AddQuotedValue(string value)
			{
                AddValue(SearchExpressionSummaryBuilder.Quote(value));
			}

			public void AddQuotedValueIf(string value)
			{
				if (StringUtils.IsNullOrWhiteSpace(value))
					return;

				AddQuotedValue(value);
			}

			public void AddNameQuotedValue(string name, string value)
			{
                AddNameValue(name, SearchExpressionSummaryBuilder.Quote(value));
			}

			public void AddNameQuotedValueIf(string name, string value)
			{
				if (StringUtils.IsNullOrWhiteSpace(value))
					return;

				AddNameQuotedValue(name, value);
			}

			public void AddNameQuotedValueIf(string name, PickerBoxViewModel pickerboxViewModel)
			{
				// The picker is dereferenced without a check, so it must not be null.
				if (pickerboxViewModel.HasValue)
				{
					AddNameQuotedValue(name, pickerboxViewModel.Text);
				}
			}

			public void AddNameQuotedValueIf<U>(string name, CheckedIdCollectionViewModel<U> checkedIdCollectionViewModel)
			{
				if (checkedIdCollectionViewModel.HasValue)
				{
					var content = checkedIdCollectionViewModel.Content;

					// A null Content writes nothing, even when HasValue is true.
					if (content != null)
					{
						AddNameQuotedValue(name, content.ToString());
					}
				}
			}

			public void AddGestionValues(GestionQuery gestionQuery)
			{
				// Order of output: creation range, update range, creators, updaters, states; each
				// is skipped when empty, and user ids and states are turned into labels through
				// InstanceData.
				AddNameDateRangeIf(Resources.Viewmodels.Resources.CreationWith2ColumnsDate, gestionQuery.CreationDe, gestionQuery.CreationA);

				AddNameDateRangeIf(Resources.Viewmodels.Resources.MiseAJourWith2ColumnsDate,
					gestionQuery.MiseAJourDe, gestionQuery.MiseAJourA);

				AddNameValuesIf(Resources.Viewmodels.Resources.CreationParWith2ColumnsUtilisateur,
					gestionQuery.IdUtilisateurCreationCollection, InstanceData.Instance.Systeme.UtilisateurData.GetLibelle);

				AddNameValuesIf(Resources.Viewmodels.Resources.MiseAJourParWith2ColumnsUtilisateur,
					gestionQuery.IdUtilisateurMiseAJourCollection, InstanceData.Instance.Systeme.UtilisateurData.GetLibelle);

				AddNameValuesIf(Resources.Viewmodels.Resources.EtatWithColumn, gestionQuery.EtatCollection,
					(Etat idEtat) => { return InstanceData.Instance.Global.GetEtat(idEtat); });
			}

			public void Dispose()
			{
				// Disposes only the writer; GetText is not called here, so read the text before
				// disposing.
				m_Writer.Dispose();
			}
		}
        #endregion
    }
}
