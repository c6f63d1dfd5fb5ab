/*
 * Turns a legal actor's fonds model hierarchy into a tree of FondsNodeViewModel nodes, one node
 * per model, each wrapping its model in FondsModel. The overload is picked by the child's static
 * type. An actor node takes brands, then series, then registrations; a brand takes series and
 * registrations; a series takes nested series recursively, then registrations; a registration is a
 * leaf. A null child list is skipped, so a missing level simply adds no children.
 */
using SynoVex.Welnolia.Refonte.Models.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
   public static class FondsNodeViewModelFactory
   {
      #region Public Methods

      public static FondsNodeViewModel Build(FondsActeurJuridiqueModel fondsActeurJuridiqueModel)
      {
         var result = new FondsNodeViewModel { FondsModel = fondsActeurJuridiqueModel };
         // Children are appended in a fixed order, with brands first. For example, an actor with
         // no brands, one series and two registrations gets the series node at index 0 and the
         // registrations at indexes 1 and 2.
         if (fondsActeurJuridiqueModel.FondsMarqueModelList != null)
         {
            foreach (var fondsMarque in fondsActeurJuridiqueModel.FondsMarqueModelList)
            {
               result.Children.Add(Build(fondsMarque));
            }
         }
         if (fondsActeurJuridiqueModel.FondsSerieModelList != null)
         {
            foreach (var fondsSerie in fondsActeurJuridiqueModel.FondsSerieModelList)
            {
               result.Children.Add(Build(fondsSerie));
            }
         }
         if (fondsActeurJuridiqueModel.FondsEnregistrementModelList != null)
         {
            foreach (var fondsEnregistrement in fondsActeurJuridiqueModel.FondsEnregistrementModelList)
            {
               result.Children.Add(Build(fondsEnregistrement));
            }
         }
         return result;
      }
      private static FondsNodeViewModel Build(FondsMarqueModel fondsMarqueModel)
      {
         var result = new FondsNodeViewModel { FondsModel = fondsMarqueModel };
         if (fondsMarqueModel.FondsSerieModelList != null)
         {
            foreach (var fondsSerie in fondsMarqueModel.FondsSerieModelList)
            {
               result.Children.Add(Build(fondsSerie));
            }
         }
         if (fondsMarqueModel.FondsEnregistrementModelList != null)
         {
            foreach (var fondsEnregistrement in fondsMarqueModel.FondsEnregistrementModelList)
            {
               result.Children.Add(Build(fondsEnregistrement));
            }
         }
         return result;
      }

      private static FondsNodeViewModel Build(FondsSerieModel fondsSerieModel)
      {
         var result = new FondsNodeViewModel { FondsModel = fondsSerieModel };
         // Series nest without a depth limit, since this overload calls itself for each
         // sub-series.
         if (fondsSerieModel.FondsSerieModelList != null)
         {
            foreach (var fondsSerie in fondsSerieModel.FondsSerieModelList)
            {
               result.Children.Add(Build(fondsSerie));
            }
         }
         if (fondsSerieModel.FondsEnregistrementModelList != null)
         {
            foreach (var fondsEnregistrement in fondsSerieModel.FondsEnregistrementModelList)
            {
               result.Children.Add(Build(fondsEnregistrement));
            }
         }
         return result;
      }

      private static FondsNodeViewModel Build(FondsEnregistrementModel fondsEnregistrementModel)
      {
         // Registration nodes start without children; FondsNodeViewModel fills in their list data
         // lazily on the parent's first expansion.
         return new FondsNodeViewModel { FondsModel = fondsEnregistrementModel };
      }
      #endregion Public Methods
   }
}
