/*
 * Holds control-action search criteria as a data-contract QueryBase subclass: sets for id,
 * priority, type, emitter, responsible user, read authorization and entry pole, a nullable
 * blocking flag, and creation and resolution date ranges. The parameterless constructor starts
 * each set and range empty. The copy constructor behind Clone rebuilds them, so the copy shares no
 * collection or range object with the original.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.ControleAction
{
    [DataContract]
    public class ControleActionQuery : QueryBase
    {
        public const int NoUser = 0;

        public ControleActionQuery()
        {
            Id = new HashSet<int>();
            Priorite = new HashSet<byte>();
            IdType = new HashSet<short>();
            IdEmetteur = new HashSet<int>();
            IdUtilisateurResponsable = new HashSet<int>();
            DateCreation = new DateRangeQuery();
            DateResolution = new DateRangeQuery();
            IdHabilitationLecture = new HashSet<string>();
            IdPoleSaisie = new HashSet<short>();
        }

        /// <summary>
        /// Copy constructor used by Clone. It chains to the base copy constructor, so the
        /// management criteria held in QueryBase are carried over to the copy.
        /// </summary>
        public ControleActionQuery(ControleActionQuery other) : base(other)
        {
            // Each set and range is rebuilt from the original's contents; a null set on the
            // original would make the HashSet constructor throw.
            Id = new HashSet<int>(other.Id);
            Priorite = new HashSet<byte>(other.Priorite);
            Bloquant = other.Bloquant;
            IdType = new HashSet<short>(other.IdType);
            IdEmetteur = new HashSet<int>(other.IdEmetteur);
            IdUtilisateurResponsable = new HashSet<int>(other.IdUtilisateurResponsable);
            DateCreation = new DateRangeQuery(other.DateCreation);
            DateResolution = new DateRangeQuery(other.DateResolution);
            IdHabilitationLecture = new HashSet<string>(other.IdHabilitationLecture);
            IdPoleSaisie = new HashSet<short>(other.IdPoleSaisie);
        }

        /// <summary>
        /// Sets and ranges have private setters, so callers fill the instances created in the
        /// constructors.
        /// </summary>
        [DataMember] public ICollection<int> Id { get; private set; }
        [DataMember] public ICollection<byte> Priorite { get; private set; }
        /// <summary>
        /// Nullable, so an unset value stays distinct from false and is carried through cloning as
        /// null.
        /// </summary>
        [DataMember] public bool? Bloquant { get; set; }
        [DataMember] public ICollection<short> IdType { get; private set; }
        [DataMember] public ICollection<int> IdEmetteur { get; private set; }
        [DataMember] public DateRangeQuery DateCreation { get; private set; }
        [DataMember] public DateRangeQuery DateResolution { get; private set; }
        [DataMember] public ICollection<int> IdUtilisateurResponsable { get; private set; }
        [DataMember] public ICollection<string> IdHabilitationLecture { get; private set; }
        [DataMember] public ICollection<short> IdPoleSaisie { get; private set; }

        /// <summary>
        /// Returns an independent copy built by the copy constructor, typed as IQueryBase.
        /// </summary>
        public override IQueryBase Clone()
        {
            return new ControleActionQuery(this);
        }
    }
}
