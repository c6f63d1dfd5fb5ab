using SynoVex.Welnolia.Refonte.DataContracts;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search.Serie
{
    /// <summary>
    /// Contient la ventilation d'un résultat de recherche de série.
    /// </summary>
    [DataContract]
    public class SerieVentilator
    {
        /// <summary>
        /// Création d'une nouvelle instance.
        /// </summary>
        public SerieVentilator()
        {
            // Every breakdown list starts empty, so an empty result can be shown without null
            // checks.
            TotalCount = 0;
            Source = new List<CountedId<byte>>();
            IdLangue = new List<CountedId<short>>();
            IdCategorie = new List<CountedId<byte>>();
            IdPeriodicite = new List<CountedId<short>>();
            IdMarque = new List<CountedId<int>>();
            IdRapprochement = new List<CountedId<byte>>();
            IdStatut = new List<CountedId<byte>>();
        }

        /// <summary>
        /// Création d'une nouvelle instance.
        /// </summary>
        /// <param name="totalCount">Le nombre total de séries trouvées.</param>
        public SerieVentilator(int totalCount)
        {
            // This overload sets only the total. Every breakdown list stays null until it is
            // assigned, unlike with the parameterless constructor.
            TotalCount = totalCount;
        }

        /// <summary>
        /// Nombre total de séries trouvées.
        /// </summary>
        [DataMember]
        public int TotalCount { get; set; }

        /// <summary>
        /// Ventilation par source.
        /// </summary>
        [DataMember]
        public ICollection<CountedId<byte>> Source { get; set; }

        /// <summary>
        /// Ventilation par langue.
        /// </summary>
        [DataMember]
        public ICollection<CountedId<short>> IdLangue { get; set; }

        /// <summary>
        /// Ventilation par catégorie.
        /// </summary>
        [DataMember]
        public ICollection<CountedId<byte>> IdCategorie { get; set; }

        /// <summary>
        /// Ventilation par périodicité.
        /// </summary>
        [DataMember]
        public ICollection<CountedId<short>> IdPeriodicite { get; set; }

        /// <summary>
        /// Ventilation par marque.
        /// </summary>
        [DataMember]
        public ICollection<CountedId<int>> IdMarque { get; set; }

        /// <summary>
        /// Ventilation par niveau de rapprochement ObvoLio.
        /// </summary>
        [DataMember]
        public ICollection<CountedId<byte>> IdRapprochement { get; set; }

        /// <summary>
        /// Ventilation par statut.
        /// </summary>
        [DataMember]
        public ICollection<CountedId<byte>> IdStatut { get; set; }
    }
}
