/*
 * Base for the TitreForme lookup tables, exposing one category table through a read-only getter
 * over a protected volatile field that derived classes may assign.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.TitreForme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    public abstract class TitreFormeTableData
    {
        protected volatile LibelleData<Categorie> m_CategorieData;

        public LibelleData<Categorie> CategorieData
        {
            get { return m_CategorieData; }
        }
    }
}
