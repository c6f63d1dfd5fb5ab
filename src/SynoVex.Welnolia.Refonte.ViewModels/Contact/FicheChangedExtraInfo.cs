/*
 * Save result passed as event arguments, telling which kind of contact change occurred.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Contact {

    class FicheChangedExtraInfo : System.EventArgs {
        public enum ChangeType {
            UpdatedLienContactable,
            UpdatedLienContact,
            CompareMerge
        }

        public ChangeType Change;
    }
}
