/*
 * A serializable set of criteria for searching records within an automatic feed, by batch, file,
 * external ids or record ids, plus Ventilation* fields that narrow results to one value of a
 * breakdown category. It implements IQueryBase itself rather than deriving from QueryBase, so all
 * copying is done by the copy constructor, which Clone calls. The copy duplicates only the reason
 * set: IdsLot and IdsEnregistrements are the same list objects in source and copy, so changing a
 * list's contents through either query shows in both.
 */
namespace SynoVex.Welnolia.Refonte.Search.FluxAuto
{
    using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContractAttribute]
    public class FluxAutoEnregistrementQuery : IQueryBase
    {
        public FluxAutoEnregistrementQuery()
        {
            // Starts empty so reasons can be added without a null check; the set keeps a reason
            // added twice only once.
            this.VentilationRaisonInaccessibilité = new HashSet<SynoVex.Welnolia.Refonte.Constants.Enregistrement.RaisonInaccessibilité>();
        }

        /// <summary>
        /// Throws NullReferenceException when isuQuery is null, and ArgumentNullException from the
        /// HashSet constructor when its reason collection is null.
        /// </summary>
        public FluxAutoEnregistrementQuery(FluxAutoEnregistrementQuery isuQuery)
        {
            IdLot = isuQuery.IdLot;
            IdFichier = isuQuery.IdFichier;
            IdsLot = isuQuery.IdsLot;
            IdsExterne = isuQuery.IdsExterne;
            IdsEnregistrements = isuQuery.IdsEnregistrements;

            IdPanier = isuQuery.IdPanier;
            ForScanneriste = isuQuery.ForScanneriste;
            IdUtilisateur = isuQuery.IdUtilisateur;

		    VentilationIdLot = isuQuery.VentilationIdLot;
		    VentilationIdDisponibilite = isuQuery.VentilationIdDisponibilite;
            VentilationDateParution = isuQuery.VentilationDateParution;
		    VentilationIdMarque = isuQuery.VentilationIdMarque;
		    VentilationIdFlux = isuQuery.VentilationIdFlux;
		    VentilationIdFormatFichier = isuQuery.VentilationIdFormatFichier;
		    VentilationDistributeur = isuQuery.VentilationDistributeur;
            // A new set, so adding or removing a reason on the copy leaves the source untouched.
            VentilationRaisonInaccessibilité = new HashSet<Constants.Enregistrement.RaisonInaccessibilité>(isuQuery.VentilationRaisonInaccessibilité);
        }

        [DataMember()]
        public int? IdLot { get; set; }

        [DataMember()]
        public int? IdFichier { get; set; }

        [DataMember()]
        public IList<int> IdsLot { get; set; }

        [DataMember()]
        public string IdsExterne { get; set; }

        [DataMember()]
        public int? IdPanier { get; set; }

        /// <summary>
        /// Not nullable, so an unset user id reads as 0.
        /// </summary>
        [DataMember()]
        public int IdUtilisateur { get; set; }

        [DataMember()]
        public bool ForScanneriste { get; set; }

        [DataMember()]
        public int? VentilationIdLot { get; set; }

        [DataMember()]
        public byte? VentilationIdDisponibilite { get; set; }

        [DataMember()]
        public string VentilationDateParution { get; set; }

        [DataMember()]
        public int? VentilationIdMarque { get; set; }

        [DataMember()]
        public byte? VentilationIdFlux { get; set; }

        [DataMember()]
        public short? VentilationIdFormatFichier { get; set; }

        [DataMember()]
        public string VentilationDistributeur { get; set; }

        /// <summary>
        /// The private setter means callers change the contents, not the instance.
        /// </summary>
        [DataMember()]
        public ICollection<SynoVex.Welnolia.Refonte.Constants.Enregistrement.RaisonInaccessibilité> VentilationRaisonInaccessibilité { get; private set; }

        [DataMember()]
        public List<int> IdsEnregistrements { get; set; }

        public IQueryBase Clone()
        {
            return new FluxAutoEnregistrementQuery(this);
        }
    }
}
