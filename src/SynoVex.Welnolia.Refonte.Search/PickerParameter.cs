using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.Search
{
    /// <summary>
    /// Filtre permettant de renseigner si un openpicker doit être activé pour un champ de saisie dans le requêteur.
    /// </summary>
    [DataContract]
    public class PickerParameter
    {
        /// <summary>
        /// Création d'une nouvelle instance.
        /// </summary>
        public PickerParameter()
        {
        }

        /// <summary>
        /// Création d'une copie d'une instance.
        /// </summary>
        public PickerParameter(PickerParameter other)
        {
            // The base copy carries only Text and UseIds. The generic subclass copies Ids itself.
            Text = other.Text;
            UseIds = other.UseIds;
        }

        /// <summary>
        /// Le texte de l'élément selectionné.
        /// </summary>
        [DataMember]
        public string Text { get; set; }

        /// <summary>
        /// Flag permettant de savoir si un ou plusieurs openpicker ont été utilisé.
        /// </summary>
        [DataMember]
        public bool UseIds { get; set; }
    }

    /// <summary>
    /// Filtre permettant de renseigner si un openpicker doit être activé pour un champ de saisie dans le requêteur.
    /// </summary>
    [DataContract]
    public class PickerParameter<T> : PickerParameter
    {
        /// <summary>
        /// Création d'une nouvelle instance.
        /// </summary>
        public PickerParameter()
        {
            // Ids starts empty, and the private setter means only the constructors replace it.
            Ids = new HashSet<T>();
        }

        /// <summary>
        /// Création d'une copie d'une instance.
        /// </summary>
        public PickerParameter(PickerParameter<T> other)
            : base(other)
        {
            // A new HashSet detaches the copy from the source's ids and drops any duplicates the
            // source collection held.
            Ids = new HashSet<T>(other.Ids);
        }

        /// <summary>
        /// Identifiants des éléments selectionnés.
        /// </summary>
        [DataMember]
        public ICollection<T> Ids { get; private set; }
    }
}
