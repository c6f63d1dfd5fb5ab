/*
 * Holds a set of search criteria as a serializable query derived from QueryBase: text fields,
 * nullable flags and dates, an author picker, and many sets of numeric ids. The parameterless
 * constructor gives every string an empty value and every set an empty HashSet, while the nullable
 * members start as null. A new query therefore carries no filter values. The copy constructor,
 * reached through Clone, first runs the base copy and then rebuilds each set, so editing the
 * clone's sets never changes the original's.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.Search.Oeuvre
{
    [DataContract()]
    public class OeuvreQuery : QueryBase
    {

        #region constructors

        /// <summary>
        /// IdCodeContribution, IsCalculee, UniformeTextuelle and both date strings are not assigned
        /// here, so they stay null.
        /// </summary>
        public OeuvreQuery()
        {
            this.Titre = "";
            this.Auteur = new PickerParameter<int>();
            this.IdCategorie = new HashSet<byte>();
            this.IdType = new HashSet<byte>();
            this.IdGenre = new HashSet<short>();
            this.NoCalipse = "";
            this.IdMediaSet = new HashSet<short>();
            this.ISTC = "";
            this.IdLangueInitialeSet = new HashSet<short>();
            this.IdLangueOriginaleSet = new HashSet<short>();
            this.Resume = "";
            this.IdPrixLitteraireObtenuSet = new HashSet<short>();

            this.VentilationIdAuteur = new HashSet<int>();
            this.VentilationIdGenre = new HashSet<short>();
            this.VentilationIdLangueInitiale = new HashSet<short>();
            this.VentilationIdLangueOriginale = new HashSet<short>();
            this.VentilationIdTheme = new HashSet<int>();

            this.SourceCollection = new HashSet<Source>();
            this.FournisseurCollection = new HashSet<Fournisseur>();
        }

        /// <summary>
        /// Strings and nullable values are assigned directly, and each set is copied into a new
        /// HashSet. Every set except SourceCollection and FournisseurCollection goes to the HashSet
        /// constructor unchecked. Those sets must therefore be non-null on original, or the copy
        /// throws ArgumentNullException.
        /// </summary>
        public OeuvreQuery(OeuvreQuery original) : base (original)
        {
            this.Titre = original.Titre;
            this.IdCodeContribution = original.IdCodeContribution;
            // The author picker is rebuilt through its own copy constructor rather than shared, so
            // the clone holds a separate PickerParameter instance.
            this.Auteur = new PickerParameter<int>(original.Auteur);
            this.IdCategorie = new HashSet<byte>(original.IdCategorie);
            this.IdType = new HashSet<byte>(original.IdType);
            this.IdGenre = new HashSet<Int16>(original.IdGenre);
            this.IsCalculee = original.IsCalculee;
            this.NoCalipse = original.NoCalipse;
            this.IdMediaSet = new HashSet<Int16>(original.IdMediaSet);
            this.ISTC = original.ISTC;
            this.Date1erePublication = original.Date1erePublication;
            this.DateFinPublication = original.DateFinPublication;
            this.IdLangueInitialeSet = new HashSet<Int16>(original.IdLangueInitialeSet);
            this.IdLangueOriginaleSet = new HashSet<Int16>(original.IdLangueOriginaleSet);
            this.Resume = original.Resume;
            this.UniformeTextuelle = original.UniformeTextuelle;
            this.IdPrixLitteraireObtenuSet = new HashSet<Int16>(original.IdPrixLitteraireObtenuSet);

            this.VentilationIdAuteur = new HashSet<int>(original.VentilationIdAuteur);
            this.VentilationIdGenre = new HashSet<short>(original.VentilationIdGenre);
            this.VentilationIdLangueInitiale = new HashSet<short>(original.VentilationIdLangueInitiale);
            this.VentilationIdLangueOriginale = new HashSet<short>(original.VentilationIdLangueOriginale);
            this.VentilationIdTheme = new HashSet<int>(original.VentilationIdTheme);

            // These two collections have public setters and may be null. A null one leaves the
            // clone's property at null, because nothing else in this constructor assigns it.
            if (original.SourceCollection != null)
            {
                SourceCollection = new HashSet<Source>(original.SourceCollection);
            }

            if (original.FournisseurCollection != null)
            {
                FournisseurCollection = new HashSet<Fournisseur>(original.FournisseurCollection);
            }
        }

        #endregion constructors

        #region proprietes

        [DataMember]
        public String Titre { get; set; }

        [DataMember]
        public Int16? IdCodeContribution { get; set; }

        [DataMember]
        public PickerParameter<int> Auteur { get; set; }

        /// <summary>
        /// Like the other id sets, this one has a private setter. Callers can add or remove ids in
        /// the existing set, but they cannot replace it or set it to null.
        /// </summary>
        [DataMember]
        public ICollection<Byte> IdCategorie { get; private set; }

        [DataMember]
        public ICollection<Byte> IdType { get; private set; }

        [DataMember]
        public ICollection<Int16> IdGenre { get; private set; }

        [DataMember]
        public Boolean? IsCalculee { get; set; }

        [DataMember]
        public String NoCalipse { get; set; }

        [DataMember]
        public ICollection<Int16> IdMediaSet { get; private set; }

        [DataMember]
        public String ISTC { get; set; }

        [DataMember]
        public String Date1erePublication { get; set; }

        [DataMember]
        public String DateFinPublication { get; set; }

        [DataMember]
        public ICollection<Int16> IdLangueInitialeSet { get; private set; }

        [DataMember]
        public ICollection<Int16> IdLangueOriginaleSet { get; private set; }

        [DataMember]
        public String Resume { get; set; }

        [DataMember]
        public Boolean? UniformeTextuelle { get; set; }

        [DataMember]
        public ICollection<Int16> IdPrixLitteraireObtenuSet { get; private set; }
        
        [DataMember]
        public ICollection<Int32> VentilationIdAuteur { get; private set; }
        
        [DataMember]
        public ICollection<Int16> VentilationIdGenre { get; private set; }

        [DataMember]
        public ICollection<Int16> VentilationIdLangueInitiale { get; private set; }
        
        [DataMember]
        public ICollection<Int16> VentilationIdLangueOriginale { get; private set; }
        
        [DataMember]
        public ICollection<Int32> VentilationIdTheme { get; private set; }

        /// <summary>
        /// Unlike the id sets, this collection can be replaced or nulled from outside, which is why
        /// the copy constructor checks it before copying.
        /// </summary>
        [DataMember]
        public ICollection<Source> SourceCollection { get; set; }

        [DataMember]
        public ICollection<Fournisseur> FournisseurCollection { get; set; }

        #endregion proprietes

        /// <summary>
        /// Returns a separate copy typed as IQueryBase, so criteria can be changed on the copy
        /// without touching this query's sets.
        /// </summary>
        public override IQueryBase Clone()
        {
            return new OeuvreQuery(this);
        }
    }
}
