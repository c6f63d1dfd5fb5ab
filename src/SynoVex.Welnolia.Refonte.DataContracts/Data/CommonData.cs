/*
 * Defines the serializable building blocks shared by the entity views: an entity key made of a
 * type byte and an integer id, that key paired with a label, and records pairing a moment with a
 * user id. EntiteReference orders, compares and hashes on its two fields. It also builds a
 * per-type identifier string through the constants classes and parses prefixed identifier strings
 * through the NewForXXX factories. CommonData is built around an EntiteReferenceLibelle and starts
 * with empty history and block lists. BlockGestionData and QuandQui can only be created through
 * their ServerCreate methods, and creation, update and history entries all reuse QuandQui.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

using SynoVex.Welnolia.Refonte.Constants.Collectivite;
using SynoVex.Welnolia.Refonte.Constants.Congres;
using SynoVex.Welnolia.Refonte.Constants.Contact;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Matiere;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using SynoVex.Welnolia.Refonte.Constants.Personne;
using SynoVex.Welnolia.Refonte.Constants.Serie;
using SynoVex.Welnolia.Refonte.Constants.Societe;

namespace SynoVex.Welnolia.Refonte.DataContracts.Data {
    /// <summary>
    /// Informations destinées à toutes les vues d'enquête.
    /// </summary>
    [DataContract]
    public class CommonData : IGestionBlockGestionDataList, IGestionCreationMiseAJourData {
        // As the client should not attempt to create this object (no way now)
        // this constructor is meant to be only called by the server.
        protected internal CommonData(EntiteReference entiteReference)
            : this(entiteReference, null) {
        }

        /// <summary>
        /// Wraps the key and label into a new EntiteReferenceLibelle; a null label is allowed and
        /// is exactly what the single-argument constructor passes.
        /// </summary>
        protected internal CommonData(EntiteReference entiteReference, string libelle)
            : this(new EntiteReferenceLibelle(entiteReference, libelle)) {
        }

        /// <summary>
        /// Every constructor chain of this class ends here, so the three collections below start
        /// empty rather than null; DataContractSerializer does not run constructors, so a
        /// deserialized instance gets its lists from the payload instead.
        /// </summary>
        protected internal CommonData(EntiteReferenceLibelle entiteReferenceLibelle) {
            EntiteReferenceLibelle = entiteReferenceLibelle;
            EtatHistorique = new List<KeyValuePair<Constants.Global.Etat, QuandQui>>();
            StatutHistorique = new List<KeyValuePair<Constants.Global.Statut, QuandQui>>();
            BlockGestionDataList = new List<BlockGestionData>();
        }

        /// <summary>
        /// Set only by the constructor; the private setter still lets DataContractSerializer fill
        /// the member when reading a payload.
        /// </summary>
        [DataMember]
        public EntiteReferenceLibelle EntiteReferenceLibelle {
            get;
            private set;
        }

        /// <summary>
        /// Stored on its own: nothing in this class fills it from EntiteReference.NoCalipse, so it
        /// stays null unless assigned.
        /// </summary>
        [DataMember]
        public string NoCalipse {
            get;
            set;
        }

        /// <summary>
        /// May be null, since the nullable QuandQui.ServerCreate overload returns null when the
        /// date or the user is missing.
        /// </summary>
        [DataMember]
        public QuandQui Creation {
            get;
            set;
        }

        [DataMember]
        public QuandQui MiseAJour {
            get;
            set;
        }

        [DataMember]
        public Constants.Global.Etat Etat {
            get;
            set;
        }

        /// <summary>
        /// Callers can add entries but cannot replace the list; setting Etat does not append
        /// anything here, so entries are added to this list explicitly.
        /// </summary>
        [DataMember]
        public IList<KeyValuePair<Constants.Global.Etat, QuandQui>> EtatHistorique {
            get;
            private set;
        }

        [DataMember]
        public Constants.Global.Statut Statut {
            get;
            set;
        }

        [DataMember]
        public IList<KeyValuePair<Constants.Global.Statut, QuandQui>> StatutHistorique {
            get;
            private set;
        }

        /// <summary>
        /// Holds blocks created through BlockGestionData.ServerCreate; callers add to this list
        /// rather than assign a new one.
        /// </summary>
        [DataMember]
        public IList<BlockGestionData> BlockGestionDataList {
            get;
            private set;
        }
    }

    /// <summary>
    /// Une clé d'entité du client.
    /// </summary>
    [DataContract]
    [DebuggerDisplay("ER({IdTypeEntite}, {Id})")]
    public sealed class EntiteReference : IComparable<EntiteReference> {
        /// <summary>
        /// No validation: any type byte and any id, zero or negative included, are accepted; the
        /// NewForXXX factories below fix the type byte for each entity kind.
        /// </summary>
        public EntiteReference(byte idTypeEntite, int id) {
            IdTypeEntite = idTypeEntite;
            Id = id;
        }

        [DataMember]
        public byte IdTypeEntite {
            get;
            private set;
        }

        [DataMember]
        public int Id {
            get;
            private set;
        }

        /// <summary>
        /// Orders by type byte first, then by id, so (2, 900) sorts before (3, 1); other must be
        /// non-null, which Equals ensures by filtering nulls before calling this.
        /// </summary>
        public int CompareTo(EntiteReference other) {
            if (IdTypeEntite < other.IdTypeEntite)
                return -1;
            if (IdTypeEntite > other.IdTypeEntite)
                return 1;
            if (Id < other.Id)
                return -1;
            if (Id > other.Id)
                return 1;
            return 0;
        }

        /// <summary>
        /// Value equality on both fields; null or an object of another type gives false.
        /// </summary>
        public override bool Equals(object obj) {
            var other = obj is EntiteReference ? (EntiteReference) obj : null;
            return other != null && CompareTo(other) == 0;
        }

        /// <summary>
        /// Consistent with Equals because it uses the same two fields; byte and int hash to their
        /// own values, so (3, 5) hashes to 3 ^ 5 = 6, and distinct keys such as (1, 2) and (2, 1)
        /// share the hash 3.
        /// </summary>
        public override int GetHashCode() {
            return IdTypeEntite.GetHashCode() ^ Id.GetHashCode();
        }

        /// <summary>
        /// Also the fallback form returned by NoCalipse for types it does not format itself.
        /// </summary>
        public override string ToString() {
            return $"ER({IdTypeEntite},{Id})";
        }

        // ReSharper disable InconsistentNaming
        public string NoCalipse {
            // Dispatches on the type byte to the matching constants class; Auteur and any type
            // byte with no case here return the ToString form instead.
            get {
                switch (IdTypeEntite) {
                    case TypeEntite.IdActeurJuridique:
                        return Constants.Societe.ActeurJuridique.NoCalipse(Id);
                    case TypeEntite.IdAuteur:
                        return ToString();
                    case TypeEntite.IdCollectivite:
                        return Constants.Collectivite.Collectivite.NoCalipseAuteur(Id);
                    case TypeEntite.IdCongres:
                        return Constants.Congres.Congres.NoCalipseAuteur(Id);
                    case TypeEntite.IdContact:
                        return Constants.Contact.Contact.NoCalipse(Id);
                    case TypeEntite.IdDepartementCommercial:
                        return DepartementCommercial.NoCalipse(Id);
                    case TypeEntite.IdDepartementEditorial:
                        return DepartementEditorial.NoCalipse(Id);
                    case TypeEntite.IdMarque:
                        return Marque.NoCalipse(Id);
                    case TypeEntite.IdMatiereChrono:
                        return Chronologique.NoCalipseMatiere(Id);
                    case TypeEntite.IdMatiereNomCommun:
                        return NomCommun.NoCalipseMatiere(Id);
                    case TypeEntite.IdMatiereGeo:
                        return Geographique.NoCalipseMatiere(Id);
                    case TypeEntite.IdMatiereOeuvre:
                        return Constants.Matiere.Oeuvre.NoCalipseMatiere(Id);
                    case TypeEntite.IdMatiereSerie:
                        return Constants.Matiere.Serie.NoCalipseMatiere(Id);
                    case TypeEntite.IdOeuvre:
                        return Constants.Oeuvre.Oeuvre.NoCalipse(Id);
                    case TypeEntite.IdPersonnePhysique:
                        return Constants.Personne.Personne.NoCalipseAuteur(Id);
                    case TypeEntite.IdSerie:
                        return Constants.Serie.Serie.NoCalipse(Id);
                    case TypeEntite.IdEnregistrement:
                        return Constants.Enregistrement.Enregistrement.NoCalipse(Id, false);
                    default:
                        return ToString();
                }
            }
        }

        /// <summary>
        /// Succeeds only when the string starts with the prefix and the whole remainder parses as
        /// an int: ("CT17", "CT") gives 17, while "CT" alone or "CT1x" fails; id is set to 0 on
        /// failure because an out parameter must be assigned on every path.
        /// </summary>
        private static bool ParseNoCalipse(string nocalipse, string prefix, out int id) {
            if (nocalipse.StartsWith(prefix))
                if (int.TryParse(nocalipse.Substring(prefix.Length), out id))
                    return true;
            id = 0;
            return false;
        }

        /// <summary>
        /// Returns false with a null result for null, empty or unmatched input; the first prefix in
        /// the chain whose remainder parses wins.
        /// </summary>
        public static bool TryParse(string s, out EntiteReference entiteReference) {
            entiteReference = null;
            if (s != null) {
                int id;
                // The prefixes overlap, since M is checked before MACHR, MANC, MAGEO, MAOEU and
                // MASER. The order still works because a prefix only matches when the rest parses
                // as an int: for MACHR12, M leaves ACHR12, which fails, so the chain goes on and
                // MACHR yields 12.
                if (ParseNoCalipse(s, "AJ", out id))
                    entiteReference = NewForActeurJuridique(id);
                else if (ParseNoCalipse(s, "AUCL", out id))
                    entiteReference = NewForCollectivite(id);
                else if (ParseNoCalipse(s, "AUCG", out id))
                    entiteReference = NewForCongres(id);
                else if (ParseNoCalipse(s, "CT", out id))
                    entiteReference = NewForContact(id);
                else if (ParseNoCalipse(s, "DCAJ", out id))
                    entiteReference = NewForDepartementCommercial(id);
                else if (ParseNoCalipse(s, "DE", out id))
                    entiteReference = NewForDepartementEditorial(id);
                else if (ParseNoCalipse(s, "M", out id))
                    entiteReference = NewForMarque(id);
                else if (ParseNoCalipse(s, "MACHR", out id))
                    entiteReference = NewForMatiereChronologique(id);
                else if (ParseNoCalipse(s, "MANC", out id))
                    entiteReference = NewForMatiereNomCommun(id);
                else if (ParseNoCalipse(s, "MAGEO", out id))
                    entiteReference = NewForMatiereNomGeographique(id);
                else if (ParseNoCalipse(s, "MAOEU", out id))
                    entiteReference = NewForMatiereOeuvre(id);
                else if (ParseNoCalipse(s, "MASER", out id))
                    entiteReference = NewForMatiereSerie(id);
                else if (ParseNoCalipse(s, "OEU", out id))
                    entiteReference = NewForOeuvre(id);
                else if (ParseNoCalipse(s, "AUPP", out id))
                    entiteReference = NewForPersonnePhysique(id);
                else if (ParseNoCalipse(s, "SER", out id))
                    entiteReference = NewForSerie(id);
                else if (ParseNoCalipse(s, "E", out id))
                    entiteReference = NewForEnregistrement(id);
            }
            return entiteReference != null;
        }

        #region == and != operator overloading

        /// <summary>
        /// Static object.Equals checks reference identity and nulls before calling the Equals
        /// override, so null == null is true, x == null is false, and this operator is not
        /// re-entered.
        /// </summary>
        public static bool operator ==(EntiteReference a, EntiteReference b) => Equals(a, b);
        public static bool operator !=(EntiteReference a, EntiteReference b) => !(a == b);

        #endregion

        #region NewForXXX factory methods
        // sorted by IdTypeEntite's name

        public static EntiteReference NewForActeurJuridique(int id) => new EntiteReference(TypeEntite.IdActeurJuridique, id);
        /// <summary>
        /// Each factory only fixes the type byte; TryParse builds its results through the ones that
        /// have a matching prefix.
        /// </summary>
        public static EntiteReference NewForAuteur(int id) => new EntiteReference(TypeEntite.IdAuteur, id);
        public static EntiteReference NewForCollectivite(int id) => new EntiteReference(TypeEntite.IdCollectivite, id);
        public static EntiteReference NewForCongres(int id) => new EntiteReference(TypeEntite.IdCongres, id);
        public static EntiteReference NewForContact(int id) => new EntiteReference(TypeEntite.IdContact, id);
        public static EntiteReference NewForControleAction(int id) => new EntiteReference(TypeEntite.IdControleAction, id);
        public static EntiteReference NewForDepartementCommercial(int id) => new EntiteReference(TypeEntite.IdDepartementCommercial, id);
        public static EntiteReference NewForDepartementEditorial(int id) => new EntiteReference(TypeEntite.IdDepartementEditorial, id);
        public static EntiteReference NewForEnregistrement(int id) => new EntiteReference(TypeEntite.IdEnregistrement, id);
        public static EntiteReference NewForExposition(int id) => new EntiteReference(TypeEntite.IdExposition, id);
        public static EntiteReference NewForLot(int id) => new EntiteReference(TypeEntite.IdLot, id);
        public static EntiteReference NewForMarque(int id) => new EntiteReference(TypeEntite.IdMarque, id);
        public static EntiteReference NewForMatiereAutorite(int id) => new EntiteReference(TypeEntite.IdMatiereAutorite, id);
        public static EntiteReference NewForMatiereChronologique(int id) => new EntiteReference(TypeEntite.IdMatiereChrono, id);
        public static EntiteReference NewForMatiereNomCommun(int id) => new EntiteReference(TypeEntite.IdMatiereNomCommun, id);
        public static EntiteReference NewForMatiereGenreForme(int id) => new EntiteReference(TypeEntite.IdMatiereGenreForme, id);
        public static EntiteReference NewForMatiereNomGeographique(int id) => new EntiteReference(TypeEntite.IdMatiereGeo, id);
        public static EntiteReference NewForMatiereOeuvre(int id) => new EntiteReference(TypeEntite.IdMatiereOeuvre, id);
        public static EntiteReference NewForMatiereSerie(int id) => new EntiteReference(TypeEntite.IdMatiereSerie, id);
        public static EntiteReference NewForOeuvre(int id) => new EntiteReference(TypeEntite.IdOeuvre, id);
        public static EntiteReference NewForPersonnePhysique(int id) => new EntiteReference(TypeEntite.IdPersonnePhysique, id);
        public static EntiteReference NewForSerie(int id) => new EntiteReference(TypeEntite.IdSerie, id);
        public static EntiteReference NewForTitreForme(int id) => new EntiteReference(TypeEntite.IdTitreForme, id);
        #endregion
    }

    /// <summary>
    /// Pairs a key with an optional label; the key is fixed after construction while the label
    /// stays settable.
    /// </summary>
    [DataContract]
    [DebuggerDisplay("ERL({EntiteReference.IdTypeEntite}/{EntiteReference.Id}: {Libelle})")]
    public class EntiteReferenceLibelle : IDisposable {
        /// <summary>
        /// Reads Id and Libelle from idLibelle, so idLibelle must be non-null.
        /// </summary>
        public EntiteReferenceLibelle(byte idTypeEntite, IdLibelle<int> idLibelle)
            : this(idTypeEntite, idLibelle.Id, idLibelle.Libelle) {
        }

        public EntiteReferenceLibelle(byte idTypeEntite, int id, string libelle)
            : this(new EntiteReference(idTypeEntite, id), libelle) {
        }

        public EntiteReferenceLibelle(byte idTypeEntite, int id)
            : this(idTypeEntite, id, null) {
        }

        public EntiteReferenceLibelle(EntiteReference entiteReference)
            : this(entiteReference, null) {
        }

        /// <summary>
        /// Every other constructor ends here; neither argument is checked, so a null key or label
        /// is stored as given.
        /// </summary>
        public EntiteReferenceLibelle(EntiteReference entiteReference, string libelle) {
            EntiteReference = entiteReference;
            Libelle = libelle;
        }

        [DataMember]
        public EntiteReference EntiteReference {
            get;
            private set;
        }

        [DataMember]
        public string Libelle {
            get;
            set;
        }

        // Deconstructors make it easy to fetch the properties off of a reference type without having to assign
        // them back into variables from getters (as getters are resolved at the property, not object, level).
        public void Deconstruct(out EntiteReference entiteReference, out string libelle) {
            entiteReference = EntiteReference;
            libelle = Libelle;
        }

        #region IDisposable

        private void ReleaseUnmanagedResources() {
        }

        protected virtual void Dispose(bool disposing) {
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Runs the Dispose(bool) hook, then suppresses finalization so the finalizer below does
        /// not run for an instance already disposed.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reached only for instances never disposed; passes false to tell Dispose(bool) it runs
        /// from finalization.
        /// </summary>
        ~EntiteReferenceLibelle() {
            Dispose(false);
        }

        #endregion
    }

    /// <summary>
    /// Adds a FormeClassement string next to the label; both constructors forward key and label to
    /// the base, then set it.
    /// </summary>
    [DataContract]
    [DebuggerDisplay("ERLFC({EntiteReference.IdTypeEntite}/{EntiteReference.Id}: {Libelle}/{FormeClassement})")]
    public class EntiteReferenceLibelleFormeClassement : EntiteReferenceLibelle {
        public EntiteReferenceLibelleFormeClassement(byte idTypeEntite, int id, string libelle, string formeClassement)
            : base(idTypeEntite, id, libelle) {
            FormeClassement = formeClassement;
        }

        public EntiteReferenceLibelleFormeClassement(EntiteReference entiteReference, string libelle, string formeClassement)
            : base(entiteReference, libelle) {
            FormeClassement = formeClassement;
        }

        [DataMember]
        public string FormeClassement {
            get; set;
        }
    }

    [DataContract]
    public class BlockGestionData {
        /// <summary>
        /// The private constructor makes this the only way to build one; the list is stored by
        /// reference, so later changes the caller makes to it show through.
        /// </summary>
        public static BlockGestionData ServerCreate(string libelle, IList<QuandQui> quandQui) {
            return new BlockGestionData(libelle, quandQui);
        }

        private BlockGestionData(string libelle, IList<QuandQui> quandQui) {
            Libelle = libelle;
            QuandQui = quandQui;
        }

        [DataMember]
        public string Libelle {
            get; private set;
        }

        [DataMember]
        public IList<QuandQui> QuandQui {
            get; private set;
        }
    }

    [DataContract]
    public class QuandQui {
        public static QuandQui ServerCreate(DateTime quand, int idUtilisateur) {
            return new QuandQui(quand, idUtilisateur);
        }

        /// <summary>
        /// Returns null when either part is missing, e.g. a date with a null user id, so callers of
        /// this overload must expect a null result.
        /// </summary>
        public static QuandQui ServerCreate(DateTime? quand, int? idUtilisateur) {
            if (quand == null || idUtilisateur == null) return null;
            return new QuandQui(quand.Value, idUtilisateur.Value);
        }

        private QuandQui(DateTime quand, int idUtilisateur) {
            Quand = quand;
            IdUtilisateur = idUtilisateur;
        }

        #region Object overrides

        /// <summary>
        /// Formats with the current culture: abbreviated weekday, day/month/year without zero
        /// padding, 24-hour time, then par and the user id.
        /// </summary>
        public override string ToString() {
            return $"{Quand:ddd d/M/yyyy HH:mm} par {IdUtilisateur}";
        }

        #endregion

        /// <summary>
        /// Date et heure de l'évènement.
        /// </summary>
        [DataMember]
        public DateTime Quand {
            get; private set;
        }

        /// <summary>
        /// Identifiant Welnolia de l'utilisateur ayant généré l'évènement.
        /// </summary>
        [DataMember]
        public int IdUtilisateur {
            get;
            private set;
        }
    }
}
