using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.ViewModels.Components.FournisseurTreeComboBox
{
    public partial class FournisseurNodeViewModel
    {
        /// <summary>Node showing the given label, with the slot nodes as its children.</summary>
        protected FournisseurNodeViewModel(Fournisseur fournisseur, string libelle, params IdCréneauNodeViewModel[] idCréneauNodes)
        {
            Fournisseur = fournisseur;
            Content = libelle;
            AddDescendants(idCréneauNodes);
        }
    }
}
