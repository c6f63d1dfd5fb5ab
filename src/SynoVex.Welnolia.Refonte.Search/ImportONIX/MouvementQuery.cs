/*
 * Holds the criteria for a movement search as a data contract. It shares the file, Fournisseur,
 * date range and EAN criteria of ImportQuery and adds a movement id, state and rejection-type byte
 * sets, Marque, a lot id and nullable scope flags. Clone calls the copy constructor, which copies
 * scalar values and rebuilds each of the three sets and the date range as new instances, so a
 * clone's criteria can be changed without touching the original.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.Search.ImportONIX
{
    [DataContract]
    public class MouvementQuery : QueryBase
    {
        #region Constructeurs

        public MouvementQuery()
        {
            this.FournisseurCollection = new HashSet<Fournisseur>();
            this.EtatMouvementCollection = new HashSet<byte>();
            this.QuandImport = new DateRangeQuery();
            // PNB is nullable but starts as false rather than null, unlike HorsPerimetre, so a
            // fresh query carries an explicit false for it.
            this.PNB = false;
            this.TypeRejetCollection = new HashSet<byte>();
        }

        public MouvementQuery(MouvementQuery original)
            : base(original)
        {
            this.IdMouvement = original.IdMouvement;
            this.IdFichier = original.IdFichier;
            // The HashSet copy constructor throws ArgumentNullException on a null source, so the
            // original's three sets must be non-null, as they are after the parameterless
            // constructor.
            this.FournisseurCollection = new HashSet<Fournisseur>(original.FournisseurCollection);
            this.EtatMouvementCollection = new HashSet<byte>(original.EtatMouvementCollection);
            this.QuandImport = new DateRangeQuery(original.QuandImport);
            this.Marque = original.Marque;
            this.VentilationIdFormatFichier = original.VentilationIdFormatFichier;
            this.EAN = original.EAN;
            this.RechercheEANNumerique = original.RechercheEANNumerique;
            this.RechercheEANPapier = original.RechercheEANPapier;
            this.IdLot = original.IdLot;
            this.HorsPerimetre = original.HorsPerimetre;
            this.PNB = original.PNB;
            this.TypeRejetCollection = new HashSet<byte>(original.TypeRejetCollection);
        }
        #endregion


        #region Query members

        [DataMember]
        public int? IdMouvement { get; set; }

        [DataMember]
        public int? IdFichier { get; set; }

        [DataMember]
        public ICollection<Fournisseur> FournisseurCollection { get; private set; }

        [DataMember]
        public ICollection<byte> EtatMouvementCollection { get; private set; }

        [DataMember]
        public DateRangeQuery QuandImport { get; private set; }

        [DataMember]
        public string Marque { get; set; }

        [DataMember]
        public short? VentilationIdFormatFichier { get; set; }

        [DataMember]
        public string EAN { get; set; }

        [DataMember]
        public bool RechercheEANPapier { get; set; }

        [DataMember]
        public bool RechercheEANNumerique { get; set; }

        [DataMember]
        public bool? HorsPerimetre { get; set; }

        [DataMember]
        public bool? PNB { get; set; }

        [DataMember]
        public int? IdLot { get; set; }

        [DataMember]
        public ICollection<byte> TypeRejetCollection { get; private set; }

        #endregion


        public override IQueryBase Clone()
        {
            return new MouvementQuery(this);
        }
    }
}
