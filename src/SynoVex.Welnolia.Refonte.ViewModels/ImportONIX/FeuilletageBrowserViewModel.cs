/*
 * Wraps the feuilletage data taken from a FeuilletageViewModel and gives the view three flags: no
 * data, data whose Statut is below 109, or data whose Statut is 109 or more.
 */
using System.Runtime.CompilerServices;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Utility.ViewModels;
namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class FeuilletageBrowserViewModel : ViewModelBase
    {
        

        /// <summary>
        /// Data is copied once here, so later changes to the source's Data are not followed, and
        /// the flags raise no change notification.
        /// </summary>
        public FeuilletageBrowserViewModel (FeuilletageViewModel feuilletageViewModel)
        {
            Data = feuilletageViewModel.Data;
           
        }

        public bool PasFeuilletageMsg { get { return Data == null ; }  }
        public bool FeuilletageErreurMsg { get { return Data != null && (Data.Statut < 109) ; } }
        public bool FeuilletageOK { get { return Data != null && (Data.Statut >= 109); } }
      
        public FeuilletageData Data { get; set;}
    }
}
