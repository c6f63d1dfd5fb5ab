/*
 * Represents one numbered slot of a supplier. It is checked only by a pair naming both the
 * supplier and that slot, and it extends the supplier node so the tree walkers treat it like any
 * other BaseNodeViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.ViewModels.Components.FournisseurTreeComboBox
{
    public class IdCréneauNodeViewModel : FournisseurNodeViewModel
    {
        /// <summary>
        /// For Welnolia slot 3, this returns the supplier's libellé followed by /I3, while the tree
        /// label given to the base constructor is Créneau I3.
        /// </summary>
        public override string ContentAsString { get { return InstanceData.Instance.Systeme.Fournisseur.GetLibelle(Fournisseur) + "/I" + IdCréneau; } }

        /// <summary>
        /// Gets the Id Créneau.
        /// </summary>
        public byte IdCréneau { get; private set; }

        public IdCréneauNodeViewModel(Fournisseur fournisseur, byte idCréneau)
            : base(fournisseur, "Créneau I" + idCréneau)
        {
            IdCréneau = idCréneau;
        }

        public override bool GetChecked(ICollection<Tuple<Fournisseur, byte?>> fournisseurIdCréneauCollection)
        {
            // The slot value is stored, unlike the supplier node's null, so the pair names this
            // slot alone.
            fournisseurIdCréneauCollection.Add(Tuple.Create<Fournisseur, byte?>(Fournisseur, IdCréneau));
            return false;
        }

        public override bool SetChecked(ICollection<Tuple<Fournisseur, byte?>> fournisseurIdCréneauCollection)
        {
            // Comparing byte? with byte is lifted, so a pair with a null slot never checks a slot
            // node.
            IsChecked = fournisseurIdCréneauCollection.Any(t => t.Item1 == Fournisseur && t.Item2 == IdCréneau);
            return false;
        }

        public override bool GetChecked(ICollection<Fournisseur> fournisseurCollection)
        {
            // Both plain Fournisseur overloads throw, so a slot node may only sit in a tree that
            // calls the tuple overloads.
            throw new System.NotSupportedException();
        }

        public override bool SetChecked(ICollection<Fournisseur> fournisseurCollection)
        {
            throw new System.NotSupportedException();
        }
    }
}
