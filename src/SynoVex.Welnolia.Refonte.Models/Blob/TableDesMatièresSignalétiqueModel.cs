/*
 * Concrete model for TableDesMatièresSignalétique data that adds only an Error summary to the base
 * validation.
 */
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Blob;

namespace SynoVex.Welnolia.Refonte.Models.Blob
{
    public class TableDesMatièresSignalétiqueModel : SignalétiqueBaseModel<TableDesMatièresSignalétique>
    {
        public TableDesMatièresSignalétiqueModel(TableDesMatièresSignalétique tableDesMatièresSignalétique)
            : base(tableDesMatièresSignalétique)
        {
        }

        public override string Error
        {
            // Passes exactly the two column names the base indexer handles, since any other name
            // would throw there.
            get { return this.ConcatenatedColumnErrors("CategorieBlob", "EnregistrementLiéList"); }
        }
    }
}
