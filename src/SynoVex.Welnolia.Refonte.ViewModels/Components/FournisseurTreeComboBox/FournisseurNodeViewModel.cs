/*
 * Represents one supplier in the tree and translates between its IsChecked state and an entry in a
 * selection collection. It does this in two forms: a (supplier, null) pair for the slot-aware
 * tree, and a bare Fournisseur for the plain tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.ViewModels.Components.FournisseurTreeComboBox
{
    public partial class FournisseurNodeViewModel : BaseNodeViewModel
    {
        /// <summary>
        /// Gets the fournisseur.
        /// </summary>
        public Fournisseur Fournisseur { get; private set; }

        /// <summary>
        /// The visible label is looked up with GetLibelle on InstanceData's supplier table, and any
        /// slot nodes are forwarded unchanged.
        /// </summary>
        public FournisseurNodeViewModel(Fournisseur fournisseur, params IdCréneauNodeViewModel[] idCréneauNodes)
            : this(fournisseur, InstanceData.Instance.Systeme.Fournisseur.GetLibelle(fournisseur), idCréneauNodes)
        {
        }

        public override bool GetChecked(ICollection<Tuple<Fournisseur, byte?>> fournisseurIdCréneauCollection)
        {
            // A null slot marks the whole supplier, which is how SetChecked tells it apart from a
            // slot pair.
            fournisseurIdCréneauCollection.Add(Tuple.Create<Fournisseur, byte?>(Fournisseur, null));
            return false;
        }

        public override bool SetChecked(ICollection<Tuple<Fournisseur, byte?>> fournisseurIdCréneauCollection)
        {
            // Only a pair with this supplier and no slot checks the node. (Welnolia, 2) leaves the
            // Welnolia node unchecked and returns true.
            if (fournisseurIdCréneauCollection.Any(t => t.Item1 == Fournisseur && !t.Item2.HasValue))
            {
                IsChecked = true;
                return false;
            }
            IsChecked = false;
            return true;
        }

        public override bool GetChecked(ICollection<Fournisseur> fournisseurCollection)
        {
            fournisseurCollection.Add(Fournisseur);
            return false;
        }

        public override bool SetChecked(ICollection<Fournisseur> fournisseurCollection)
        {
            // Membership alone decides the state, and the result is false either way.
            IsChecked = fournisseurCollection.Any(fournisseur => fournisseur == Fournisseur);
            return false;
        }
    }
}
