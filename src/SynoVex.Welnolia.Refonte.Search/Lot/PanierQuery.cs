/*
 * Holds the criteria for a Panier search as a data contract: a string IdPanier, a user id and one
 * optional VentilationIdUtilisateurCreation value. The copy constructor behind Clone copies these
 * three after the base copy.
 */
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Lot
{
    [DataContract]
    public class PanierQuery : QueryBase
    {
        #region Constructor

        public PanierQuery()
        {
        }

        public PanierQuery(PanierQuery original)
            : base(original)
        {
            this.IdPanier = original.IdPanier;
            this.IdUtilisateur = original.IdUtilisateur;
            this.VentilationIdUtilisateurCreation = original.VentilationIdUtilisateurCreation;
        }
        
        #endregion

        #region Query members

        [DataMember]
        public string IdPanier { get; set; }
        /// <summary>
        /// IdUtilisateur is non-nullable, so an unset value reads as 0.
        /// </summary>
        [DataMember]
        public int IdUtilisateur { get; set; }

        #endregion


        #region Ventilation members

        [DataMember]
        public int? VentilationIdUtilisateurCreation { get; set; }

        #endregion


        public override IQueryBase Clone()
        {
            return new PanierQuery(this);
        }
    }
}
