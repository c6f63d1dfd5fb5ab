/*
 * Carries the result side of an import search as a data contract: a TotalCount plus a list of
 * CountedId entries keyed by Fournisseur.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;


namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    [DataContract]
    public class ImportVentilateur
    {
        #region Constructeurs

        public ImportVentilateur()
        {
            this.Fournisseur = new List<CountedId<Fournisseur>>();
        }

        public ImportVentilateur(int totalCount)
        {
            // Only TotalCount is set here; the Fournisseur list stays null until a caller assigns
            // it, unlike with the parameterless constructor.
            this.TotalCount = totalCount;
        }

        #endregion

        #region  Infos sur le découpage en pages

        [DataMember]
        public int TotalCount { get; private set; }

        #endregion

        #region Scoped ventilations

        [DataMember]
        public IList<CountedId<Fournisseur>> Fournisseur { get; set; }

        #endregion
    }
}
