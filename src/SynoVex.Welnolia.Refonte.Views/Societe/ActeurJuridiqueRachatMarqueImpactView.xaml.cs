using System.Windows;
using System.Windows.Controls;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
    public partial class ActeurJuridiqueRachatMarqueImpactView : UserControl
    {
        public ActeurJuridiqueRachatMarqueImpactView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PasswordBox.Password cannot be data-bound, so each change is copied into the view model.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var passwordHolder = DataContext as IHavePassword;
            if (passwordHolder != null)
                passwordHolder.Password = ((PasswordBox)sender).Password;
        }
    }
}
