/*
 * Shows a checkable supplier tree and stores its selection in a shared collection of (Fournisseur,
 * byte?) pairs: a null byte stands for a whole supplier, and a value stands for one slot under it.
 * The constructor keeps the caller's collection by reference, so the caller sees every later
 * rebuild. SetCheckedIds pushes a selection into the tree in three steps. It loads the held
 * collection, lets each node set IsChecked from it, then clears the collection and refills it from
 * the nodes that Root.ForEachChecked hands to GetChecked. The node classes decide which pair each
 * node reads and writes.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Tree;

namespace SynoVex.Welnolia.Refonte.ViewModels.Components.FournisseurTreeComboBox
{
    public class FournisseurIdCréneauTreeComboBoxViewModel : TreeComboBoxViewModel
    {
        /// <summary>
        /// This is the same object the constructor received. UpdateCheckedIdCollection empties and
        /// refills it in place, so it must accept Clear and Add; a read-only collection such as an
        /// array would throw on Clear.
        /// </summary>
        private ICollection<Tuple<Fournisseur, byte?>> m_FournisseurIdCréneauCollection;

        public FournisseurIdCréneauTreeComboBoxViewModel(ICollection<Tuple<Fournisseur, byte?>> fournisseurIdCréneauCollection)
        {
            m_FournisseurIdCréneauCollection = fournisseurIdCréneauCollection;
            // Only Welnolia carries slot children, numbered 1 to 3, so in this tree it is the only
            // supplier whose selection can be stored per slot; every other supplier node is stored
            // with a null slot. Group items such as Import Hnum and Fel add no pair of their own.
            // Mops_Auto and Yonhap sit under both Import Hnum and Flux Auto, so one (supplier,
            // null) pair sets both of their nodes.
            Root = new CheckBoxTreeViewItemViewModel("Tous les fournisseurs",
                new FournisseurNodeViewModel(Fournisseur.Welnolia,
                    //ne pas utiliser les libellés de la table config.prodTableData.Fournisseur pour des raisons de compatibilité des nœuds
                    new IdCréneauNodeViewModel(Fournisseur.Welnolia, 1),
                    new IdCréneauNodeViewModel(Fournisseur.Welnolia, 2),
                    new IdCréneauNodeViewModel(Fournisseur.Welnolia, 3)
                ),
                new FournisseurNodeViewModel(Fournisseur.AgenceFrancePresseFR),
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
            // Routing through SetCheckedIds with an empty array runs the same load, check and
            // rebuild steps with no pair supplied. A node that finds no matching pair in the held
            // collection ends with IsChecked false.
            SetCheckedIds(new Tuple<Fournisseur, byte?> [0]);
        }

        public void SetCheckedIds(ICollection<Tuple<Fournisseur, byte?>> fournisseurIdCréneauCollection)
        {
            // SetChecked reads the held collection, not the argument, so the collection must be
            // loaded before the tree walk. The field still refers to the constructor's collection
            // afterwards.
            fournisseurIdCréneauCollection.AssignTo(m_FournisseurIdCréneauCollection);
            // Nodes must take their state before the rebuild below, because that rebuild clears
            // the held collection and refills it from check states. Swapping the two calls would
            // rebuild from the old states and discard the selection just loaded.
            Root.ForEach(SetChecked);
            // A pair that matches no node checks nothing. For example, (Reuters, 5) matches
            // nothing because Reuters has no slot nodes and only matches a null slot, so the pair
            // cannot reappear after this rebuild.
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
            // The root and group items are not BaseNodeViewModel and carry no supplier, so they
            // are passed over with true.
            BaseNodeViewModel node = treeViewItemViewModel as BaseNodeViewModel;
            if (node == null)
            {
                return true;
            }
            // For a supplier node this is false when a (supplier, null) pair checked it and true
            // otherwise; a slot node always gives false.
            return node.SetChecked(m_FournisseurIdCréneauCollection);
        }

        /// <summary>
        /// Updates the list of the Ids associated with the marked items.
        /// </summary>
        protected override void UpdateCheckedIdCollection()
        {
            // Emptying first means the collection holds only what this walk adds; otherwise pairs
            // from the previous selection would stay beside the new ones.
            m_FournisseurIdCréneauCollection.Clear();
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
            // A supplier node adds (supplier, null) and a slot node adds (supplier, slot).
            // Checking Welnolia's slot 3 and AFP FR therefore yields (Welnolia, 3) and
            // (AgenceFrancePresseFR, null).
            return node.GetChecked(m_FournisseurIdCréneauCollection);
        }
    }
}
