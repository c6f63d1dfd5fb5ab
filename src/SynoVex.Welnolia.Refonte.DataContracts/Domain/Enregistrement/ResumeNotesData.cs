using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using Oeuvre = SynoVex.Welnolia.Refonte.Constants.Oeuvre.Oeuvre;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    [DataContract]
    public class ResumeNotesData : DomainBase
    {        
        [DataMember]
        public string Resume { get; set; }

        [DataMember]
        public bool Copyright { get; set; }

        [DataMember]
        public bool EmbargoResume { get; set; }

        [DataMember]
        public bool EmbargoResumePossible { get; set; }

        [DataMember]
        public IList<NoteData> Notes { get; set; }

        [DataMember]
        public List<short> IdLangueEcriture { get; set; }

        /// <summary>
        /// A public field rather than a property; DataContractSerializer serializes a field marked
        /// [DataMember] the same way as a property.
        /// </summary>
        [DataMember]
        public IList<EnregistrementFD> FichesDialogueOuvertes;

        private ResumeNotesData()
        {
        }

        //.............................................................................
        // Server
        public static ResumeNotesData ServerCreate()
        {
            return new ResumeNotesData();
        }

        //============================================================================
        [DataContract]
        public class NoteData
        {
            /// <summary>
            /// Pairs a TypeNote with its note text; both start at their defaults, since NoteData
            /// declares no constructor.
            /// </summary>
            [DataMember] 
            public TypeNote TypeNote { get; set; }

            [DataMember]
            public string Note { get; set; }
        }

    }
}
