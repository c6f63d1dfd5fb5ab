using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Exceptions
{
    /// <summary>
    /// Exception de base pour toutes les exceptions utilisées dans l'application.
    /// 
    /// Le mieux est de créer une exception plus spécifique que CalipseException
    /// </summary>
    [Serializable]
    public class CalipseException : Exception
    {
        /// <summary>
        /// Constructors are protected so CalipseException is only created through a subclass.
        /// </summary>
        protected CalipseException()
        {
        }

        protected CalipseException(string message)
            : base(message)
        {
        }

        protected CalipseException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected CalipseException(
            SerializationInfo info,
            StreamingContext context)
          : base(info, context)
        {
        }
    }

    /// <summary>
    /// Carries the field name, the offending value and the limit so the client can point at the
    /// field.
    /// </summary>
    [Serializable]
    public class StringTooLongException : InvalidClientDataException
    {
        #region SERIALISATION

        /// <summary>
        /// Serialization keys; renaming any of them breaks reading of already serialized
        /// exceptions.
        /// </summary>
        private const string NameName = "Name";
        private const string ValueName = "Value";
        private const string MaxLengthName = "MaxLength";

        #endregion

        public StringTooLongException(string message, string name, string value, int maxLength)
            : base(message)
        {
            Name = name;
            Value = value;
            MaxLength = maxLength;
        }

        /// <summary>
        /// Builds the default message, e.g. name "Nom" with maxLength 50 gives "La valeur pour Nom
        /// est plus longue que 50 caractères".
        /// </summary>
        public StringTooLongException(string name, string value, int maxLength)
            : this(CreateMessage(name, value, maxLength), name, value, maxLength)
        {
        }

        public string Name
        {
            get;
            private set;
        }

        public string Value
        {
            get;
            private set;
        }

        public int MaxLength
        {
            get;
            private set;
        }

        #region SERIALISATION

        /// <summary>
        /// Name, Value and MaxLength live outside the base Exception and must be written
        /// explicitly.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(NameName, Name);
            info.AddValue(ValueName, Value);
            info.AddValue(MaxLengthName, MaxLength);
        }

        protected StringTooLongException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            Name = info.GetString(NameName);
            Value = info.GetString(ValueName);
            MaxLength = info.GetInt32(MaxLengthName);
        }

        #endregion

        private static string CreateMessage(string name, string value, int maxLength)
        {
            return "La valeur pour " + name + " est plus longue que " + maxLength + " caractères";
        }

        /// <summary>
        /// Returns the value unchanged when it fits, so the call can be written inline in an
        /// assignment.
        /// </summary>
        public static string Assert(string value, int maxLength, string name, bool canBeNull = false, string message = null)
        {
            // Il se peut que la valeur soit "null" !!
            if (value == null)
            {
                // A null value is only accepted when canBeNull is true; otherwise it is reported
                // as a plain InvalidClientDataException, not as too long.
                if (canBeNull) return value;
                else throw new InvalidClientDataException(name + " cannot be null");
            }
            // The limit is inclusive: a 50-character value passes with maxLength 50, 51 characters
            // throws.
            if (value.Length <= maxLength) return value;
            // Without a custom message the standard text from CreateMessage is used.
            if (message == null) throw new StringTooLongException(name, value, maxLength);
            throw new StringTooLongException(message, name, value, maxLength);
        }

        /// <summary>
        /// Same check with canBeNull placed before name so it can be passed positionally; it only
        /// reorders arguments.
        /// </summary>
        public static string Assert(string value, int maxLength, bool canBeNull, string name, string message = null)
        {
            return Assert(value, maxLength, name, canBeNull, message);
        }
    }

    /// <summary>
    /// Reported as invalid client input.
    /// </summary>
    [Serializable]
    public class EnregistrementContenuLoopException : InvalidClientDataException
    {
        public EnregistrementContenuLoopException(string message)
            : base(message)
        {
        }

        public EnregistrementContenuLoopException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected EnregistrementContenuLoopException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Pour les instances d'opérations non-transactionnelles (en particulier : upload de fichier) :
    /// 
    /// Lancée si la perte des données s'est produite sur du code appelé entre l'exécution d'une requête
    /// SQL et la fin de la tentative de retry.
    /// 
    /// En effet, on ne peut pas mélanger ce genre d'exception avec un retry SQL (cela casserait la transaction,
    /// et sortirait du champ d'application du principe de l'opération unitaire).
    /// 
    /// Cette exception doit être gérée au plus près de l'endroit où on manipule le code non-transactionnel.
    /// </summary>
    [Serializable]
    public class NonTransactionalOperationModifiedDataException : CalipseException
    {
        /// <summary>
        /// Parameterless constructor leaves the base message at the default Exception text.
        /// </summary>
        public NonTransactionalOperationModifiedDataException()
        {
        }

        public NonTransactionalOperationModifiedDataException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected NonTransactionalOperationModifiedDataException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Le serveur détecte que le client fait appel à une opération hors de son contexte normal.
    /// 
    /// Cette erreur peut se produire du fait d'une utilisation anormale de l'API, si un client
    /// réutilise sa session ou si le serveur à été redémarré et que le client n'est pas au courant.
    /// Ce dernier cas doit a priori être géré agilement par une des couches intermédiaires.
    /// </summary>
    [Serializable]
    public class InvalidStateException : CalipseException
    {
        /// <summary>
        /// Même si on lance cette exception suite à une erreur du client, elle dénote néanmoins un
        /// cas très spécial qui devrait retourner une erreur interne du serveur. Si cette erreur est
        /// produite par un client normal, c'est donc qu'il y a eu une erreur dramatique du serveur.
        /// </summary>
        public InvalidStateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Wraps an inner exception while keeping the same server-side classification.
        /// </summary>
        public InvalidStateException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected InvalidStateException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Base for errors caused by data the client sent; several exceptions here derive from it.
    /// </summary>
    [Serializable]
    public class InvalidClientDataException : CalipseException
    {
        public InvalidClientDataException(string message)
            : base(message)
        {
        }

        public InvalidClientDataException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected InvalidClientDataException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Counterpart for inconsistent data found on the server side.
    /// </summary>
    [Serializable]
    public class InvalidServerDataException : CalipseException
    {
        public InvalidServerDataException(string message)
            : base(message)
        {
        }

        public InvalidServerDataException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected InvalidServerDataException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Reports that an id of a given entity type does not exist; IdTypeEntite says which type.
    /// </summary>
    [Serializable]
    public class InvalidIdException : CalipseException
    {
        #region SERIALISATION

        private const string IdTypeEntiteName = "IdTypeEntite";
        private const string IdName = "Id";

        #endregion

        /// <summary>
        /// Factories fix the entity-type code per entity, so callers cannot pass a mismatched pair;
        /// the constructor is private for that reason.
        /// </summary>
        public static InvalidIdException NewForActeurJuridique(int idActeurJuridique)
        {
            return new InvalidIdException(4, idActeurJuridique);
        }

        public static InvalidIdException NewForContact(int idContact)
        {
            return new InvalidIdException(8, idContact);
        }

        public static InvalidIdException NewForDepartementCommercial(int idDepartementCommercial)
        {
            return new InvalidIdException(5, idDepartementCommercial);
        }

        public static InvalidIdException NewForDepartementEditorial(int idDepartementEditorial)
        {
            return new InvalidIdException(6, idDepartementEditorial);
        }

        public static InvalidIdException NewForEnregistrement(int idEnregistrement)
        {
            return new InvalidIdException(10, idEnregistrement);
        }

        public static InvalidIdException NewForMarque(int idMarque)
        {
            return new InvalidIdException(7, idMarque);
        }

        public static InvalidIdException NewForOeuvre(int idOeuvre)
        {
            return new InvalidIdException(3, idOeuvre);
        }

        public static InvalidIdException NewForSerie(int idSerie)
        {
            return new InvalidIdException(2, idSerie);
        }

        /// <summary>
        /// Id d'images.
        /// </summary>
        public static InvalidIdException NewForImage(int idImage)
        {
            return new InvalidIdException(21, idImage);
        }

        /// <summary>
        /// Id d'argumentaires.
        /// </summary>
        public static InvalidIdException NewForArgumentaire(int idArgumentaire)
        {
            return new InvalidIdException(23, idArgumentaire);
        }

        /// <summary>
        /// Id de tables des matières.
        /// </summary>
        public static InvalidIdException NewForTableDesMatieres(int idTableDesMatieres)
        {
            return new InvalidIdException(22, idTableDesMatieres);
        }

        public byte IdTypeEntite
        {
            get;
            private set;
        }

        public int Id
        {
            get;
            private set;
        }

        /// <summary>
        /// Loaded once per AppDomain when the type is first used; codes missing from it are still
        /// handled in CreateMessage.
        /// </summary>
        static System.Collections.Generic.IDictionary<byte, string> m_TypeEntiteDictionary = Constants.Global.TypeEntite.GetKnownIdCodePairs();

        private InvalidIdException(byte idTypeEntite, int id)
            : base(CreateMessage(idTypeEntite, id))
        {
            IdTypeEntite = idTypeEntite;
            Id = id;
        }

        #region SERIALISATION

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(IdTypeEntiteName, IdTypeEntite);
            info.AddValue(IdName, Id);
        }

        protected InvalidIdException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            IdTypeEntite = info.GetByte(IdTypeEntiteName);
            Id = info.GetInt32(IdName);
        }

        #endregion

        /// <summary>
        /// Message reads "code[id] n'existe pas", e.g. id 42 with an unknown type 99 gives
        /// "«typeEntite 99»[42] n'existe pas".
        /// </summary>
        private static string CreateMessage(byte idTypeEntite, int id)
        {
            string code;

            // Falls back to the raw number when the type code is not in the known pairs, so the
            // message is always built.
            if (!m_TypeEntiteDictionary.TryGetValue(idTypeEntite, out code))
                code = "«typeEntite " + idTypeEntite + "»";

            return code + "[" + id + "] n'existe pas";
        }
    }

    /// <summary>
    /// Optimistic concurrency failure: someone saved the same data first; the details of who and
    /// when are optional.
    /// </summary>
    [Serializable]
    public class OptimisticLockViolationException : CalipseException
    {
        #region SERIALISATION

        private const string GestionNameName = "GestionName";
        private const string UserNameName = "UserName";
        private const string PrenomName = "Prenom";
        private const string NomName = "Nom";
        private const string QuandName = "Quand";

        #endregion

        /// <summary>
        /// L'information sur <paramref name="gestionName"/> est inconnue.
        /// </summary>
        public OptimisticLockViolationException(string gestionName)
            : this(gestionName, userName: null, prenom: null, nom: null, quand: null)
        {
        }

        /// <summary>
        /// Il y a eu un conflit d'accès : un autre utilisateur a modifié les données entre
        /// le moment où on a acquis les données et le moment où on tentait de les sauver.
        /// </summary>
        public OptimisticLockViolationException(string gestionName, string userName, string prenom, string nom, DateTime? quand)
            : base(CreateMessage(gestionName, userName, prenom, nom, quand))
        {
            GestionName = gestionName;
            UserName = userName;
            Prenom = prenom;
            Nom = nom;
            Quand = quand;
        }

        public string GestionName { get; private set; }

        public string UserName { get; private set; }

        public string Prenom { get; private set; }

        public string Nom { get; private set; }

        public DateTime? Quand { get; private set; }

        #region SERIALISATION

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(GestionNameName, GestionName);
            info.AddValue(UserNameName, UserName);
            info.AddValue(PrenomName, Prenom);
            info.AddValue(NomName, Nom);
            // A null date is stored as null and read back as DateTime? in the deserializing
            // constructor.
            info.AddValue(QuandName, Quand);
        }

        protected OptimisticLockViolationException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
            GestionName = info.GetString(GestionNameName);
            UserName = info.GetString(UserNameName);
            Prenom = info.GetString(PrenomName);
            Nom = info.GetString(NomName);
            // Boxed DateTime? becomes either null or a DateTime, and the cast to DateTime? handles
            // both.
            Quand = (DateTime?)info.GetValue(QuandName, typeof(DateTime?));
        }

        #endregion

        /// <summary>
        /// Each part is added only when non-blank, e.g. "'Oeuvre' a déjà été modifié par jdoe (Jean
        /// Dupont) le 3/7/2015".
        /// </summary>
        private static string CreateMessage(string gestionName, string userName, string prenom, string nom, DateTime? quand)
        {
            var builder = new System.Text.StringBuilder("'").Append(gestionName).Append("' a déjà été modifié");

            if (!string.IsNullOrWhiteSpace(userName))
                builder.Append(" par ").Append(userName);

            if (!string.IsNullOrWhiteSpace(prenom))
            {
                builder.Append(" (").Append(prenom);
                if (!string.IsNullOrWhiteSpace(nom)) builder.Append(' ').Append(nom);
                builder.Append(')');
            }
            else if (!string.IsNullOrWhiteSpace(nom)) builder.Append(" (").Append(nom).Append(')');

            // Day and month are not padded, so the third of July 2015 prints as 3/7/2015.
            if (quand != null) builder.Append(" le ").Append(quand.Value.ToString("d/M/yyyy"));

            return builder.ToString();
        }
    }

    /// <summary>
    /// Pour une exception ne devant jamais survenir hors exécution SQL transactionnelle :
    /// 
    /// Lancée si la perte des données s'est produite sur du code appelé entre l'exécution d'une requête
    /// SQL et la fin de la tentative de retry.
    /// </summary>
    [Serializable]
    public class RetryableServerException : CalipseException
    {
        #region SERIALISATION

        private const string ExceptionOnFirstTryName = "ExceptionOnFirstTry";

        #endregion

        public Exception ExceptionOnFirstTry
        {
            get;
            private set;
        }

        public RetryableServerException(string message)
            : base(message)
        {
        }

        public RetryableServerException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Keeps the first failure apart from the inner exception, so both causes are visible after
        /// the retry fails.
        /// </summary>
        public RetryableServerException(string message, Exception inner, Exception exceptionOnFirstTry)
            : base(message, inner)
        {
            ExceptionOnFirstTry = exceptionOnFirstTry;
        }

        #region SERIALISATION

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Exception is serializable, so the first-try exception survives crossing the
            // boundary; null is stored when it is absent.
            info.AddValue(ExceptionOnFirstTryName, ExceptionOnFirstTry);
        }

        protected RetryableServerException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
            ExceptionOnFirstTry = (Exception)info.GetValue(ExceptionOnFirstTryName, typeof(Exception));
        }

        #endregion

        /// <summary>
        /// Appends the first-try exception in marked blocks so logs show both failures.
        /// </summary>
        public override string ToString()
        {
            var result = base.ToString();
            if (ExceptionOnFirstTry != null)
                result +=
                    Environment.NewLine +
                    "--- Start exception on first try ---" + Environment.NewLine +
                    ExceptionOnFirstTry.ToString() + Environment.NewLine +
                    "--- End exception on first try ---" + Environment.NewLine;
            return result;
        }
    }
}
