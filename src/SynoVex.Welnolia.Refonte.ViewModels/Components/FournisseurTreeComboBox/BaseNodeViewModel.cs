/*
 * Abstract checkbox tree node whose subclasses implement GetChecked and SetChecked against either
 * a collection of fournisseurs or a collection of fournisseur and optional byte créneau pairs,
 * each returning a bool.
 */
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Utility.ViewModels.Tree;
using System;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.Components.FournisseurTreeComboBox
{
    public abstract class BaseNodeViewModel : CheckBoxTreeViewItemViewModel
    {
        public abstract bool GetChecked(ICollection<Tuple<Fournisseur, byte?>> fournisseurIdCréneauCollection);
        public abstract bool SetChecked(ICollection<Tuple<Fournisseur, byte?>> fournisseurIdCréneauCollection);

        public abstract bool GetChecked(ICollection<Fournisseur> fournisseurCollection);
        public abstract bool SetChecked(ICollection<Fournisseur> fournisseurCollection);
    }
}
