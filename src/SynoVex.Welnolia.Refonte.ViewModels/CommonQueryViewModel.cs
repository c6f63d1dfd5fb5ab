using System.Text;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.ClientLayer;
using System.ComponentModel;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	/// <summary>
	/// Each search type normally has its own model class,
	/// which shares the GestionQuery property. That explains
	/// why we have another generic layer on top of the common functionalities.
	/// 'Gestion' as in 'Management'.
	/// </summary>
	public abstract class CommonQueryViewModel<T> : CommonQueryViewModelBase<T> where T : QueryBase
	{
		readonly GestionQueryViewModel m_Gestion;
		readonly bool m_ForEnregistrements;
		protected CommonQueryViewModel(T query, bool forEnregistrements) : base(query)
		{
			// The management sub-model wraps the same Gestion object that the query holds, so
			// edits made through it reach m_Query.
			m_Gestion = new GestionQueryViewModel(query.Gestion, forEnregistrements);

			// Edits in the management part count as changes to the whole query.
			m_Gestion.PropertyChanged += GestionQueryViewModel_PropertyChanged;
			m_ForEnregistrements = forEnregistrements;
		}

		private void GestionQueryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			SignalChange();
		}

		public override void Reinit()
		{
			// Gestion is reset first, so that base.Reinit clears Changed after the change events
			// this raises.
			Gestion.Reinit();

			base.Reinit();
		}

         public override void Reinit(T model)
        {
            Gestion.Reinit(model.Gestion);

            base.Reinit(model);
        }

		public GestionQueryViewModel Gestion
		{
			get
			{
				return m_Gestion;
			}
		}

		public override bool HasValue
		{
			get
			{
				// The query has a value when either the management part or the specific criteria
				// are set.
				return Gestion.HasValue || base.HasValue;
			}
		}

		/// <summary>
		/// Useful for the debugger but also for the user.
		/// </summary>
		public override string RealSearchExpressionText
		{
			get
			{
			    var sb = new StringBuilder();
                GetSearchExpressionText(sb);

				// Management criteria are appended after the type-specific text. When both are
				// empty, the fallback message is used.
				SearchExpressionUtils.AddGestionValues(sb, m_Query.Gestion, m_ForEnregistrements);
				
				if (sb.Length == 0)
				{
				    sb.Append(MsgPasDeParametresDeRecherche);
				}

                return sb.ToString();
			}
		}
	}
}
