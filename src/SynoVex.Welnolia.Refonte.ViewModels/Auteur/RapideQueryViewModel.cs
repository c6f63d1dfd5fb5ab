/*
 * Author query view model whose default state searches the physical-person, collectivity and
 * congress categories together.
 */
using System.Windows;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	public class RapideQueryViewModel : AuteurQueryViewModel
	{
		/// <summary>
		/// Reinit runs after the chained constructor, so only a query built here is reset; a query
		/// passed to the other constructor keeps its categories.
		/// </summary>
		public RapideQueryViewModel() : this(new AuteurQuery()) { Reinit(); }

		public RapideQueryViewModel(AuteurQuery query)
			: base(query)
		{

		}

		protected override void ReinitInternal()
		{
			base.ReinitInternal();

			// Added after the base reset, so these three categories are what the reset leaves in
			// place.
			Model.IdCategorie.Add(SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdPersonnePhysique);
			Model.IdCategorie.Add(SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdCollectivite);
			Model.IdCategorie.Add(SynoVex.Welnolia.Refonte.Constants.Auteur.Categorie.IdCongres);
		}


	}
}
