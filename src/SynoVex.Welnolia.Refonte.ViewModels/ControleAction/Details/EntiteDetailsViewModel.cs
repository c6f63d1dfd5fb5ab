/*
 * Details view model for a row that refers to an entity, exposing that reference from the row
 * data.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;

    public class EntiteDetailsViewModel : DetailsViewModel<EntiteControleActionRowDetailsData>
    {

        public EntiteDetailsViewModel(CAViewModel parent, EntiteControleActionRowDetailsData data)
            : base(parent, data)
        {
        }


        /// <summary>
        /// Read-only pass-through; each get reads Data again, so it follows whatever Data currently
        /// holds.
        /// </summary>
        public EntiteReference EntiteReference
        {
            get { return Data.EntiteReference; }
        }
    }
}
