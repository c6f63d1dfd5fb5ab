/*
 * Holds a static lookup, built once in the static constructor, that pairs
 * Constants.Produit.TypeResultat.IdStatique and IdAleatoire with their display labels.
 */
using SynoVex.Welnolia.Refonte.Constants.Produit;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels.Produit
{
    public class ProduitTableData
    {
        #region [ TypeResultat ]

        private static readonly LibelleData<byte> m_TypeResultat;

        public static LibelleData<byte> TypeResultat
        {
            get { return m_TypeResultat; }
        }

        #endregion

        static ProduitTableData()
        {
            // Both entries use byte ids, matching LibelleData<byte>.
            m_TypeResultat = LibelleData.New(new IdLibelle<byte>[]
            {
                IdLibelle.New(Constants.Produit.TypeResultat.IdStatique, "Statique"),
                IdLibelle.New(Constants.Produit.TypeResultat.IdAleatoire, "Aléatoire")
            });
        }
    }
}
