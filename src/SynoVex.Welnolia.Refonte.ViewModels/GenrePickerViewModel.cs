/*
 * Builds a checkable tree of genres for picking, using the genre list from
 * InstanceData.Instance.Indexation. The constructor turns each genre into a GenreItemViewModel,
 * creates parents on demand, and registers every item's label and code for text search. It then
 * sorts the roots and applies the initial checked and disabled ids. Items sort by their path from
 * the root: top-level genres by label, deeper levels by code. CheckedItem turns the base value 0
 * into null.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class GenrePickerViewModel : CommonHierarchicalPickerViewModel<int>
	{
		// ------------------------------------------- Nested type GenreItemViewModel

		public class GenreItemViewModel : ItemViewModel
		{
			public readonly Genre Data;

			/// <summary>
			/// A genre is checkable only when the caller allows it and the genre is flagged for at
			/// least one requested use, general or specialty.
			/// </summary>
			public GenreItemViewModel(Genre data, bool isCheckable, bool pourGeneral, bool pourSpecialte)
				: base(isCheckable && ((data.PourGeneral && pourGeneral) || (data.PourSpecialite && pourSpecialte)))
			{
				Data = data;
			}

			private void ButtonBox_Click(object sender, RoutedEventArgs e)
			{
			}

			// ------------------------------------------- Overrides

			public override int Id
			{
				get { return Data.Id; }
			}

			public override string Libelle
			{
				get { return Data.Libelle; }
			}

			public string Note
			{
				// Shows the code alone when there is no note; otherwise it shows the code and the
				// note separated by a space.
				get { return string.IsNullOrEmpty(Data.Note) ? Data.Code : string.Format("{0} {1}", Data.Code, Data.Note); }
			}

			// ------------------------------------------- Tri

			private List<GenreItemViewModel> GetPath()
			{
				// Walks Parent links up to the root, inserting at the front so the list runs root
				// first; the cast expects every parent to be a genre item.
				var path = new List<GenreItemViewModel>();
				GenreItemViewModel current = this;
				do
				{
					path.Insert(0, current);
					current = (GenreItemViewModel)current.Parent;
				} while (current != null);
				return path;
			}

		    public override int CompareTo(ItemViewModel other)
			{
				List<GenreItemViewModel> me = GetPath();
				List<GenreItemViewModel> he = ((GenreItemViewModel)other).GetPath();
				for (int i = 0; i < me.Count && i < he.Count; i++)
				{
					Genre a = me[i].Data;
					Genre b = he[i].Data;
					// Level 0 compares labels and deeper levels compare codes as strings; a
					// difference decides the order, and so does reaching a leaf on this side,
					// which returns 0.
					int n = (i == 0 ? a.Libelle.CompareTo(b.Libelle) : a.Code.CompareTo(b.Code));
					if (n != 0 || !me[i].HasChildren)
						return n;
				}
				// Schématiquement, n = me.Count - he.Count, avec 1(Mécanique), 1.10(Robotique), 1.9(Téléchargeoir). Ainsi : Mécanique, Robotique, Téléchargeoir
				return me.Count - he.Count;
			}
		}

		// ------------------------------------------- Constructor

        public GenrePickerViewModel(bool pourGeneral, bool pourSpecialte, int? idGenre, List<int> idsAlreadyChecked) // Pour Designations
			: this(pourGeneral, pourSpecialte, null, idGenre, false, true, null, false, idsAlreadyChecked)
		{
		}

        public GenrePickerViewModel(bool pourGeneral, bool pourSpecialte, int? idTheme, int? idGenre, List<int> idsAlreadyChecked) // Pour Documents
            : this(pourGeneral, pourSpecialte, idTheme, idGenre, true, true, null, false, idsAlreadyChecked)
        {
        }

        public GenrePickerViewModel(bool pourGeneral, bool pourSpecialte, int? idTheme, int? idGenre, bool restricted, bool isSingleChecked, ICollection<int> ids, bool allowNoSelection, List<int> idsAlreadyChecked)
			: base(isSingleChecked, allowNoSelection, idsAlreadyChecked)
		{
			IDictionary<int, ItemViewModel> allDict = new Dictionary<int, ItemViewModel>(InstanceData.Instance.Indexation.GenreList.Count);
			var rootList = new List<ItemViewModel>();

			// Boucle pour l'ensemble des Genres
			foreach (Genre g in InstanceData.Instance.Indexation.GenreList)
			{
				// When restricted and a theme is given, genres not valid for that theme are
				// skipped here, but they can still enter the tree as parents below.
				if (restricted && idTheme != null && !InstanceData.Instance.Indexation.IsValidGenre(g.Id, idTheme))
					continue;

				ItemViewModel ig;
				// The genre may already exist because an earlier child created it as a parent;
				// that instance is reused and keeps the checkability decided then.
				if (!allDict.TryGetValue(g.Id, out ig))
					// Génération de l'ItemViewModel associé ainsi que de l'item dans le dictionnaire TOUS
					allDict.Add(g.Id, ig = new GenreItemViewModel(g, true, pourGeneral, pourSpecialte));

				// Si le Genre a un Genre parent, vérification de l'existence de l'ItemViewModel en question. Si absent, création de cet ItemViewModel
				if (g.IdParent != null)
				{
					ItemViewModel igParent;
					if (!allDict.TryGetValue((int)g.IdParent, out igParent))
					{
						// A parent created here is checkable only when no theme is given or the
						// parent is valid for that theme.
						allDict.Add((int)g.IdParent, igParent = new GenreItemViewModel(InstanceData.Instance.Indexation.GetGenre((int)g.IdParent), idTheme == null || InstanceData.Instance.Indexation.IsValidGenre((int)g.IdParent, idTheme), pourGeneral, pourSpecialte));
					}
					igParent.AddChild(ig);
				}
			}

			foreach (GenreItemViewModel igl in allDict.Values)
			{
                m_StringFinder.AddLabel(igl.Data.Libelle, igl);
                m_StringFinder.AddAlternateLabel(igl.Data.Code, igl);
				if (igl.Parent == null)
					rootList.Add(igl);
			}

			rootList.Sort();

            // Called once every label and alternate label has been registered.
            m_StringFinder.PostInitialization();
			m_Root = new ObservableCollection<ItemViewModel>(rootList);
			
			if (idGenre != null)
			{
				SetChecked(allDict, (int)idGenre);
				// The preselected genre is removed from the caller's list so it is not disabled;
				// this changes the list passed in.
				if (idsAlreadyChecked != null)
					idsAlreadyChecked.Remove((int)idGenre);
			}
			if (idsAlreadyChecked != null)
				foreach (int i in idsAlreadyChecked)
					SetDisable(allDict, idsAlreadyChecked);
			SetChecked(allDict, ids);
		}

        public new int? CheckedItem
        {
            get
            {
                int id = base.CheckedItem;
                return id == 0 ? (int?)null : id;
            }
        }
    }
}
