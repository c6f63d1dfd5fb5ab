using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Exceptions
{
    /// <summary>
    /// Permet de créer des exceptions spécifiques NeedsConfirmationException en utilisant l'inférence de type pour TInfo.
    /// </summary>
    public static class NeedsConfirmationException
    {
        /// <summary>
        /// Créé une exception du type NeedsConfirmationException[TInfo] avec toutes les informations nécessaires à la confirmation de l'opération.
        /// </summary>
        /// <typeparam name="TInfo">Le type de l'information nécessaire à la confirmation de l'opération.</typeparam>
        /// <param name="info">L'information nécessaire à la confirmation de l'opération.</param>
        /// <param name="message">Le message le plus explicite possible à présenter à un utilisateur.</param>
        /// <returns>Une exception de type NeedsConfirmationException[TInfo].</returns>
        public static NeedsConfirmationException<TInfo> New<TInfo>(TInfo info, string message)
        {
            // The static class lets the compiler infer TInfo from the argument instead of the
            // caller spelling it out.
            return new NeedsConfirmationException<TInfo>(info, message);
        }

        /// <summary>
        /// Créé une exception du type NeedsConfirmationException[TInfo] avec toutes les informations nécessaires à la confirmation de l'opération.
        /// </summary>
        /// <typeparam name="TInfo">Le type de l'information nécessaire à la confirmation de l'opération.</typeparam>
        /// <param name="info">L'information nécessaire à la confirmation de l'opération.</param>
        /// <param name="message">Le message le plus explicite possible à présenter à un utilisateur.</param>
        /// <param name="inner">L'exception à l'origine du problème.</param>
        /// <returns>Une exception de type NeedsConfirmationException[TInfo].</returns>
        public static NeedsConfirmationException<TInfo> New<TInfo>(TInfo info, string message, Exception inner)
        {
            return new NeedsConfirmationException<TInfo>(info, message, inner);
        }
    }

    /// <summary>
    /// Cette exception devrait être utilisée quand on tente une opération qui pour réussir a besoin de la confirmation de l'utilisateur.
    /// 
    /// L'information nécessaire à l'affichage en vue d'obtenir la confirmation de l'utilisateur est transportée dans la propriété Info.
    /// </summary>
    /// <typeparam name="TInfo">Le type de l'information nécessaire à la confirmation de l'opération.</typeparam>
    [Serializable]
    public class NeedsConfirmationException<TInfo> : CalipseException
    {
        #region SERIALISATION

        /// <summary>
        /// Key under which Info is stored; it must stay the same on both sides of serialization or
        /// old payloads no longer read back.
        /// </summary>
        private const string InfoName = "Info";

        #endregion

        /// <summary>
        /// Obtient l'information nécessaire à la confirmation de l'opération par l'utilisateur.
        /// </summary>
        public TInfo Info { get; private set; }

        /// <summary>
        /// Créé une exception avec toutes les informations nécessaires à la confirmation de l'opération.
        /// </summary>
        /// <param name="info">L'information nécessaire à la confirmation de l'opération.</param>
        /// <param name="message">Le message le plus explicite possible à présenter à un utilisateur.</param>
        public NeedsConfirmationException(TInfo info, string message)
            : base(message)
        {
            Info = info;
        }

        /// <summary>
        /// Créé une exception avec toutes les informations nécessaires à la confirmation de l'opération.
        /// </summary>
        /// <param name="info">L'information nécessaire à la confirmation de l'opération.</param>
        /// <param name="message">Le message le plus explicite possible à présenter à un utilisateur.</param>
        /// <param name="inner">L'exception à l'origine du problème.</param>
        public NeedsConfirmationException(TInfo info, string message, Exception inner)
            : base(message, inner)
        {
            Info = info;
        }

        #region SERIALISATION

        /// <summary>
        /// Info is not kept by the base Exception, so it must be written here or it is lost across
        /// serialization.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // TInfo must itself be serializable, otherwise adding it to SerializationInfo fails.
            info.AddValue(InfoName, Info);
        }

        protected NeedsConfirmationException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
            // Reads back under the same key written in GetObjectData; the cast fails if the stored
            // value is not a TInfo.
            Info = (TInfo)info.GetValue(InfoName, typeof(TInfo));
        }

        #endregion
    }
}
