/*
 * Serializable description of one ObvoLio entity: nationality, dates, sex, languages as XML,
 * referral flags, source and notes, an ObvoLioEntiteInfo block, a list of forms, identifiers and
 * links. ObvoLioFormeData, in the same file, gives each form a type, a code and XML for the form
 * and its subdivision.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio
{
    [DataContract]
    public class ObvoLioData
    {
        [DataMember]
        public int IdNationalite { get; set; }

        /// <summary>
        /// Birth and death dates are plain strings, so whatever text they hold is passed on without
        /// being parsed as a date.
        /// </summary>
        [DataMember]
        public string DateNaissance { get; set; }

        [DataMember]
        public string DateMort { get; set; }

        [DataMember]
        public byte IdSexe { get; set; }

        /// <summary>
        /// Language id lists travel as XML elements rather than typed collections, so readers must
        /// parse the XML themselves.
        /// </summary>
        [DataMember]
        public XElement IdLanguesEcriture { get; set; }

        [DataMember]
        public XElement IdLanguesTraduction { get; set; }

        [DataMember]
        public DateTime? QuandCreation { get; set; }

        [DataMember]
        public bool RenvoiOrientation { get; set; }

        [DataMember]
        public bool RenvoiEquivalence { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string NoteApplication { get; set; }

        [DataMember]
        public string Adresse { get; set; }

        [DataMember]
        public byte IdGenre { get; set; }

        /// <summary>
        /// This is a public field rather than a property, and DataMember serializes it the same
        /// way.
        /// </summary>
        [DataMember]
        public ObvoLioEntiteInfo EntiteInfo;

        [DataMember]
        public List<ObvoLioFormeData> Formes { get; set; }

        [DataMember]
        public string ARK { get; set; }

        [DataMember]
        public string ISNI { get; set; }

        [DataMember]
        public List<string> Liaisons { get; set; }
        [DataMember]
        public bool Adaptation { get; set; }
    }

    /// <summary>
    /// One form entry held in ObvoLioData.Formes, with Forme and Subdivision as XML fragments.
    /// </summary>
    public class ObvoLioFormeData
    {
        [DataMember]
        public byte IdTypeForme { get; set; }

        [DataMember]
        public byte Code { get; set; }

        [DataMember]
        public XElement Forme { get; set; }

        [DataMember]
        public XElement Subdivision { get; set; }
    }
}
