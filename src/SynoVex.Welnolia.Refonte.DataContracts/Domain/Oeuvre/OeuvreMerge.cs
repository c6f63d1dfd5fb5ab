/*
 * Describes a merge of two works, ThisIdOeuvre and OtherIdOeuvre, both fixed at creation.
 * Underscore-prefixed members carry server results: whether the merge is allowed, its warnings and
 * errors, a language-change flag and a lookup of record list data. The caller chooses which
 * records move, either through the four id collections or through the two MergeCompletely flags.
 * ServerSetOtherGestion stores the other work's version, update time and updater id, which have
 * private setters and no other writer besides deserialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre
{
    [DataContract]
    public class OeuvreMerge : DomainBase
    {
        [DataMember]
        public int ThisIdOeuvre { get; private set; }

        [DataMember]
        public int OtherIdOeuvre { get; private set; }

        [DataMember]
        public bool _CanMerge { get; set; }

        [DataMember]
        public IList<MergeConflict> _MergeWarnings { get; set; }

        [DataMember]
        public IList<MergeConflict> _MergeErrors { get; set; }

        [DataMember]
        public bool _ChangeLanguage { get; set; }

        [DataMember]
        public ICollection<int> ThisIdsEnregistrement { get; set; }

        [DataMember]
        public ICollection<int> OtherIdsEnregistrement { get; set; }

        [DataMember]
        public ICollection<int> ThisIdsEnregistrementOct { get; set; }

        [DataMember]
        public ICollection<int> OtherIdsEnregistrementOct { get; set; }

        [DataMember]
        public bool MergeCompletelyToThis { get; set; }

        [DataMember]
        public bool MergeCompletelyToOther { get; set; }

        [DataMember]
        public IDictionary<int, EnregistrementListData> _EnregistrementListDataDict { get; set; }

        [DataMember]
        public int OtherVersion { get; private set; }

        [DataMember]
        public DateTime OtherQuandMiseAJour { get; private set; }

        [DataMember]
        public int OtherIdUtilisateurMiseAJour { get; private set; }

        /// <summary>
        /// Sets the three Other* fields together. Until this runs or a payload supplies them, they
        /// keep their defaults: 0 and DateTime.MinValue.
        /// </summary>
        public void ServerSetOtherGestion(int version, DateTime quandMiseAJour, int idUtilisateurMiseAJour)
        {
            OtherVersion = version;
            OtherQuandMiseAJour = quandMiseAJour;
            OtherIdUtilisateurMiseAJour = idUtilisateurMiseAJour;
        }

        /// <summary>
        /// Clears the warning, error and record lookups but keeps _CanMerge and _ChangeLanguage, so
        /// those two flags still travel with an update.
        /// </summary>
        public override void PrepareForUpdate()
        {
            _MergeWarnings = null;
            _MergeErrors = null;
            _EnregistrementListDataDict = null;
        }

        public static OeuvreMerge ServerCreate(int thisIdOeuvre, int otherIdOeuvre)
        {
            return new OeuvreMerge(thisIdOeuvre, otherIdOeuvre);
        }

        private OeuvreMerge(int thisIdOeuvre, int otherIdOeuvre)
        {
            ThisIdOeuvre = thisIdOeuvre;
            OtherIdOeuvre = otherIdOeuvre;
        }
    }
}
