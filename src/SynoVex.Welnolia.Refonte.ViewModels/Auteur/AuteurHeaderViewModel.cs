/*
 * Header view model that only holds the AuteurViewModel it is built with, so the header can bind
 * to it.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using System.Windows;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurHeaderViewModel : ViewModelBase
    {
        public AuteurViewModel AuteurViewModel { get; private set; }
        public AuteurHeaderViewModel(AuteurViewModel auteurViewModel)
        {
            AuteurViewModel = auteurViewModel;
        }
    }
}
