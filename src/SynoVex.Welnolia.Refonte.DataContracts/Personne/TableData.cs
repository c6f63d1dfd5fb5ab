using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Commercialisation;
using SynoVex.Welnolia.Refonte.DataContracts.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.MoyenDeLiaison;
using SynoVex.Welnolia.Refonte.DataContracts.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Serie;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Personne
{
    /// <summary>
    /// Données associées à la table Personne
    /// </summary>
    [DataContract]
    public class TableData
    {
        /// <summary>
        /// Les forme de nom
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> FormeNomList { get; set; }

        /// <summary>
        /// Les professions
        /// </summary>
        [DataMember]
        public IList<IdLibelle<Int16>> ProfessionList { get; set; }

        /// <summary>
        /// Les types de nom
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> TypeNomList { get; set; }

        /// <summary>
        /// Les types de qualificatif
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> TypeQualificatifList { get; set; }

        /// <summary>
        /// Les Personnages Fictifs
        /// </summary>
        [DataMember]
        public IList<IdLibelle<short>> PersonnageFictifList { get; set; }

        /// <summary>
        /// Les Titres Nobiliaires
        /// </summary>
        [DataMember]
        public IList<IdLibelle<short>> TitreNobiliaireList { get; set; }

        /// <summary>
        /// Les Titres Religieux
        /// </summary>
        [DataMember]
        public IList<IdLibelle<short>> TitreReligieuxList { get; set; }

        /// <summary>
        /// Les Lignées
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> LigneeList { get; set; }

        /// <summary>
        /// Les Epoques
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> EpoqueList { get; set; }

        /// <summary>
        /// Les Périodes Historiques
        /// </summary>
        [DataMember]
        public IList<IdLibelle<byte>> PeriodeHistoriqueList { get; set; }
    }
}
