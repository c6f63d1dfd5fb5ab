using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataLayer.Domain
{
    /// <summary>
    /// The message is built from the type name and the key. For a type Foo, number 42 gives
    /// "Foo[42] not found", and code AB gives "Foo["AB"] not found". A null type throws
    /// NullReferenceException before the base constructor runs.
    /// </summary>
    public class EntityNotFoundException : Exception, ISerializable
    {
        private readonly Type type;
        /// <summary>
        /// The constructors that take a code leave this at 0, and those that take a number leave
        /// code null. Which one is set shows how the lookup was made.
        /// </summary>
        private readonly long id;
        private readonly byte idTypeEntite;
        private readonly string code;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="EntityNotFoundException"/>.
        /// </summary>
        public EntityNotFoundException(Type type, long id) : base(type.Name + "[" + id + "] not found")
        {
            this.type = type;
            this.id = id;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="EntityNotFoundException"/>.
        /// </summary>
        public EntityNotFoundException(Type type, long id, Exception inner) : base(type.Name + "[" + id + "] not found", inner)
        {
            this.type = type;
            this.id = id;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="EntityNotFoundException"/>.
        /// </summary>
        public EntityNotFoundException(Type type, string code) : base(type.Name + "[\"" + code + "\"] not found")
        {
            this.type = type;
            this.code = code;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="EntityNotFoundException"/>.
        /// </summary>
        public EntityNotFoundException(Type type, string code, Exception inner) : base(type.Name + "[\"" + code + "\"] not found", inner)
        {
            this.type = type;
            this.code = code;
        }

        /// <summary>
        /// Type de l'entité non trouvée.
        /// </summary>
        public Type Type
        {
            get { return type; }
        }

        /// <summary>
        /// Identifiant de l'entité non trouvée.
        /// </summary>
        public long Id
        {
            get { return id; }
        }

        /// <summary>
        /// Identifiant du type de l'entité non trouvée.
        /// </summary>
        public byte IdTypeEntite
        {
            get { return idTypeEntite; }
        }

        /// <summary>
        /// Code de l'entité non trouvée.
        /// </summary>
        public string Code
        {
            get { return code; }
        }

        /// <summary>
        /// Writes all four values even when unset, so the reading constructor always finds every
        /// key.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("type", type);
            info.AddValue("id", id);
            info.AddValue("idTypeEntite", idTypeEntite);
            info.AddValue("code", code);
        }

        /// <summary>
        /// Restores the four values under the same keys that GetObjectData writes, so a key renamed
        /// in one place must be renamed in the other. Otherwise deserialization throws.
        /// </summary>
        protected EntityNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            type = (Type)info.GetValue("type", typeof(Type));
            id = info.GetInt64("id");
            idTypeEntite = info.GetByte("idTypeEntite");
            code = info.GetString("code");
        }
    }
}
