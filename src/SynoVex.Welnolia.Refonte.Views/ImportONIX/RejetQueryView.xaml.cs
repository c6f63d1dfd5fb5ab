namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour RejetQueryView.xaml
    /// </summary>
    public partial class RejetQueryView
    {
        /// <summary>
        /// Only loads the XAML; any behaviour of this screen is declared in the markup.
        /// </summary>
        public RejetQueryView()
        {
            InitializeComponent();
        }
    }
}
