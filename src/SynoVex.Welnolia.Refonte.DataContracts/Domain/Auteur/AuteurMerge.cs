/*
 * Describes a merge of two authors, This and Other, each fixed at ServerCreate. It carries whether
 * the merge can proceed, warnings and errors as byte codes, the oeuvre and enregistrement ids of
 * each side, list data keyed by id, and two flags for moving everything to one side.
 * ServerSetOtherGestion records Other's version, update time and updating user, and
 * PrepareForUpdate drops part of the carried data before an update.
 */
using System;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ActeurJuridique;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using OeuvreConstantes = SynoVex.Welnolia.Refonte.Constants.Oeuvre.Oeuvre;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur
{
    [DataContract]
    public class AuteurMerge : DomainBase
    {
        [DataMember]
        public int ThisIdAuteur { get; private set; }

        [DataMember]
        public int OtherIdAuteur { get; private set; }

        [DataMember]
        public bool _CanMerge { get; set; }

        [DataMember]
        public IList<byte> _MergeWarnings { get; set; }

        [DataMember]
        public IList<byte> _MergeErrors { get; set; }

        /// <summary>
        /// None of these collections is created by the constructor; each stays null until assigned.
        /// </summary>
        [DataMember]
        public ICollection<int> ThisIdsOeuvre { get; set; }

        [DataMember]
        public ICollection<int> OtherIdsOeuvre { get; set; }

        [DataMember]
        public ICollection<int> ThisIdsEnregistrement { get; set; }

        [DataMember]
        public ICollection<int> OtherIdsEnregistrement { get; set; }

        /// <summary>
        /// Nothing in this class stops both flags from being true at once.
        /// </summary>
        [DataMember]
        public bool MergeCompletelyToThis { get; set; }

        [DataMember]
        public bool MergeCompletelyToOther { get; set; }

        [DataMember]
        public IDictionary<int, OeuvreListData> _OeuvreListDataDict { get; set; }

        [DataMember]
        public IDictionary<int, EnregistrementListData> _EnregistrementListDataDict { get; set; }

        /// <summary>
        /// These three have private setters and change only through ServerSetOtherGestion or
        /// deserialization.
        /// </summary>
        [DataMember]
        public int OtherVersion { get; private set; }

        [DataMember]
        public DateTime OtherQuandMiseAJour { get; private set; }

        [DataMember]
        public int OtherIdUtilisateurMiseAJour { get; private set; }


        //.............................................................................
        // Server
        public void ServerSetOtherGestion(int version, DateTime quandMiseAJour, int idUtilisateurMiseAJour)
        {
            OtherVersion = version;
            OtherQuandMiseAJour = quandMiseAJour;
            OtherIdUtilisateurMiseAJour = idUtilisateurMiseAJour;
        }

        /// <summary>
        /// Sets the warnings, errors and oeuvre dictionary to null, so a serialized copy carries
        /// none of them; the ids, flags and Other's version data are kept.
        /// </summary>
        public override void PrepareForUpdate()
        {
            _MergeWarnings = null;
            _MergeErrors = null;
            _OeuvreListDataDict = null;
        }

        //.............................................................................
        //Creation
        public static AuteurMerge ServerCreate(int thisIdAuteur, int otherIdAuteur)
        {
            return new AuteurMerge(thisIdAuteur, otherIdAuteur);
        }

        private AuteurMerge(int thisIdAuteur, int otherIdAuteur)
        {
            ThisIdAuteur = thisIdAuteur;
            OtherIdAuteur = otherIdAuteur;
        }
    }
}
