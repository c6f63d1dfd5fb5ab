/*
 * Links one record id to the id of the acteur juridique that owns it; the debugger shows it as
 * E<id>: AJ<owner id>.
 */
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data.Societe
{
    [DataContract]
	[DebuggerDisplay("E{IdEnregistrement}: AJ{IdActeurJuridiqueProprietaire}")]
    public class FondsEnregistrementData
    {
        [DataMember]
        public int IdEnregistrement { get; set; }
        [DataMember]
        public int IdActeurJuridiqueProprietaire { get; set; }
    }
}
