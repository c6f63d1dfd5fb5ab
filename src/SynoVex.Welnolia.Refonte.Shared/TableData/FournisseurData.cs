/*
 * Binds the generic LibelleData base to Fournisseur ids and FournisseurIdLibelle rows, passing the
 * given sequence straight to the base constructor.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    public class FournisseurData : LibelleData<Fournisseur, FournisseurIdLibelle>
    {
        public FournisseurData(IEnumerable<FournisseurIdLibelle> q) : base(q) {}
    }
}
