/*
 * Turns a TitreFormeResultTree into the root items of a two-way tree view. It lists one node per
 * titre de forme with its linked expositions beneath it, then one node per exposition with its
 * linked titres de forme, and finally a single ex-nihilo node. Each node's commands call the same
 * CreateAction, bound with a titre de forme node, an exposition node, or null for whichever side
 * that command leaves out. Matching children come first and expand their parent, and unlinked
 * counterparts of Exposition-category titres de forme are gathered under a lazily expanded group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.TitreForme
{
    public static class TitreFormeNodeViewModelFactory
    {
        /// <summary>
        /// Either list may be null, and that section is then skipped. The ex-nihilo node is added
        /// in every case, so the returned list is never empty and always ends with it.
        /// </summary>
        public static IList<object> Build(TitreFormeResultTree titreFormeResultTree,
            Action<TitreFormeResultTree.TitreFormeNode, TitreFormeResultTree.ExpositionNode> CreateAction)
        {
            var result = new List<object>();

            if (titreFormeResultTree.PerTitreFormeList != null)
            {
                // The capacity is preset to the key count because one view model is added per
                // entry.
                var tfvmList = new List<TitreFormeNodeViewModel>(titreFormeResultTree.PerTitreFormeList.Count);
                foreach (var kv in titreFormeResultTree.PerTitreFormeList)
                {
                    var titreFormeNode = kv.Key;
                    // At root level no exposition is in context, so the combined command is null.
                    // Exposition-category titres de forme get the ex-nihilo label because their
                    // command passes a null exposition.
                    var tfnvm = new TitreFormeNodeViewModel(titreFormeNode)
                    {
                        CreateFromTitreFormeCommand = new DelegateCommand(CreateAction.BindArguments(titreFormeNode, null)),
                        CreateFromTitreFormeText = titreFormeNode.Categorie == SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie.Exposition ? "Créer avec exposition ex-nihilo" : "Créer",
                        CreateFromTitreFormeExpositionCommand = null
                    };
                    // Each child exposition gets two commands: one that passes only the
                    // exposition, and one that passes it paired with this titre de forme. Sorting
                    // descending on the bool puts IsMatch true first, then orders by Libelle with
                    // the default comparer. The query is deferred and runs once, in the loop
                    // below.
                    var expositionNodes = kv.Value.Select(en => new
                    {
                        en,
                        envm = new ExpositionNodeViewModel(en)
                        {
                            CreateFromExpositionCommand = new DelegateCommand(CreateAction.BindArguments(null, en)),
                            CreateFromTitreFormeExpositionCommand = new DelegateCommand(CreateAction.BindArguments(titreFormeNode, en))
                        }
                    }).OrderByDescending(a => a.en.IsMatch).ThenBy(a => a.envm.Libelle);
                    foreach (var pen in expositionNodes)
                    {
                        tfnvm.Children.Add(pen.envm);
                    }
                    // The node is expanded whenever at least one linked exposition matched, so
                    // matches are visible without clicking.
                    if (kv.Value.Any(en => en.IsMatch))
                    {
                        tfnvm.IsExpanded = true;
                    }
                    // Unlinked expositions are offered only under Exposition-category titres de
                    // forme, and only when the exposition list exists to draw them from.
                    if (titreFormeNode.Categorie == SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie.Exposition && titreFormeResultTree.PerExpositionList != null)
                    {
                        // Candidates are the exposition keys whose IdExposition is absent from
                        // this node's children. For example, if the children have ids 1 and 2 and
                        // the keys have ids 1, 3 and 4, the orphans are 3 and 4.
                        var orphanExpositionList = titreFormeResultTree.PerExpositionList
                                                                       .Select(kv2 => new
                                                                       {
                                                                           kv = kv2,
                                                                           expositionNode = kv2.Key
                                                                       })
                                                                       .Where(a => !kv.Value.Any(en => en.IdExposition == a.expositionNode.IdExposition))
                                                                       .Select(a => new ExpositionNodeViewModel(a.expositionNode)
                                                                       {
                                                                           CreateFromExpositionCommand = new DelegateCommand(CreateAction.BindArguments(null, a.expositionNode)),
                                                                           CreateFromTitreFormeExpositionCommand = new DelegateCommand(CreateAction.BindArguments(titreFormeNode, a.expositionNode))
                                                                       }).ToList();
                        // The group is added only when non-empty. Its label carries the count,
                        // "(2)" in the example above, and its items are ordered with
                        // FrenchCulture.Comparer rather than the default comparer.
                        if(orphanExpositionList.Count > 0)
                        {
                            tfnvm.Children.Add(new LazyExpansionTreeViewItemViewModel($"Résultats pas encore liés à ce titre de forme ({orphanExpositionList.Count})",orphanExpositionList.OrderBy(envm => envm.Libelle, FrenchCulture.Comparer)));
                        }
                    }
                    tfvmList.Add(tfnvm);
                }

                // Titre de forme roots are sorted by Libelle and placed ahead of all exposition
                // roots.
                result.AddRange(tfvmList.OrderBy(tfnvm => tfnvm.Libelle));
            }
            if (titreFormeResultTree.PerExpositionList != null)
            {
                var envmList = new List<ExpositionNodeViewModel>(titreFormeResultTree.PerExpositionList.Count);

                foreach (var kv in titreFormeResultTree.PerExpositionList)
                {
                    var expositionNode = kv.Key;
                    // This mirrors the titre de forme section. At root level no titre de forme is
                    // in context, so only the exposition-only command is set.
                    var envm = new ExpositionNodeViewModel(expositionNode)
                    {
                        CreateFromExpositionCommand = new DelegateCommand(CreateAction.BindArguments(null, expositionNode)),
                        CreateFromTitreFormeExpositionCommand = null
                    };
                    // Child titres de forme always get the ex-nihilo label whatever their
                    // category. Their combined command pairs each titre de forme with this
                    // exposition.
                    var titreFormeNodes = kv.Value.Select(tfn => new
                    {
                        tfn,
                        tfnvm = new TitreFormeNodeViewModel(tfn)
                        {
                            CreateFromTitreFormeCommand = new DelegateCommand(CreateAction.BindArguments(tfn, null)),
                            CreateFromTitreFormeText = "Créer avec exposition ex-nihilo",
                            CreateFromTitreFormeExpositionCommand = new DelegateCommand(CreateAction.BindArguments(tfn, expositionNode))
                        }
                    }).OrderByDescending(a => a.tfn.IsMatch).ThenBy(a => a.tfnvm.Libelle);
                    foreach (var ptfn in titreFormeNodes)
                    {
                        envm.Children.Add(ptfn.tfnvm);
                    }
                    // The node is expanded if any linked titre de forme matched, as in the first
                    // section.
                    if (kv.Value.Any(en => en.IsMatch))
                    {
                        envm.IsExpanded = true;
                    }
                    if (titreFormeResultTree.PerTitreFormeList != null)
                    {
                        // Unlinked titres de forme are limited to the Exposition category and to
                        // ids missing from this exposition's children. Unlike the first section,
                        // this step runs for every exposition whenever the titre de forme list
                        // exists.
                        var orphanTitreFormeNodeList = titreFormeResultTree.PerTitreFormeList
                                                                           .Select(kv2 => new
                                                                                          {
                                                                                              kv = kv2,
                                                                                              titreFormeNode = kv2.Key
                                                                                          })
                                                                           .Where(a => a.titreFormeNode.Categorie == SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie.Exposition && !kv.Value.Any(tfn => tfn.IdTitreForme == a.titreFormeNode.IdTitreForme))
                                                                           .Select(a => new TitreFormeNodeViewModel(a.titreFormeNode)
                                                                           {
                                                                               CreateFromTitreFormeCommand = new DelegateCommand(CreateAction.BindArguments(a.titreFormeNode, null)),
                                                                               CreateFromTitreFormeText = "Créer avec exposition ex-nihilo",
                                                                               CreateFromTitreFormeExpositionCommand = new DelegateCommand(CreateAction.BindArguments(a.titreFormeNode, expositionNode))
                                                                           }).ToList();
                        if (orphanTitreFormeNodeList.Count > 0)
                        {
                            envm.Children.Add(new LazyExpansionTreeViewItemViewModel($"Résultats pas encore liés à cette exposition ({orphanTitreFormeNodeList.Count})",orphanTitreFormeNodeList.OrderBy(tfvm => tfvm.Libelle, FrenchCulture.Comparer)));    
                        }
                    }
                    envmList.Add(envm);
                }

                // Exposition roots follow the titre de forme roots, each group sorted on its own.
                result.AddRange(envmList.OrderBy(envm => envm.Libelle));    
            }
            // Both arguments are null here, giving creation with neither a titre de forme nor an
            // exposition.
            var exdvm = new ExNihiloNodeViewModel
            {
                CreateExNihiloCommand = new DelegateCommand(CreateAction.BindArguments(null, null))
            };
            result.Add(exdvm);
            return result;
        }
    }
}
