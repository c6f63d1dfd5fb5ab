/*
 * Base for the ventilation view models: it keeps the displayed node tree in Items and, through the
 * Ventilated delegate, hands listeners a query to run whenever a subclass calls RaiseVentilated.
 * Its static helpers turn a collection of counted ids into a two-level tree: a header node telling
 * how many ids there are, with one child per id. A child gets the shared command only when its
 * count is below the total, so choosing it narrows the set; otherwise it has no command and
 * HasEffect is false. Reload takes an untyped ventilator whose meaning each subclass defines.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
   /// <summary>
   /// Abstract class for the ventilator view model
   /// </summary>
   public abstract class VentilateurViewModel : ViewModelBase
   {
      // Event on ventilation
      public VentilateDelegate Ventilated;

      // Matched items
      private readonly ObservableCollection<VentilateurNodeBase> m_Items;

      /// <summary>
      /// Rebuilds the view model from a ventilator object whose type each subclass decides.
      /// </summary>
      public abstract void Reload(object ventilator);

      /// <summary>
      /// Calls Ventilated with the query when a handler is attached and does nothing otherwise;
      /// since Ventilated is a public field, assigning it with = replaces any earlier handler.
      /// </summary>
      protected void RaiseVentilated(object query)
      {
         if (Ventilated != null)
            Ventilated(query);
      }

      /// <summary>
      /// Default constructor
      /// </summary>
      public VentilateurViewModel()
      {
         m_Items = new ObservableCollection<VentilateurNodeBase>();
      }

      /// <summary>
      /// Matched items
      /// </summary>
      public ObservableCollection<VentilateurNodeBase> Items
      {
         get { return m_Items; }
      }

      /// <summary>
      /// helper method
      /// </summary>
      protected static void RemoveTail<T>(IList<T> list, int index)
      {
         // Removes every element from index to the end: with 5 elements and index 2, count is 3
         // and RemoveAt(2) runs three times, leaving 2. An index at or past the end gives a count
         // of zero or less and removes nothing.
         int count = list.Count - index;
         while (count-- > 0)
            list.RemoveAt(index);
      }

      /// <summary>
      /// Clears the state of the view model.
      /// </summary>
      public virtual void Clear()
      {
         Items.Clear();
      }

      /// <summary>
      /// Creates a ventilation node and adds it to the root when it is not empty
      /// </summary>
      protected static void AppendVentilateurNode<TVentilation, TCounted>(ICommand command, ICollection<VentilateurNodeBase> root, int totalCount, TVentilation ventilationType, ICollection<CountedId<TCounted>> countedIds, string singular, string plural, Func<CountedId<TCounted>, string> formatter)
      {
         // A null node, from a zero total, null countedIds or an exception while building, is
         // simply not added.
         VentilateurNode<TVentilation> node = CreateVentilateurNode(command, totalCount, ventilationType, countedIds, singular, plural, formatter);
         if (node != null)
            root.Add(node);
      }

      /// <summary>
      /// Creates a ventilation node with one child per counted id
      /// </summary>
      protected static VentilateurNode<TVentilation> CreateVentilateurNode<TVentilation, TCounted>(ICommand command, int totalCount, TVentilation ventilationType, ICollection<CountedId<TCounted>> countedIds, string singular, string plural, Func<CountedId<TCounted>, string> formatter, int countTotal = 0)
      {
         // A zero total leaves nothing to split, so no node is produced.
         if (totalCount == 0)
            return null;

         try
         {
            var node = new VentilateurNode<TVentilation>(null);
            node.NodeId = new VentilateurNodeId<TVentilation>(ventilationType);
            // The node built above is dropped when there are no counted ids.
            if (countedIds == null)
               return null;

            // The header counts distinct ids, not their counts: exactly one id uses singular, any
            // other number, zero included, uses plural.
            node.Text = String.Format("{0} {1}", countedIds.Count, countedIds.Count == 1 ? singular : plural);
            // countTotal is an optional extra figure, shown only when positive and different from
            // the id count: 3 ids with countTotal 5 give "3 <plural> (Total : 5)", while
            // countTotal 3 or 0 adds nothing.
            if (countTotal != countedIds.Count && countTotal > 0)
               node.Text = node.Text + " (Total : " + countTotal + ")";

            foreach (CountedId<TCounted> countedId in countedIds)
            {
               // An id whose count equals the total, say 10 of 10, gets no command since filtering
               // on it would change nothing; one with 4 of 10 gets the command. The child's id
               // carries the ventilation type and the counted id.
               node.Add(new VentilateurNode<TVentilation>(countedId.Count < totalCount ? command : null)
                  {
                     NodeId = new VentilateurNodeId<TVentilation>(ventilationType, countedId.Id, null),
                     Text = formatter(countedId)
                  });
            }
            return node;
         }
         catch
         {
            // Any exception while building, such as one thrown by formatter, yields null instead
            // of a partly built node.
            return null;
         }
      }

      #region Nested type: VentilateurNodeBase

      /// <summary>
      /// Display node of the ventilation tree: Text and Count notify only when the value differs,
      /// and Command is fixed at construction.
      /// </summary>
      public class VentilateurNodeBase : ViewModelBase
      {
         #region Class members

         private readonly ICommand m_Command;
         private readonly IList<VentilateurNodeBase> m_Children;

         private string m_Text;
         private int m_Count;

         // hicérarchie uniquement pour communiquer avec les event handler
         internal int? PathIndex;

         #endregion

         #region Constructors

         public VentilateurNodeBase(ICommand command) : this(command, new ObservableCollection<VentilateurNodeBase>())
         { }

         /// <summary>
         /// Keeps the given list as the child collection; the one-argument constructor supplies a
         /// new ObservableCollection.
         /// </summary>
         public VentilateurNodeBase(ICommand command, IList<VentilateurNodeBase> children)
         {
            m_Command = command;
            m_Children = children;
         }

         #endregion

         #region Properties

         /// <summary>
         /// Plain auto-property: changing it raises no notification.
         /// </summary>
         public bool IsExpanded { get; set; }

         public IList<VentilateurNodeBase> Children
         {
            get { return m_Children; }
         }

         public void Add(VentilateurNodeBase n)
         {
            m_Children.Add(n);
         }

         public string Text
         {
            get { return m_Text; }
            set
            {
               if (m_Text != value)
               {
                  m_Text = value;
                  OnPropertyChanged("Text");
               }
            }
         }

         public int Count
         {
            get { return m_Count; }
            set
            {
               if (m_Count != value)
               {
                  m_Count = value;
                  OnPropertyChanged("Count");
               }
            }
         }

         /// <summary>
         /// True only when the node was given a command at construction.
         /// </summary>
         public bool HasEffect
         {
            get { return m_Command != null; }
         }

         public ICommand Command
         {
            get { return m_Command; }
         }
         #endregion
      }

      #endregion

      #region Nested type: VentilateurNode<T>

      /// <summary>
      /// Node that also carries the id of what it stands for; the helpers above set NodeId after
      /// construction.
      /// </summary>
      public class VentilateurNode<T> : VentilateurNodeBase
      {
         #region Properties

         public VentilateurNodeId<T> NodeId { get; set; }

         #endregion

         #region Constructors

         public VentilateurNode(ICommand command) : base(command)
         {
         }

         #endregion
      }

      #endregion

      #region Nested type: VentilateDelegate

      /// <summary>
      /// Signature of Ventilated; the query is passed as object and its actual type depends on the
      /// subclass.
      /// </summary>
      public delegate void VentilateDelegate(object query);

      #endregion

      #region Nested type: VentilateurUtils

      /// <summary>
      /// Fixed labels for the empty entry of each kind of ventilation, reachable only from this
      /// assembly.
      /// </summary>
      internal static class VentilateurUtils
      {
         internal const string AucunAuteur = "«Aucun auteur»";
         internal const string AucuneCategorie = "«Aucune catégorie»";
         internal const string AucuneDisponibilité = "«Aucune disponibilité»";
         internal const string AucunGenre = "«Aucun genre»";
         internal const string AucunLexique = "«Aucun lexique»";
         internal const string AucunMarque = "«Aucun marque»";
         internal const string AucuneOeuvre = "«Aucune œuvre»";
         internal const string AucunPublic = "«Aucun public»";
         internal const string AucuneSerie = "«Aucune série»";
         internal const string AucunTheme = "«Aucun thème»";
         internal const string AucunDistributeur = "«Aucun distributeur»";
         internal const string AucunClil = "«Aucun»";
         internal const string AucunThema = "«Aucun thema»";
         internal const string AucunQualificatif = "«Aucun qualificatif»";
         internal const string AucunSuiviPar = "«Aucun SP»";
      }

      #endregion
   }
}
