/*
 * Carries the facet counts for a record search as a serializable data contract. Each facet is a
 * list of CountedId<T> entries, and most facets have a separate integer total beside the list. The
 * two nested types, Disponibilite and DistributeurPays, give composite facet keys value equality
 * so that equal pairs compare equal. The class holds no logic of its own: whatever runs the search
 * fills the lists and the totals, and the object is then serialized back to the caller.
 */
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Enregistrement
{
    [DataContract]
    public class EnregistrementVentilator
    {
        /// <summary>
        /// Only the lists assigned here start empty. IdDeweyLH, IdClilCalculé, IdClilFel, IdThema
        /// and IdQualificatif are not assigned and stay null until a caller sets them.
        /// DataContractSerializer does not run this constructor, so a deserialized instance holds
        /// only what the payload carried.
        /// </summary>
        public EnregistrementVentilator()
        {
            IdEtat = new List<CountedId<byte>>();
            IdOeuvre = new List<CountedId<int>>();
            IdNiveauCompletude = new List<CountedId<byte>>();
            IdAuteur = new List<CountedId<int>>();
            IdMarque = new List<CountedId<int>>();
            IdMarqueRang1 = new List<CountedId<int>>();
            IdSerie = new List<CountedId<int>>();
            IdGenre = new List<CountedId<int>>();
            IdLexique = new List<CountedId<int>>();
            IdPublic = new List<CountedId<int>>();
            IdTheme = new List<CountedId<int>>();
            IdTypeCA = new List<CountedId<short>>();
            IdDisponibilite = new List<CountedId<Disponibilite>>();
            IdDistributeurPays = new List<CountedId<DistributeurPays>>();
            RaisonInaccessibilité = new List<CountedId<RaisonInaccessibilité>>();
            LienDewey = new List<CountedId<LienDewey>>();
            PNB = new List<CountedId<bool>>();
            SuiviPar = new List<CountedId<int>>();
        }

        /// <summary>
        /// Sets TotalCount and nothing else, so every list on an instance built this way is null
        /// and every total is zero. Callers must assign each list they intend to add to.
        /// </summary>
        public EnregistrementVentilator(int totalCount)
        {
            TotalCount = totalCount;
        }

        /// <summary>
        /// The private setter means only the int constructor or the serializer can set this value.
        /// The parameterless constructor leaves it at 0.
        /// </summary>
        [DataMember]
        public int TotalCount { get; private set; }

        [DataMember]
        public IList<CountedId<byte>> IdEtat { get; set; }
        /// <summary>
        /// Each *Total integer is stored separately from its list's Count and is never computed
        /// here, so it must be filled in explicitly alongside the list.
        /// </summary>
        [DataMember]
        public int IdEtatTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdOeuvre { get; set; }
        [DataMember]
        public int IdOeuvreTotal { get; set; }

        [DataMember]
        public IList<CountedId<byte>> IdNiveauCompletude { get; set; }
        [DataMember]
        public int IdNiveauCompletudeTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdAuteur { get; set; }
        [DataMember]
        public int IdAuteurTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdMarque { get; set; }
        [DataMember]
        public int IdMarqueTotal { get; set; }

        /// <summary>
        /// Unlike its neighbours, this facet has no matching total property.
        /// </summary>
        [DataMember]
        public IList<CountedId<int>> IdMarqueRang1 { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdSerie { get; set; }
        [DataMember]
        public int IdSerieTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdGenre { get; set; }


        [DataMember]
        public int IdGenreTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdLexique { get; set; }
        [DataMember]
        public int IdLexiqueTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdPublic { get; set; }
        [DataMember]
        public int IdPublicTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdTheme { get; set; }
        [DataMember]
        public int IdThemeTotal { get; set; }

        [DataMember]
        public IList<CountedId<short>> IdTypeCA { get; set; }
        [DataMember]
        public int IdTypeCATotal { get; set; }

        [DataMember]
        public IList<CountedId<Disponibilite>> IdDisponibilite { get; set; }
        [DataMember]
        public int IdDisponibiliteTotal { get; set; }


        /// <summary>
        /// Composite key pairing Id with IdPays. Equals compares both fields, so two separate
        /// instances with the same pair count as one value in a dictionary or a set.
        /// </summary>
        [DataContract]
        public class Disponibilite
        {
            [DataMember]
            public byte Id { get; set; }
            [DataMember]
            public int IdPays { get; set; }

            public override bool Equals(object obj)
            {
                var other = obj as Disponibilite;
                if (other == null) return false;
                return (Id == other.Id && IdPays == other.IdPays);
            }
            public override int GetHashCode()
            {
                // XOR of both fields, for example Id 3 and IdPays 5 give 6. Pairs such as (1,1)
                // and (2,2) both give 0, and Equals then tells them apart.
                return Id ^ IdPays;
            }
        }

        [DataMember]
        public IList<CountedId<short>> IdDeweyLH { get; set; }
        [DataMember]
        public int IdDeweyLHTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdClilCalculé { get; set; }
        [DataMember]
        public int IdClilCalculéTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdClilFel { get; set; }
        [DataMember]
        public int IdClilFelTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdThema { get; set; }
        [DataMember]
        public int IdThemaTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> IdQualificatif { get; set; }
        [DataMember]
        public int IdQualificatifTotal { get; set; }

        [DataMember]
        public IList<CountedId<DistributeurPays>> IdDistributeurPays { get; set; }
        [DataMember]
        public int IdDistributeurPaysTotal { get; set; }

        /// <summary>
        /// Same pattern as Disponibilite, keyed on the distributor and country pair, with equality
        /// on both fields.
        /// </summary>
        [DataContract]
        public class DistributeurPays
        {
            [DataMember]
            public int IdDistributeur { get; set; }
            [DataMember]
            public int IdPays { get; set; }

            public override bool Equals(object obj)
            {
                var other = obj as DistributeurPays;
                if (other == null) return false;
                return (IdDistributeur == other.IdDistributeur && IdPays == other.IdPays);
            }
            public override int GetHashCode()
            {
                // Example: IdDistributeur 10 and IdPays 3 give 9. The swapped pair (3,10) also
                // gives 9 but fails Equals, so it stays a distinct key.
                return IdDistributeur ^ IdPays;
            }
        }

        [DataMember]
        public IList<CountedId<RaisonInaccessibilité>> RaisonInaccessibilité { get; set; }
        [DataMember]
        public int RaisonInaccessibilitéTotal { get; set; }

        [DataMember]
        public IList<CountedId<LienDewey>> LienDewey { get; set; }
        [DataMember]
        public int LienDeweyTotal { get; set; }

        [DataMember]
        public IList<CountedId<bool>> PNB { get; set; }
        [DataMember]
        public int PNBTotal { get; set; }

        [DataMember]
        public IList<CountedId<int>> SuiviPar { get; set; }
        [DataMember]
        public int SuiviParTotal { get; set; }
    }
}
