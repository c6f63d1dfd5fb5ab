using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Classe générique représentant un résultat de recherche ventilé.
    /// </summary>
    /// <typeparam name="T">Le type des résultats de la recherche.</typeparam>
    /// <typeparam name="TVentilator">
    /// Le type des donnée contenant la ventilation. Ce type doit avoir un constructeur
    /// sans paramètre.</typeparam>
    [DataContract]
    public class VentilatedResult<T, TVentilator> where TVentilator : new()
    {
        /// <summary>
        /// Le résultat de la recherche.
        /// </summary>
        [DataMember]
        public Result<T> Result { get; set; }

        /// <summary>
        /// Obtient ou définit la ventilation du résultat.
        /// </summary>
        [DataMember]
        public TVentilator Ventilator { get; set; }

        /// <summary>
        /// Crée un résulta vide.
        /// </summary>
        public static VentilatedResult<T, TVentilator> NewEmpty()
        {
            // The empty result has a zero total and an empty array. The new() constraint on
            // TVentilator is what allows the empty ventilation here.
            return new VentilatedResult<T, TVentilator>
            {
                Result = new Result<T>(),
                Ventilator = new TVentilator()
            };
        }
    }
}
