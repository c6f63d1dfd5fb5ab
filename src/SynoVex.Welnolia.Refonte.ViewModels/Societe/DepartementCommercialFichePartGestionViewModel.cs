/*
 * Gestion part of a commercial-department sheet that holds the given DepartementCommercialData.
 * Reloading always reports success without fetching anything, and saving throws
 * NotSupportedException.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class DepartementCommercialFichePartGestionViewModel : FichePartEditModelViewModelBase<EntiteGestionEditViewModel>
	{
		public DepartementCommercialData Data { get; private set; }

		public DepartementCommercialFichePartGestionViewModel(DepartementCommercialData departementCommercialData)
		{
			Data = departementCommercialData;
			Reload();
		}

		protected override EventArgs SaveImplementation()
		{
			throw new NotSupportedException();
		}

		protected override Boolean ReloadImplementation()
		{
			return true;
		}
	}
}
