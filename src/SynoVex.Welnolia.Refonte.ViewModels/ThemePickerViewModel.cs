/*
 * Builds a checkable theme tree from the indexation table and lets the user narrow it in two ways
 * that never apply together: the inherited text search and a filter by a Dewey index chosen in a
 * separate dialog. The constructor hangs every theme under its parent, registers each label and
 * code with the string finder, wires the links between related themes and sorts the roots with
 * ThemeItemViewModel.CompareTo. Starting a Dewey filter empties the local search text, and typing
 * a non-empty search text ends an active Dewey filter. The Dewey filter passes its results to the
 * base class through ReplacePrevious, after trimming the m_Previous* lists so they keep only what
 * the new filter no longer covers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
   public class ThemePickerViewModel : CommonHierarchicalPickerViewModel<int>
   {
      #region Class members

      /// <summary>
      /// Text shown by MessageDeweySearch while a Dewey filter is active, built by DeweySearch from
      /// the chosen code and label.
      /// </summary>
      private string m_MessageDeweySearch;
      /// <summary>
      /// True between a confirmed DeweySearch and DeleteDeweySearch; changed only through
      /// IsDeweySearchActive so the dependent properties are notified.
      /// </summary>
      private bool m_IsDeweySearchActive;
      /// <summary>
      /// Combined Dewey code of the last applied filter, including the work-or-criticism flag;
      /// DeleteDeweySearch does not reset it.
      /// </summary>
      public string codeDewey;
      /// <summary>
      /// Backing field of the local search box; the setter forwards the text to the base
      /// SearchExpression, while DeweySearch writes this field directly to empty the box without
      /// that forwarding.
      /// </summary>
      private string m_SearchExpressionLocal;

      #endregion

      #region Constructors

      /// <summary>
      /// Single-check picker with no extra preselected ids and no empty selection allowed,
      /// preselecting idTheme when it is given.
      /// </summary>
      public ThemePickerViewModel(int? idTheme):
         this(idTheme, true, null, false)
      { }

      public ThemePickerViewModel(int? idTheme, bool isSingleChecked, ICollection<int> ids, bool allowNoSelection) : base(isSingleChecked, allowNoSelection)
      {
         IndexationTableData indexation = InstanceData.Instance.Indexation;
         // Maps theme id to its item so that a theme met first as another theme's parent and later
         // as its own list entry stays a single item.
         IDictionary<int, ItemViewModel> map = new Dictionary<int, ItemViewModel>(indexation.ThemeList.Count);
         List<ItemViewModel> buffer = new List<ItemViewModel>();

         // c'est parti !
         foreach (Theme theme in indexation.ThemeList)
         {
            ItemViewModel item;
            // The item may already exist if an earlier theme created it as its parent.
            if (!map.TryGetValue(theme.Id, out item))
               map.Add(theme.Id, item = new ThemeItemViewModel(theme));

            var itemData = ((ThemeItemViewModel) item).Data;
            // Label and code are registered when the theme's own list entry is reached, even if
            // the item was created earlier as a parent.
            m_StringFinder.AddLabel(itemData.Libelle, item);
            m_StringFinder.AddAlternateLabel(itemData.Code, item);

            if (theme.IdParent.HasValue)
            {
               ItemViewModel parent;
               // An unseen parent is created from the indexation table right away so the child can
               // be attached; if the parent appears later in the list, that entry reuses it
               // through the map.
               if (!map.TryGetValue(theme.IdParent.Value, out parent))
                  map.Add(theme.IdParent.Value, parent = new ThemeItemViewModel(indexation.GetTheme(theme.IdParent.Value)));

               parent.AddChild(item);
            }
            else
            {
               // Themes without a parent become the roots of the tree.
               buffer.Add(item);
            }
         }

         // Links are resolved only after the loop, because a link can point to any theme and the
         // map must already hold it; a linked id missing from the map makes the dictionary lookup
         // throw.
         foreach (ItemViewModel item in buffer)
         {
            ((ThemeItemViewModel) item).ConstructLinkedThemes(map);
         }

         // Orders the roots with ThemeItemViewModel.CompareTo, which compares roots by their
         // labels.
         buffer.Sort();

         // Runs once all labels have been added, before any search uses the finder.
         m_StringFinder.PostInitialization();
         m_Root = new ObservableCollection<ItemViewModel>(buffer);
         // A null idTheme checks nothing here; the ids collection is applied afterwards.
         if (idTheme != null)
            SetChecked(map, idTheme.Value);
         SetChecked(map, ids);

         DeweySearchCommand = new DelegateCommand(DeweySearch);
         DeleteDeweySearchCommand = new DelegateCommand(DeleteDeweySearch);
      }

      /// <summary>
      /// Parameterless form with no theme preselected.
      /// </summary>
      public ThemePickerViewModel() :
         this((int?) null)
      { }

      #endregion

      #region Properties

      /// <summary>
      /// Maps a base result of 0 to null: 0 gives null, 42 gives 42, so a theme with id 0 can never
      /// be reported here.
      /// </summary>
      public int? CheckedItem
      {
         get
         {
            int rsl = base.CheckedItem;
            return (rsl == 0) ? (int?) null : rsl;
         }
      }

      public string MessageDeweySearch
      {
         get
         {
            // While no filter is active, a fixed prompt is shown instead of the filter
            // description.
            return IsDeweySearchActive ? m_MessageDeweySearch : "Filtrer la liste par Dewey";
         }
      }

      public bool IsDeweySearchActive
      {
         get { return m_IsDeweySearchActive; }
         // Also notifies MessageDeweySearch, whose text depends on this flag, and
         // SearchExpressionLocal, which DeweySearch empties through its backing field.
         set
         {
            if (m_IsDeweySearchActive != value)
            {
               m_IsDeweySearchActive = value;
               OnPropertyChanged("IsDeweySearchActive");
               OnPropertyChanged("MessageDeweySearch");
               OnPropertyChanged("SearchExpressionLocal");
            }
         }
      }

      #endregion

      #region Methods

      public ICommand DeweySearchCommand { get; private set; }
      public ICommand DeleteDeweySearchCommand { get; private set; }

      /// <summary>
      /// Opens the Dewey picker dialog and, when the user confirms a choice, marks as matched every
      /// theme the indexation table accepts for that Dewey code, expands their ancestors, selects
      /// the first match in sort order and sets IsNoCheckableIfNoMatched on all items. A cancelled
      /// dialog or no chosen item leaves the tree as it was.
      /// </summary>
      private void DeweySearch()
      {
         var dicpvm = new DeweyPickerViewModel();
         var newValue = dicpvm.ExecuteDialog("DeweyPicker", "ExtendibleDialogWindow", "Recherche Dewey", height: -1);

         if (newValue == true && dicpvm.CheckedItem != null)
         {
            var previousMatched = new List<ItemViewModel>();
            var previousExpanded = new HashSet<ItemViewModel>();
            ItemViewModel previousSelected = null;
            var previousSelectedItemIsStillValid = false;
            LienDewey lien = dicpvm.CheckedItem;
            codeDewey = InstanceData.Instance.Indexation.GetDeweyIndiceNgOcCode(lien.IdDewey, lien.IdNotationGeographique, lien.OeuvreOuCritique);
            var libelleDewey = InstanceData.Instance.Indexation.GetDeweyIndiceNgLibelle(lien.IdDewey, lien.IdNotationGeographique);
            m_MessageDeweySearch = String.Format("Filter par = {0} - {1}", codeDewey, libelleDewey);

            //Permet de gommer la recherche locale sinon on peut avoir des messages d'erreur
            m_SearchExpressionLocal = "";

            //On indique que la recherche dewey est actif
            IsDeweySearchActive = true;
            // Raised explicitly because the setter above notifies only when the flag changes; on a
            // second filter in a row the message would otherwise stay stale.
            OnPropertyChanged("MessageDeweySearch");

            //Récupère la chaine (digit) du code Dewey
            var deweyCode_3digit = InstanceData.Instance.Indexation.GetDeweyIndiceNgCode(lien.IdDewey, lien.IdNotationGeographique);
            string deweyCode = deweyCode_3digit;
            // Only three-character codes lose trailing zeros: "300" becomes "3", "310" becomes
            // "31", "315" stays; codes of any other length are used as returned.
            if (deweyCode_3digit.Length == 3)
            {
               //Supprime les '0' de fin d'un code à 3 caractères
               deweyCode = deweyCode_3digit.TrimEnd(new char[] { '0' });
            }

            //Balaye les heritages (les roots) afin de retrouver les libelles correspondant à la recherche
            foreach (ItemViewModel itemroot in Root)
            {
               itemroot.RecursiveVisit(item =>
                  {
                     //Positionner les items concernés par la recherche
                     if (InstanceData.Instance.Indexation.IsValidTheme(deweyCode, lien.OeuvreOuCritique, item.Id))
                     {
                        // Records whether the item selected before this filter still matches,
                        // which ReplacePrevious is told through its last argument.
                        if (item == m_PreviousSelectedItem)
                           previousSelectedItemIsStillValid = true;
                        previousMatched.Add(item);

                        // Items matched again are removed from the old list, so it ends up holding
                        // only what this filter drops; BinarySearch relies on m_PreviousMatched
                        // being kept in CompareTo order.
                        if (m_PreviousMatched != null)
                        {
                           int index = m_PreviousMatched.BinarySearch(item);
                           if (index >= 0)
                           {
                              m_PreviousMatched.RemoveAt(index);
                           }
                        }

                        item.SetMatch(null);
                        // Every ancestor of a match is expanded and recorded, and taken out of the
                        // old expanded set so that set keeps only ancestors no longer needed.
                        item.ParentVisit(itemParent =>
                           {
                              previousExpanded.Add(itemParent);
                              if (m_PreviousExpanded != null)
                                 m_PreviousExpanded.Remove(itemParent);
                              itemParent.IsExpanded = true;
                           });
                     }
                  });
            }

            // The first match in CompareTo order becomes the selection; with no match, null is
            // passed.
            if (previousMatched.Count > 0)
            {
               previousMatched.Sort();
               previousSelected = previousMatched[0];
            }

            //Mets à jour l'affichage des items
            ReplacePrevious(previousMatched, previousExpanded, previousSelected, previousSelectedItemIsStillValid);

            //Grise les valeurs inutilisables
            foreach (ItemViewModel itemroot in Root)
            {
               // Sets IsNoCheckableIfNoMatched on every item, matched or not; DeleteDeweySearch
               // turns it off again.
               itemroot.RecursiveVisit(item =>
               {
                  item.IsNoCheckableIfNoMatched = true;
               });
            }
         }
      }

      /// <summary>
      /// Undoes DeweySearch: does nothing when no filter is active, otherwise passes empty state to
      /// ReplacePrevious and clears IsNoCheckableIfNoMatched on every item.
      /// </summary>
      private void DeleteDeweySearch()
      {
         if(!IsDeweySearchActive)
            return;

         IsDeweySearchActive = false;

         //Mets à jour l'affichage des items
         ReplacePrevious(null, null, null, false);

         //Active les valeurs inutilisables
         foreach (ItemViewModel itemroot in Root)
         {
            itemroot.RecursiveVisit(item =>
               {
                  item.IsNoCheckableIfNoMatched = false;
               });
         }
      }

      public string SearchExpressionLocal
      {
         get { return m_SearchExpressionLocal; }
         set
         {
            if(m_SearchExpressionLocal!=value)
            {
               m_SearchExpressionLocal = value;
               // A non-empty text ends any Dewey filter before the text is forwarded, so both
               // never apply at once; emptying the box leaves an active Dewey filter in place.
               if (m_SearchExpressionLocal.Length > 0)
               {
                  if(IsDeweySearchActive)
                     DeleteDeweySearch();
               }
               SearchExpression = value;
               OnPropertyChanged("SearchExpressionLocal");

            }
         }
      }
      #endregion

      #region Nested type: ThemeItemViewModel
      /// <summary>
      /// Tree item wrapping one Theme: Id and Libelle come from the theme, Note exposes its Code,
      /// and CompareTo gives the order used to sort roots and matches.
      /// </summary>
      public class ThemeItemViewModel : ItemViewModel
      {
         #region Class members

         public readonly Theme Data;
         /// <summary>
         /// Stays null until ConstructLinkedThemes finds related theme ids; LinkedThemes then
         /// returns the shared m_EmptyList instead.
         /// </summary>
         private IList<ItemViewModel> m_LinkedThemes;

         #endregion

         #region Constructors

         public ThemeItemViewModel(Theme data) : base(data.Indexation)
         {
            Data = data;
         }

         #endregion
         #region Properties

         public override string Libelle
         {
            get { return Data.Libelle; }
         }

         public override int Id
         {
            get { return Data.Id; }
         }

         public string Note
         {
            get { return Data.Code; }
         }

         public ICollection<ItemViewModel> LinkedThemes
         {
            get
            {
               if (m_LinkedThemes != null)
               {
                  return m_LinkedThemes;
               }
               return m_EmptyList;
            }
         }

         #endregion

         #region Methods

         /// <summary>
         /// Fills LinkedThemes from the theme's ThemeLie ids, then recurses into the children, so
         /// one call on a root covers its whole subtree. Each id must be a key of themeItems, and
         /// every child is cast to ThemeItemViewModel.
         /// </summary>
         public void ConstructLinkedThemes(IDictionary<int, ItemViewModel> themeItems)
         {
            if (Data.ThemeLie.Count > 0)
            {
               m_LinkedThemes = new ObservableCollection<ItemViewModel>();
               foreach (int id in Data.ThemeLie)
               {
                  m_LinkedThemes.Add(themeItems[id]);
               }
            }

            if (HasChildren)
            {
               foreach (ItemViewModel child in Children)
               {
                  ((ThemeItemViewModel) child).ConstructLinkedThemes(themeItems);
               }
            }
         }

         /// <summary>
         /// Returns the chain from the tree root down to this item, root first, casting each
         /// ancestor to ThemeItemViewModel.
         /// </summary>
         private List<ThemeItemViewModel> GetPath()
         {
            var path = new List<ThemeItemViewModel>();
            var current = this;
            do
            {
               path.Insert(0, current);
               current = (ThemeItemViewModel) current.Parent;
            } while (current != null);
            return path;
         }

         /// <summary>
         /// Walks both paths level by level and stops at the first difference, or as soon as this
         /// item's node at that level has no children; if all shared levels are equal, the shorter
         /// path sorts first.
         /// </summary>
         public override int CompareTo(ItemViewModel other)
         {
            // comparaison de la hierarchie
            var path = GetPath();
            var otherPath = ((ThemeItemViewModel) other).GetPath();
            // Example: a root "Arts" against its child coded "12" gives paths [Arts] and [Arts,
            // 12]; level 0 is equal and Arts has children, so the loop ends and 1 - 2 = -1 puts
            // the parent first. Siblings coded "12" and "15" differ at level 1 and sort by code.
            for (int i = 0; i < path.Count && i < otherPath.Count; ++i)
            {
               var theme = path[i].Data;
               var itheme = otherPath[i].Data;
               // par les libelles pour le premier niveau, par code pour le reste
               int rsl = (i == 0) ? theme.Libelle.CompareTo(itheme.Libelle) : theme.Code.CompareTo(itheme.Code);
               if ((rsl != 0) || !path[i].HasChildren) // cette comparaison ne retourne pas toujours un résultat significatif
                                                       // - le premier élément est par exemple un "parent" et peut être contenu aussi
                                                       //   plus loin dans la table
                  return rsl;
            }

            // finalement, comparaison de la taille des (sous-)chemins
            return (path.Count - otherPath.Count);
         }

         #endregion
      }

      #endregion
   }
}
