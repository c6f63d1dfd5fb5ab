/*
 * Holds query criteria built on QueryBase: a text field, a set of nullable user ids and two sets
 * of EntiteReference values. Clone hands back a copy whose sets are separate from this instance's
 * sets.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data;

namespace SynoVex.Welnolia.Refonte.Search.Portefeuille
{
    [DataContract()]
    public class PortefeuilleQuery : QueryBase
    {

        /// <summary>
        /// Rapide is left null, and only the three sets are created empty.
        /// </summary>
        public PortefeuilleQuery()
        {
            IdUtilisateurSuiviPar = new HashSet<int?>();
            VentilationIdDiffuseur = new HashSet<EntiteReference>();
            VentilationIdDistributeur = new HashSet<EntiteReference>();
        }

        /// <summary>
        /// The copy goes through the base copy, so the management criteria go into the clone.
        /// Each set is rebuilt so edits to one do not reach the other.
        /// </summary>
        public PortefeuilleQuery(PortefeuilleQuery other) : base(other)
        {
            this.Rapide = other.Rapide;
            // All three sets go to the HashSet constructor unchecked, so none may be null on
            // other. The two EntiteReference sets have public setters and can be replaced before a
            // copy.
            this.IdUtilisateurSuiviPar = new HashSet<int?>(other.IdUtilisateurSuiviPar);
            this.VentilationIdDiffuseur = new HashSet<EntiteReference>(other.VentilationIdDiffuseur);
            this.VentilationIdDistributeur = new HashSet<EntiteReference>(other.VentilationIdDistributeur);
        }
        
        [DataMember()]
        public String Rapide { get; set; }

        /// <summary>
        /// Because the set holds Int32? values, null can appear once as an entry alongside real
        /// ids.
        /// </summary>
        [DataMember()]
        public ICollection<Int32?> IdUtilisateurSuiviPar { get; private set; }

        [DataMember()]
        public ICollection<EntiteReference> VentilationIdDiffuseur { get; set; }
        
        [DataMember()]
        public ICollection<EntiteReference> VentilationIdDistributeur { get; set; }


        public override IQueryBase Clone()
        {
            return new PortefeuilleQuery(this);
        }
    }
}
