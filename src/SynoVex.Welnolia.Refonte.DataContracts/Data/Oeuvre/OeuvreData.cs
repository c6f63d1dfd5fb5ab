/*
 * Holds the detail of one work, built on CommonData from an entity reference for that work. It
 * carries category, type, descriptive data, constellation, notice ids, themes and a summary. The
 * nested ContributionAuteur links an author to the work. From its category, it derives whether the
 * author is unknown and which entity reference to expose.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre
{
    [DataContract]
    public class OeuvreData : CommonData, IGestionEtatStatutData
    {
        /// <summary>
        /// Sets IdOeuvre, a NoCalipse derived from the id, and an empty IdNotice list; the data
        /// contract serializer does not run this constructor, so after deserialization these values
        /// come only from the serialized data.
        /// </summary>
        public OeuvreData(int idOeuvre): base(EntiteReference.NewForOeuvre(idOeuvre))
        {
            IdOeuvre = idOeuvre;
            NoCalipse = Constants.Oeuvre.Oeuvre.NoCalipse(idOeuvre);
            IdNotice = new List<Decimal>();
        }

        [DataMember]
        public int IdOeuvre { get; private set; }
        [DataMember]
        public Byte IdCategorie { get; set; }
        [DataMember]
        public Byte IdType { get; set; }

        [DataMember]
        public OeuvreSignaletique Signaletique { get; set; }

        [DataMember]
        public OeuvreConstellationType ConstellationType { get; set; }

        [DataMember]
        public OeuvreConstellation OeuvreConstellation { get; set; }

        /// <summary>
        /// The private setter means callers add to this list rather than replace it.
        /// </summary>
        [DataMember]
        public IList<Decimal> IdNotice { get; private set; }

        [DataMember]
        public IList<IdCodeLibelle<Int32>> IdsTheme { get; set; }

        [DataMember]
        public String Resume { get; set; }

        [DataContract]
        public class ContributionAuteur
        {
            [DataMember]
            public Int16 IdContribution { get; set; }
            [DataMember]
            public Int32 IdAuteur { get; set; }
            [DataMember]
            public Byte IdCategorie { get; set; }
            [DataMember]
            public Int32 Id { get; set; }
            [DataMember]
            public String FormeAutoriteAuteur { get; set; }
            [DataMember]
            public String LibelleContribution { get; set; }

            /// <summary>
            /// Not a DataMember, so it is not serialized. Each read builds a new reference of type
            /// IdAuteur from IdAuteur, or returns null when IdCategorie is 0; for example, category
            /// 0 gives null even if IdAuteur is 42.
            /// </summary>
            public EntiteReference EntiteReference
            {
                get
                {
                    return IdCategorie == 0 ? null : new EntiteReference(Constants.Global.TypeEntite.IdAuteur, IdAuteur);
                }
            }

            /// <summary>
            /// True exactly when EntiteReference returns null, since both test IdCategorie against
            /// 0.
            /// </summary>
            public Boolean IsAuteurInconnu
            {
                get { return IdCategorie == 0; }
            }
        }
    }
}
