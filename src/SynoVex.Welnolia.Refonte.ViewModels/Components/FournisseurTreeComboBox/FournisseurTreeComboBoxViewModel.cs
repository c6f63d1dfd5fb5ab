/*
 * Shows the same kind of checkable supplier tree but stores the selection as a plain collection of
 * Fournisseur values, with no slot level. The collection given to the constructor is kept by
 * reference and rebuilt in place whenever the selection changes. SetCheckedIds loads it, lets
 * every supplier node set IsChecked by membership, then clears it and refills it from the nodes
 * that Root.ForEachChecked passes to GetChecked.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Tree;

namespace SynoVex.Welnolia.Refonte.ViewModels.Components.FournisseurTreeComboBox
{
    public class FournisseurTreeComboBoxViewModel : TreeComboBoxViewModel
    {
        /// <summary>
        /// UpdateCheckedIdCollection clears and refills this collection in place, so it must accept
        /// Clear and Add; an array passed here would throw on Clear.
        /// </summary>
        private ICollection<Fournisseur> m_FournisseurCollection;

        public FournisseurTreeComboBoxViewModel(ICollection<Fournisseur> fournisseurCollection)
        {
            m_FournisseurCollection = fournisseurCollection;
            // No IdCréneauNodeViewModel appears in this tree. That matters because those nodes
            // throw NotSupportedException on the plain Fournisseur overloads used here. Compared
            // with the slot tree, Welnolia is a leaf, and AFUFFTV, ChinaTimes and StLouisDemocrat
            // are added at the top level. Mops_Auto and Yonhap each have one node under Import
            // Hnum and one under Flux Auto, and both nodes react to the same value.
            Root = new CheckBoxTreeViewItemViewModel("Tous les fournisseurs",
                new FournisseurNodeViewModel(Fournisseur.Welnolia),
                new FournisseurNodeViewModel(Fournisseur.AgenceFrancePresseFR),
                new FournisseurNodeViewModel(Fournisseur.AFUFFTV),
                new FournisseurNodeViewModel(Fournisseur.ChinaTimes),
                new FournisseurNodeViewModel(Fournisseur.StLouisDemocrat),
                new CheckBoxTreeViewItemViewModel("Import Hnum",
                    new FournisseurNodeViewModel(Fournisseur.Reuters),
                    new FournisseurNodeViewModel(Fournisseur.AID),
                    new FournisseurNodeViewModel(Fournisseur.YonhapFR),
                    new FournisseurNodeViewModel(Fournisseur.BlumbergNews),
                    new FournisseurNodeViewModel(Fournisseur.JIJI),
                    new FournisseurNodeViewModel(Fournisseur.Germania),
                    new FournisseurNodeViewModel(Fournisseur.AFPESAInternet),
                    new FournisseurNodeViewModel(Fournisseur.AFP2),
                    new FournisseurNodeViewModel(Fournisseur.NewsFR),
                    new FournisseurNodeViewModel(Fournisseur.THOMSONCI),
                    new FournisseurNodeViewModel(Fournisseur.YonhapEN),
                    new FournisseurNodeViewModel(Fournisseur.JijiEnglish),
                    new FournisseurNodeViewModel(Fournisseur.RIA),
                    new FournisseurNodeViewModel(Fournisseur.NKHD),
                    new FournisseurNodeViewModel(Fournisseur.CIT),
                    new FournisseurNodeViewModel(Fournisseur.INTERFAX),
                    new FournisseurNodeViewModel(Fournisseur.KYODO),
                    new FournisseurNodeViewModel(Fournisseur.AFX),
                    new FournisseurNodeViewModel(Fournisseur.RIA_Kommersant),
                    new FournisseurNodeViewModel(Fournisseur.CHNMILITARY),
                    new FournisseurNodeViewModel(Fournisseur.TRADINGECONOMICS),
                    new FournisseurNodeViewModel(Fournisseur.TELEGRAFME),
                    new FournisseurNodeViewModel(Fournisseur.THALIF),
                    new FournisseurNodeViewModel(Fournisseur.CHINADAILY),
                    new FournisseurNodeViewModel(Fournisseur.PRTIMES_FR),
                    new FournisseurNodeViewModel(Fournisseur.MasterFILewsML),
                    new FournisseurNodeViewModel(Fournisseur.ENEL),
                    new FournisseurNodeViewModel(Fournisseur.IANSIndia),
                    new FournisseurNodeViewModel(Fournisseur.BankofIsrael),
                    new FournisseurNodeViewModel(Fournisseur.MONDE),
                    new FournisseurNodeViewModel(Fournisseur.EconómicoMX),
                    new FournisseurNodeViewModel(Fournisseur.SankeiJapan),
                    new FournisseurNodeViewModel(Fournisseur.Mops_Auto),
                    new FournisseurNodeViewModel(Fournisseur.Yonhap)
                ),
                new CheckBoxTreeViewItemViewModel("Import Num",
                    new FournisseurNodeViewModel(Fournisseur.TF1),
                    new FournisseurNodeViewModel(Fournisseur.AFPImageEleonet),
                    new CheckBoxTreeViewItemViewModel("Fel",
                        new FournisseurNodeViewModel(Fournisseur.FIN),
                        new FournisseurNodeViewModel(Fournisseur.FinflashGROUPE),
                        new FournisseurNodeViewModel(Fournisseur.Finflash),
                        new FournisseurNodeViewModel(Fournisseur.FinflashLBO),
                        new FournisseurNodeViewModel(Fournisseur.Crosby)
                    ),
                    new FournisseurNodeViewModel(Fournisseur.Msgs),
                    new FournisseurNodeViewModel(Fournisseur.Mops)
                ),
                new CheckBoxTreeViewItemViewModel("Flux Auto",
                    new FournisseurNodeViewModel(Fournisseur.AFPImagesCCF_FR),
                    new FournisseurNodeViewModel(Fournisseur.AFPImagesCCF_EN),
                    new FournisseurNodeViewModel(Fournisseur.Finflash3),
                    new FournisseurNodeViewModel(Fournisseur.JIJI2),
                    new FournisseurNodeViewModel(Fournisseur.Msgs_Auto),
                    new FournisseurNodeViewModel(Fournisseur.Msgs3),
                    new FournisseurNodeViewModel(Fournisseur.Mops3),
                    new FournisseurNodeViewModel(Fournisseur.Sankei),
                    new FournisseurNodeViewModel(Fournisseur.Mops_Auto),
                    new FournisseurNodeViewModel(Fournisseur.Monde),
                    new FournisseurNodeViewModel(Fournisseur.Yonhap)
                )
            );
        }

        public void Clear()
        {
            // An empty array runs the full load, check and rebuild sequence. Any supplier node
            // whose value is absent from the held collection ends unchecked.
            SetCheckedIds(new Fournisseur[0]);
        }

        public void SetCheckedIds(ICollection<Fournisseur> fournisseurCollection)
        {
            // SetChecked reads the held collection, not the argument, so the argument goes through
            // AssignTo first; the field is not reassigned.
            fournisseurCollection.AssignTo(m_FournisseurCollection);
            // Node states must be set before the rebuild below clears the held collection.
            // Reversing the calls would rebuild from the previous states and lose the selection
            // just loaded.
            Root.ForEach(SetChecked);
            // A value with no node in this tree checks nothing, so the rebuild cannot bring it
            // back.
            UpdateCheckedIdCollection();
            UpdateContent();
        }

        /// <summary>
        /// Used by the ForEach function to process each treeViewItem.
        /// </summary>
        /// <param name="treeViewItemViewModel">The treeViewItem to process.</param>
        /// <returns><c>true</c> if all items have been processed;
        /// <c>false</c> otherwise.</returns>
        private bool SetChecked(TreeViewItemViewModel treeViewItemViewModel)
        {
            BaseNodeViewModel node = treeViewItemViewModel as BaseNodeViewModel;
            if (node == null)
            {
                // The root and group items hold no supplier, so they return true without touching
                // the collection.
                return true;
            }
            // A supplier node sets IsChecked to whether its value is present, and returns false in
            // both cases.
            return node.SetChecked(m_FournisseurCollection);
        }

        /// <summary>
        /// Updates the list of the Ids associated with the marked items.
        /// </summary>
        protected override void UpdateCheckedIdCollection()
        {
            // Clearing first stops values from an earlier selection from surviving next to the new
            // ones.
            m_FournisseurCollection.Clear();
            // Each checked supplier node that the walk reaches appends its Fournisseur, so
            // checking Reuters and TF1 appends those two values. A supplier with two nodes, such
            // as Yonhap, is appended once per checked node reached.
            Root.ForEachChecked(GetChecked);
        }

        /// <summary>
        /// Used by the ForEachCheck function to process each checkBoxTreeViewItem.
        /// </summary>
        /// <param name="checkBoxTreeViewItemViewModel">The checkBoxTreeViewItem to process.</param>
        /// <returns><c>true</c> if all items have been processed;
        /// <c>false</c> otherwise.</returns>
        private bool GetChecked(CheckBoxTreeViewItemViewModel checkBoxTreeViewItemViewModel)
        {
            BaseNodeViewModel node = checkBoxTreeViewItemViewModel as BaseNodeViewModel;
            if (node == null)
            {
                return true;
            }
            return node.GetChecked(m_FournisseurCollection);
        }
    }
}
