using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// The author search with a category picker whose blank entry stands for every category.
    /// </summary>
    public partial class RapideAvecCategorieQueryView : UserControl
    {
        public RapideAvecCategorieQueryView()
        {
            InitializeComponent();
        }
    }
}
