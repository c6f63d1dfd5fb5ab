/*
 * Restricts a société search to distributors: each reinitialisation puts back fixed entity-type
 * and commercial-activity filters after the base reset.
 */
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
	public class DistributeurSimpleSearchViewModel : SocieteQueryViewModel
	{
		/// <summary>
		/// Field initializers run before any constructor body, so both arrays are set when Reinit
		/// runs.
		/// </summary>
		readonly byte[] m_IdTypeEntite = new[] {
			Constants.Global.TypeEntite.IdActeurJuridique,
			Constants.Global.TypeEntite.IdDepartementCommercial
		};

		readonly short[] m_IdActiviteCommerciale = new[] {
			Constants.Societe.ActivitéDépartementCommercial.Distribution.GetId(),
			Constants.Societe.ActivitéDépartementCommercial.Diffusion.GetId(),
			Constants.Societe.ActivitéDépartementCommercial.Concessionnaire.GetId()
		};

		/// <summary>
		/// Only this constructor calls Reinit; one built from an existing SocieteQuery keeps that
		/// query's filters.
		/// </summary>
		public DistributeurSimpleSearchViewModel()
			: this(new SocieteQuery())
		{
			Reinit();
		}

		public DistributeurSimpleSearchViewModel(SocieteQuery model)
			: base(model)
		{ }

		protected override void ReinitInternal()
		{
			// The base reset comes first so it cannot undo the two filters assigned next.
			base.ReinitInternal();
			CollectionUtils.AssignTo(m_IdTypeEntite, IdTypeEntite);
			CollectionUtils.AssignTo(m_IdActiviteCommerciale, IdActiviteCommerciale);
		}
	}
}
