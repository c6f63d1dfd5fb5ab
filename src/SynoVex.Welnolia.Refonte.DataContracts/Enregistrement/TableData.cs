/*
 * Lookup lists used by the record screens. Most lists pair an id with a label (IdLibelle) or with
 * a code and a label (IdCodeLibelle). The id type is a byte or an enum such as TypeElement or
 * TypeNote. Event types get richer TypeEvenementData rows instead. No list is initialized, so each
 * stays null until filled.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Enregistrement
{
    [DataContract]
    public class TableData
    {
        [DataMember]
        public IList<IdCodeLibelle<byte>> DisponibiliteList { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> IndicateurTVA7List { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> IndicateurTVA5_5List { get; set; }

        [DataMember]
        public IList<IdCodeLibelle<byte>> NiveauCompletude { get; set; }

        /// <summary>
        /// The id is the TypeElement enum itself, so a selected entry can be used as that enum
        /// without a cast.
        /// </summary>
        [DataMember]
        public IList<IdLibelle<TypeElement>> TypeElementList { get; set; }

        /// <summary>
        /// Uses TypeEvenementData rather than IdLibelle because each event type carries a rank,
        /// novelty settings, several labels and a class besides its enum value.
        /// </summary>
        [DataMember]
        public IList<TypeEvenementData> TypeEvenement { get; set; }

        [DataMember]
        public IList<IdCodeLibelle<TypeNote>> TypeNote { get; set; }

        [DataMember]
        public IList<IdLibelle<byte>> TypePrixList { get; set; }
    }

    [DataContract]
    public class TypeEvenementData
    {
        [DataMember]
        public TypeEvenement TypeEvenement { get; set; }

        [DataMember]
        public int Rang { get; set; }

        /// <summary>
        /// Nouveaute and PrioriteNouveaute are separate members, so a priority value exists even
        /// when the flag is false.
        /// </summary>
        [DataMember]
        public bool Nouveaute { get; set; }

        [DataMember]
        public short PrioriteNouveaute { get; set; }

        [DataMember]
        public string CodeCalipse { get; set; }

        [DataMember]
        public string Libelle { get; set; }

        [DataMember]
        public string LibelleAbrege { get; set; }

        [DataMember]
        public string MentionEdition { get; set; }

        [DataMember]
        public ClasseEvenement ClasseEvenement { get; set; }
    }
}
