/*
 * One magazine issue: its id, issue number and release date. Equality and hashing use only Id.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.LivresHebdo
{
    [DataContract]
    [DebuggerDisplay("{Id}: {NumeroLH}, {Sortie}")]
    public class Issue
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int NumeroLH { get; set; }

        [DataMember]
        public DateTime Sortie { get; set; }

        /// <summary>
        /// Only Id is compared, so two instances with the same Id but different NumeroLH or Sortie
        /// are equal. Null or a non-Issue argument returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var issue = obj as Issue;
            return issue != null && issue.Id == Id;
        }

        /// <summary>
        /// Hashes the same Id that Equals compares, so sets, dictionaries and Distinct group issues
        /// by Id alone.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
