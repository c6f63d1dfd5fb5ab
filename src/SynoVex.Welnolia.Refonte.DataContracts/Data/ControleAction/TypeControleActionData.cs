/*
 * Describes one control-action type: a labelled entity under a fixed type constant, with two lists
 * of profile names, one for reading and one for action.
 */
using SynoVex.Welnolia.Refonte.Constants;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction
{
    [DataContract]
    public class TypeControleActionData : EntiteReferenceLibelle
    {
        public TypeControleActionData(int id, string libelle) : base(Constants.Global.TypeEntite.IdTypeControleAction, id, libelle)
        { }

        /// <summary>
        /// The constructor creates neither list, so both stay null until assigned.
        /// </summary>
        [DataMember]
        public IList<string> ProfilsLecture { get; set; }

        [DataMember]
        public IList<string> ProfilsAction { get; set; }
    }
}
