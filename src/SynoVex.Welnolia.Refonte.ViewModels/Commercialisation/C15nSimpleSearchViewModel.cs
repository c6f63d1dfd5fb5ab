/*
 * Presets a company query for the simple search. Each reinitialisation first resets the base
 * criteria and then writes back two fixed filters: two entity type ids and four commercial
 * activity ids.
 */
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Commercialisation
{
    public class C15nSimpleSearchViewModel : SocieteQueryViewModel
    {
        /// <summary>
        /// Only this constructor calls Reinit, so the fixed filters are applied at creation here;
        /// the model constructor leaves the given query as it is. The arrays are already filled,
        /// because field initialisers run in the chained constructor before its base call.
        /// </summary>
        public C15nSimpleSearchViewModel()
            : this(new Search.Societe.SocieteQuery())
        {
            // On positionne les valeurs par défaut pour la recherche simple
            Reinit();
        }

        /// <summary>
        /// Qualification des sociétés
        /// </summary>
        private readonly byte[] m_IdTypeEntite = {4, 5};

        /// <summary>
        /// Les activité commercialisation des sociétés
        /// </summary>
        private readonly short[] m_IdActiviteCommerciale =
        {
            Constants.Societe.ActivitéDépartementCommercial.Diffusion.GetId(),
            Constants.Societe.ActivitéDépartementCommercial.SAV.GetId(),
            Constants.Societe.ActivitéDépartementCommercial.Ventes.GetId(),
            Constants.Societe.ActivitéDépartementCommercial.VentesEtSAV.GetId()
        };

        public C15nSimpleSearchViewModel(Search.Societe.SocieteQuery model)
            : base(model)
        {
        }

        protected override void ReinitInternal()
        {
            // The base reset runs first, so the two fixed filters are written after it and are
            // what the query holds when it ends.
            base.ReinitInternal();

            m_IdTypeEntite.AssignTo(IdTypeEntite);
            m_IdActiviteCommerciale.AssignTo(IdActiviteCommerciale);
        }
    }
}
