using System.Collections.ObjectModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
   /// <summary>
   /// Typed base for a ventilator: keeps the path of chosen criteria and rebuilds the query from
   /// the initial one on every change.
   /// </summary>
   public abstract class VentilateurViewModel<TVentilationType, TQuery, TVentilator> : VentilateurViewModel
   {
      // Command associated to ventilation
      protected readonly ICommand m_Command;

      /// <summary>
      /// Chosen criteria in order; Apply filters the query by this path.
      /// </summary>
      protected readonly ObservableCollection<VentilateurNodeId<TVentilationType>> m_Path;
      private readonly TQuery m_InitialQuery;

      /// <summary>
      /// Default constructor
      /// </summary>
      public VentilateurViewModel(TQuery query)
      {
         m_Command = new DelegateCommand<VentilateurNode<TVentilationType>>(Ventilate);
         m_Path = new ObservableCollection<VentilateurNodeId<TVentilationType>>();
         m_InitialQuery = query;
      }

      /// <summary>
      /// Clears the state of the view model.
      /// </summary>
      public override void Clear()
      {
         m_Path.Clear();
         base.Clear();
      }

      /// <summary>
      /// permet de recharger la liste ventilée
      /// </summary>
      /// <param name="moveOneUp">avant d'effectuer le rechargement, on monte le path d'un cran</param>
      public void RefreshVentilatedList(bool moveOneUp = false)
      {
         // Going up removes only the last criterion; an empty path is left as it is.
         if (moveOneUp && m_Path.Count > 0)
         {
            RemoveTail(m_Path, m_Path.Count - 1);
         }
         // Always applied to the initial query, never to the previous result, so removing criteria
         // widens the results again.
         RaiseVentilated(Apply(m_InitialQuery));
      }

      private void Ventilate(VentilateurNode<TVentilationType> node)
      {
         // A node from the path truncates the path back to its index; any other node appends its
         // criterion.
         if (node.PathIndex != null)
         {
            RemoveTail(m_Path, node.PathIndex.Value);
         }
         else
         {
            m_Path.Add(node.NodeId);
         }
         RaiseVentilated(Apply(m_InitialQuery));
      }

      /// <summary>
      /// Applies a query filtered by the ventilator
      /// </summary>
      /// <param name="query"></param>
      public abstract TQuery Apply(TQuery query);

      /// <summary>
      ///  Refreshes the ventilated item set.
      /// </summary>
      /// <param name="ventilator">container of data, and also kind of context in which becomes the view model</param>
      public abstract void Reload(TVentilator ventilator);

      public sealed override void Reload(object ventilator)
      {
         // Throws InvalidCastException if the object is not a TVentilator.
         Reload((TVentilator) ventilator);
      }
   }
}
