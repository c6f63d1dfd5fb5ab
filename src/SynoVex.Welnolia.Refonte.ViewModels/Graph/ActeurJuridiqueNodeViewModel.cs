/*
 * Wraps one legal-entity node of a company graph for display. The constructor keeps the node,
 * builds an entity reference from its id, and resolves the category and form ids into strings
 * through the shared InstanceData lookups, so the view reads only precomputed values.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.Societe.SocieteConstellation;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Graph
{
    public class ActeurJuridiqueNodeViewModel : ViewModelBase
    {
        public Refonte.DataContracts.Data.Societe.SocieteConstellation.ActeurJuridiqueNode Data { get; private set; }
        public EntiteReference EntiteReference { get; private set; }

        public string CategorieJuridique { get; private set; }
        public string FormeJuridique { get; private set; }

        public ActeurJuridiqueNodeViewModel(Refonte.DataContracts.Data.Societe.SocieteConstellation.ActeurJuridiqueNode data)
        {
            Data = data;
            // An acteur juridique reference with the legal entity id.
            EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdActeurJuridique, data.IdActeurJuridique);

            // Both strings are resolved only once, here, so later changes to the ids in Data are
            // not reflected in CategorieJuridique or FormeJuridique.
            var instance = InstanceData.Instance;
            CategorieJuridique = instance.ActeurJuridique.GetCategorieJuridique(data.IdCategorieJuridique);
            FormeJuridique = instance.ActeurJuridique.GetFormeJuridique(data.IdFormeJuridique);
        }
    }
}
