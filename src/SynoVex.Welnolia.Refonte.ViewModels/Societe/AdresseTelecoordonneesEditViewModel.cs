/*
 * Lets one dialog edit an address and its telecoordinates together, by building an address editor
 * and a telecoordinate list editor over the same Adresse. Validation is read through the two
 * children, and BeginEdit, CancelEdit and EndEdit are each passed to both of them. Any change
 * reported by a child is raised again here under that child's property name, so bindings and the
 * error lookup read the child again.
 */
using System.ComponentModel;

using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.MoyenDeLiaison;

using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;


namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class AdresseTelecoordonneesEditViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
    {
        #region Public properties

        public AdresseEditViewModel Adresse { get; private set; }

        public TelecoordonneeListEditViewModel TelecoordonneeList { get; private set; }

        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            // The text is built by ConcatenatedColumnErrors over the two names, each looked up
            // through the indexer below, so it only reports errors the children themselves report.
            get { return this.ConcatenatedColumnErrors(new[] { "Adresse", "TelecoordonneeList" }); }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Adresse": return Adresse.Error;
                    case "TelecoordonneeList": return TelecoordonneeList.Error;

                    // Any other column name has no error here.
                    default: return null;
                }
            }
        }

        #endregion

        #region IEditableObject

        /// <summary>
        /// Both children get every edit call in the same order (address first, then
        /// telecoordinates); a child added later must take part in all three methods.
        /// </summary>
        public void BeginEdit()
        {
            Adresse.BeginEdit();
            TelecoordonneeList.BeginEdit();
        }

        public void CancelEdit()
        {
            Adresse.CancelEdit();
            TelecoordonneeList.CancelEdit();
        }

        public void EndEdit()
        {
            Adresse.EndEdit();
            TelecoordonneeList.EndEdit();
        }

        #endregion

        public AdresseTelecoordonneesEditViewModel(Adresse adresse, bool forVelralor)
        {
            Adresse = new AdresseEditViewModel(adresse);
            Adresse.PropertyChanged += Adresse_PropertyChanged;

            // The list editor gets the TelecoordonneeList of the same Adresse the address editor
            // wraps, together with the forVelralor flag, which only matters inside that editor.
            TelecoordonneeList = new TelecoordonneeListEditViewModel(adresse.TelecoordonneeList, forVelralor);
            TelecoordonneeList.PropertyChanged += TelecoordonneeList_PropertyChanged;
        }

        private void Adresse_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Every change of the address child, whatever property it names, is raised as
            // "Adresse", so the indexer's "Adresse" entry is read again.
            this.OnPropertyChanged("Adresse");
        }

        private void TelecoordonneeList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("TelecoordonneeList");
        }
    }
}
