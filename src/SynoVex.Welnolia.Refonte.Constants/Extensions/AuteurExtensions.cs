using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants.Auteur;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    /// <summary>
    /// Each cast narrows the enum to a byte; this assumes every member value fits in 0 to 255.
    /// </summary>
    public static class AuteurExtensions
    {
        /// <summary>
        /// Truncates silently if an enum value is over 255, since the conversion is unchecked by
        /// default.
        /// </summary>
        public static byte GetId(this RoleContribution roleContribution)
            => (byte)roleContribution;


        /// <summary>
        /// Permet de lier l'identifiant en base de chaque rôle de contribution avec sa chaine de caractère correspondante définit dans le dossier de templates lorsque l'on est dans un
        /// context de modèle fortement typé.
        /// </summary>
        public static readonly IDictionary<byte, string> RoleContributionDict = new Dictionary<byte, string>
        {
            { RoleContribution.Principal.GetId(), "principal" },
            { RoleContribution.Traducteur.GetId(), "traducteur" },
            { RoleContribution.Editeur.GetId(), "editeur" },
            { RoleContribution.Autre.GetId(), "autre" }
        };
    }
}
