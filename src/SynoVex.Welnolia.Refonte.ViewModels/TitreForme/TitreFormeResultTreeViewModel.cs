/*
 * View models for the nodes of a TitreForme result tree. Each node derives from
 * TreeViewItemViewModel. The exposition and TitreForme nodes keep their source node and build a
 * display Libelle once in their constructors. The ex nihilo node carries only a creation command.
 * Commands have internal setters, so code in this assembly assigns them after construction.
 */
using SynoVex.Welnolia.Refonte.Constants.TitreForme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels.Tree;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.TitreForme
{
    /// <summary>
    /// This node has no source data. Its only member is the command that creates an entry from
    /// scratch.
    /// </summary>
    public class ExNihiloNodeViewModel : TreeViewItemViewModel
    {
        public ICommand CreateExNihiloCommand { get; internal set; }

        public ExNihiloNodeViewModel()
        {

        }
    }

    public class ExpositionNodeViewModel : TreeViewItemViewModel
    {
        public TitreFormeResultTree.ExpositionNode ExpositionNode { get; private set; }

        public string Libelle { get; private set; }

        public ICommand CreateFromExpositionCommand { get; internal set; }

        public ICommand CreateFromTitreFormeExpositionCommand { get; internal set; }

        internal ExpositionNodeViewModel(TitreFormeResultTree.ExpositionNode expositionNode)
        {
            this.ExpositionNode = expositionNode;

            // The builder starts with the Titre, and each organising collectivité is added after
            // ", ". For example, Titre "A" with collectivités "B" and "C" gives "A, B, C". An
            // empty list leaves just the Titre.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(expositionNode.Titre);
            foreach (var collectiviteOrganisatrice in expositionNode.CollectiviteOrganisatriceList)
            {
                builder.Append(", ").Append(collectiviteOrganisatrice.Libelle);
            }

            this.Libelle = builder.ToString();
        }
    }

    public class TitreFormeNodeViewModel : TreeViewItemViewModel
    {
        public TitreFormeResultTree.TitreFormeNode TitreFormeNode { get; private set; }

        public string Libelle { get; private set; }

        public ICommand CreateFromTitreFormeCommand { get; internal set; }

        public string CreateFromTitreFormeText { get; internal set; }

        public ICommand CreateFromTitreFormeExpositionCommand { get; internal set; }

        internal TitreFormeNodeViewModel(TitreFormeResultTree.TitreFormeNode titreFormeNode)
        {
            this.TitreFormeNode = titreFormeNode;

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // Only the Exposition, Traite and Melanges categories are handled. Any other value
            // throws NotImplementedException, so a new category needs its own case here.
            switch (titreFormeNode.Categorie)
            {
                case Categorie.Exposition:
                    builder.Append("Exposition. ").Append(titreFormeNode.Ville);
                    // CollectiviteAccueil is optional. When it is null, the label ends after the
                    // Ville.
                    if (titreFormeNode.CollectiviteAccueil != null)
                    {
                        StringBuilderUtils.AppendWithSeparatorIf(builder, ", ", titreFormeNode.CollectiviteAccueil.Libelle);
                    }
                    break;
                case Categorie.Traite:
                    // Date is read at fixed positions. Index 0 is skipped, 1–4 is the first part,
                    // 5–6 the second and 7–8 the third. A space at index 5 or 7 ends the output
                    // there. Date must have at least 6 characters to reach the check at index 5,
                    // and 9 characters when the second and third parts are filled.
                    string date = titreFormeNode.Date;
                    builder.Append("Traité. ").Append(date.Substring(1, 4));
                    // Example: if characters 1–4 are "1998", 5–6 are "03" and index 7 is a space,
                    // the text becomes "Traité. 1998-03. " followed by the Ville.
                    if (date[5] != ' ')
                    {
                        builder.Append('-').Append(date.Substring(5, 2));
                        if (date[7] != ' ')
                        {
                            builder.Append('-').Append(date.Substring(7, 2));
                        }
                    }
                    builder.Append(". ").Append(titreFormeNode.Ville);
                    break;
                case Categorie.Melanges:
                    builder.Append("Mélanges. ");
                    // Without a Personne, the label stays "Mélanges. " with nothing after it.
                    if (titreFormeNode.Personne != null)
                    {
                        builder.Append(titreFormeNode.Personne.Libelle);
                    }
                    break;
                default:
                    throw new System.NotImplementedException();
            }

            this.Libelle = builder.ToString();
        }
    }
}
