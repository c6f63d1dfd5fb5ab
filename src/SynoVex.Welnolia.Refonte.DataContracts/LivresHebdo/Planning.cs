/*
 * A publication planning as a list of lines of several kinds, all held as LineBase. Line adds an
 * issue and a Du–Au range. LineAP_LDS adds an end-of-entry date and is split into LineAP and
 * LineLDS, which also has send and export dates. LineLDM groups LineLDS items under one monthly
 * issue and derives its range and fixed state from them. LineDossier adds a folder line with its
 * own export date.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo
{
    [DataContract]
    public class Planning
    {
        public Planning()
        {
            // The setter is private, so callers add to this collection rather than replace it. The
            // constructor runs only for instances created in code; the serializer fills Lines
            // itself.
            Lines = new List<LineBase>();
        }

        [DataMember]
        public ICollection<LineBase> Lines { get; private set; }

        [DataContract]
        public class LineBase
        {
            /// <summary>
            /// Nullable, so an unknown count (null) stays distinct from zero records.
            /// </summary>
            [DataMember]
            public int? EnregistrementCount { get; set; }
        }

        [DataContract]
        public class Line : LineBase
        {
            [DataMember]
            public Issue Issue { get; set; }

            [DataMember]
            public DateTime Du { get; set; }

            [DataMember]
            public DateTime Au { get; set; }
        }

        [DataContract]
        public class LineAP_LDS : Line
        {
            [DataMember]
            public DateTime FinDeSaisie { get; set; }
        }

        /// <summary>
        /// Adds no members. Its only role is to be a distinct type from LineLDS under the same
        /// base.
        /// </summary>
        [DataContract]
        public class LineAP : LineAP_LDS
        {
        }

        [DataContract]
        [DebuggerDisplay("LineLDS:{Issue.NumeroLH}")]
        public class LineLDS : LineAP_LDS
        {
            [DataMember]
            public DateTime DateEnvoi { get; set; }

            [DataMember]
            public DateTime? DateExport { get; set; }
        }

        [DataContract]
        [DebuggerDisplay("LineLDM:{Issue.NumeroLH},{LibelleNumero},{LibelleMois} ({Mois})")]
        public class LineLDM : LineBase
        {
            [DataMember]
            public Issue Issue { get; set; }

            [DataMember]
            public short Mois { get; set; }

            [DataMember]
            public string LibelleNumero { get; set; }

            [DataMember]
            public string LibelleMois { get; set; }

            [DataMember]
            public DateTime DateSortie { get; set; }

            [DataMember]
            public ICollection<LineLDS> LDS { get; set; }

            /// <summary>
            /// Neither property is serialized; both are recomputed from LDS on every read. Two LDS
            /// lines spanning days 1–7 and 8–14 give MinDu day 1 and MaxAu day 14. An empty LDS
            /// makes Max and Min throw InvalidOperationException.
            /// </summary>
            public DateTime MaxAu { get { return LDS.Max(lds => lds.Au); } }
            public DateTime MinDu { get { return LDS.Min(lds => lds.Du); } }

            /// <summary>
            /// True only when every LDS line has a DateExport; All also returns true for an empty
            /// LDS.
            /// </summary>
            public bool IsFixed { get { return LDS.All(lds => lds.DateExport != null); } }
        }

        [DataContract]
        public class LineDossier : Line
        {
            [DataMember]
            public int? Id { get; set; }

            [DataMember]
            public int IdSujetRubrique { get; set; }

            [DataMember]
            public DateTime DateCreation { get; set; }

            [DataMember]
            public DateTime? DateExport { get; set; }
        }
    }
}
