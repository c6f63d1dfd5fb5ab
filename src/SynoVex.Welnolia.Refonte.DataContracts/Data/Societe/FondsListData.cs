/*
 * Descriptor used by every fonds node: the entity reference and label, the ISBN/ISSN strings, the
 * owning acteur juridique and an optional status.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
    /// <summary>
    /// The debugger line shows entity type and id, label, identifier count, owner id and status.
    /// For example, three identifiers and owner 7 give "...: 3, AJ7, &lt;status&gt;".
    /// </summary>
    [DataContract]
	[DebuggerDisplay("ERL({EntiteReferenceLibelle.EntiteReference.IdTypeEntite}/{EntiteReferenceLibelle.EntiteReference.Id}: {EntiteReferenceLibelle.Libelle}): {ISBNISSNList.Count}, AJ{ActeurJuridiqueProprietaire.Id}, {Statut}")]
    public class FondsListData
    {
        [DataMember]
        public EntiteReferenceLibelle EntiteReferenceLibelle { get; set; }
        [DataMember]
        public IList<string> ISBNISSNList { get; set; }
        [DataMember]
        public IdLibelle<int> ActeurJuridiqueProprietaire { get; set; }
        [DataMember]
        public Constants.Global.Statut? Statut { get; set; }
    }
}
