using System;

namespace SynoVex.Welnolia.Refonte.Constants.ObvoLio
{
    public static class TypeEquivalence
    {
        public const byte Aucune = 0;
        /// <summary>
        /// Values are grouped by tens: 10, 20, 30, 40, 50 and 60 each start a family, and the last
        /// digit 0 to 3 stands for AVEC, SANS, PARTIEL and SAUF. For example, 42 is
        /// AU_RE_NO_PARTIEL.
        /// </summary>
        public const byte AU_AVEC = 10;
        public const byte AU_SANS = 11;
        public const byte AU_PARTIEL = 12;
        public const byte AU_SAUF = 13;
        public const byte AU_NO_AVEC = 20;
        public const byte AU_NO_SANS = 21;
        public const byte AU_NO_PARTIEL = 22;
        public const byte AU_NO_SAUF = 23;
        public const byte AU_RE_AVEC = 30;
        public const byte AU_RE_SANS = 31;
        public const byte AU_RE_PARTIEL = 32;
        public const byte AU_RE_SAUF = 33;
        public const byte AU_RE_NO_AVEC = 40;
        public const byte AU_RE_NO_SANS = 41;
        public const byte AU_RE_NO_PARTIEL = 42;
        public const byte AU_RE_NO_SAUF = 43;
        public const byte RE_AVEC = 50;
        public const byte RE_SANS = 51;
        public const byte RE_PARTIEL = 52;
        public const byte RE_SAUF = 53;
        public const byte RE_NO_AVEC = 60;
        public const byte RE_NO_SANS = 61;
        public const byte RE_NO_PARTIEL = 62;
        public const byte RE_NO_SAUF = 63;

        public static string GetLibelle(byte id)
        {
            // Both Aucune and any unlisted value give "", so an empty label cannot tell none apart
            // from an unknown id. Every other label is the constant name itself.
            return id switch
                   {
                       Aucune => "",
                       AU_AVEC => nameof(AU_AVEC),
                       AU_SANS => nameof(AU_SANS),
                       AU_PARTIEL => nameof(AU_PARTIEL),
                       AU_SAUF => nameof(AU_SAUF),
                       AU_NO_SANS => nameof(AU_NO_SANS),
                       AU_NO_AVEC => nameof(AU_NO_AVEC),
                       AU_NO_PARTIEL => nameof(AU_NO_PARTIEL),
                       AU_NO_SAUF => nameof(AU_NO_SAUF),
                       AU_RE_AVEC => nameof(AU_RE_AVEC),
                       AU_RE_SANS => nameof(AU_RE_SANS),
                       AU_RE_PARTIEL => nameof(AU_RE_PARTIEL),
                       AU_RE_SAUF => nameof(AU_RE_SAUF),
                       AU_RE_NO_AVEC => nameof(AU_RE_NO_AVEC),
                       AU_RE_NO_SANS => nameof(AU_RE_NO_SANS),
                       AU_RE_NO_PARTIEL => nameof(AU_RE_NO_PARTIEL),
                       AU_RE_NO_SAUF => nameof(AU_RE_NO_SAUF),
                       RE_AVEC => nameof(RE_AVEC),
                       RE_SANS => nameof(RE_SANS),
                       RE_PARTIEL => nameof(RE_PARTIEL),
                       RE_SAUF => nameof(RE_SAUF),
                       RE_NO_AVEC => nameof(RE_NO_AVEC),
                       RE_NO_SANS => nameof(RE_NO_SANS),
                       RE_NO_PARTIEL => nameof(RE_NO_PARTIEL),
                       RE_NO_SAUF => nameof(RE_NO_SAUF),
                       _ => ""
                   };
        }
    }

    public static class EtatMouvement
    {
        /// <summary>
        /// Mouvement à traiter
        /// </summary>
        public const byte ATraiter = 0;

        /// <summary>
        /// Mouvement abandonné pour causes d'erreurs
        /// </summary>
        public const byte Erreur = 1;

        /// <summary>
        /// Mouvement abandonné volontairement
        /// </summary>
        public const byte Abandonné = 2;

        /// <summary>
        /// Mouvement traité
        /// </summary>
        public const byte Traité = 3;

        /// <summary>
        /// Mouvement de changement en suppression, en attente de confirmation de l'utilisateur
        /// </summary>
        public const byte EnAttenteSuppression = 4;

        /// <summary>
        /// Mouvement de changement de catégorie, en attente de confirmation de l'utilisateur
        /// </summary>
        public const byte EnAttenteChangementCatégorie = 5;

        /// <summary>
        /// Mouvement de changement de role, en attente de confirmation de l'utilisateur
        /// </summary>
        public const byte EnAttenteChangementRole = 6;

        /// <summary>
        /// Gestion des ambigüités par l'utilisateur : si des CodesIdentifiants et Id matchent sur le même mouvement
        /// </summary>
        public const byte Ambigu = 7;

        /// <summary>
        /// Mouvement de changement de catégorie, non traité
        /// </summary>
        public const byte ChangementCatégorieNonTraité = 8;

        /// <summary>
        /// Mouvement de changement de catégorie, traité
        /// </summary>
        public const byte ChangementCatégorieTraité = 9;

        /// <summary>
        /// Mouvement de changement de catégorie en erreur
        /// </summary>
        public const byte ChangementCatégorieErreur = 10;

        /// <summary>
        /// States that wait for a user decision. Ambigu is included here but not in ValideList.
        /// </summary>
        public static readonly byte[] EnAttenteList =
        {
            EnAttenteSuppression,
            EnAttenteChangementCatégorie,
            EnAttenteChangementRole,
            Ambigu
        };

        /// <summary>
        /// Traité plus the three pending states except Ambigu. Erreur, Abandonné, ATraiter and the
        /// category-change outcomes 8 to 10 are excluded. The array is readonly only as a
        /// reference, so its items can still be overwritten.
        /// </summary>
        public static readonly byte[] ValideList =
        {
            Traité,
            EnAttenteSuppression,
            EnAttenteChangementCatégorie,
            EnAttenteChangementRole
        };
    }

    /// <summary>
    /// Constantes de gestion du suivi du fichier ObvoLio en cours de traitement
    /// </summary>
    public static class Fichier
    {
        public const string NoCalipsePrefix = "FBNF";

        public static string NoCalipse(int idFichier) => NoCalipsePrefix + idFichier;

        /// <summary>
        /// Null gives "" and not a prefix with nothing after it.
        /// </summary>
        public static string NoCalipseIf(int? idFichier) =>
            idFichier == null ? "" : NoCalipse(idFichier.Value);

        /// <summary>
        /// When s has the prefix, only the rest is parsed, e.g. "FBNF12" gives 12. A bare number
        /// such as "12" is accepted only when allowIds is true. Null, text that does not parse, or
        /// a prefix with nothing after it gives null. The prefix test is case-sensitive.
        /// </summary>
        public static int? ParseNoCalipse(string s, bool allowIds)
        {
            if (s == null)
                return null;
            if (s.StartsWith(NoCalipsePrefix, StringComparison.Ordinal))
                s = s.Substring(NoCalipsePrefix.Length);
            else if (!allowIds)
                return null;

            // int.TryParse follows the current culture and allows a sign and surrounding white
            // space, so "FBNF-3" gives -3.
            if (int.TryParse(s, out var num))
                return num;
            return null;
        }
    }

    /// <summary>
    /// Constantes de type d'entité bibliographique
    /// </summary>
    public static class TypeEntite
    {
        /// <summary>
        /// GenreForme is 9 and is declared after 20 and 21; the values, not the order here, are
        /// what get stored.
        /// </summary>
        public const byte Indéterminé = 0;
        public const byte Personne = 1;
        public const byte Collectivité = 2;
        public const byte Congrès = 3;
        public const byte Géographique = 4;
        public const byte Chronologique = 5;
        public const byte NomCommun = 6;
        public const byte Série = 7;
        public const byte Oeuvre = 8;
        public const byte Bibliographique = 20;
        public const byte PubliEnSérie = 21;
        public const byte GenreForme = 9;

        /// <summary>
        /// Liste de tous les types d'entités d'autorité.
        /// </summary>
        public static readonly byte[] AutoritéList = { Personne, Collectivité, Congrès, Géographique, Chronologique, NomCommun, Série, Oeuvre, GenreForme };

        /// <summary>
        /// Liste des types d'entités appartenant à la catégorie des Auteurs.
        /// </summary>
        public static readonly byte[] AuteurOnlyList = { Personne, Collectivité, Congrès };

        /// <summary>
        /// Liste des types d'entités appartenant à la catégorie des Matières.
        /// </summary>
        public static readonly byte[] MatiereOnlyList = { Géographique, Chronologique, NomCommun, Série, Oeuvre, GenreForme };

        /// <summary>
        /// Liste des types d'entités appartenant à la catégorie des Auteurs associé dans le même ordre que <see cref="MatiereOnlyList"/>
        /// Utilisé dans le cas d'un changement de catégorie.
        /// </summary>
        public static readonly byte[] MatieresAuteursChangementCategorieOnlyList = { Géographique, Chronologique, NomCommun, Série, Oeuvre, Personne, Collectivité, GenreForme };

        /// <summary>
        /// Liste des 4 types d'entité d'autorité matière, ayant une structure dans la base de donnée identique.
        /// </summary>
        public static readonly byte[] MatiereSameTypeEntiteBddStructOnlyList = { Géographique, Chronologique, NomCommun, GenreForme };
    }

    /// <summary>
    /// Constantes de type de rapprochement des notices ObvoLio
    /// </summary>
    public static class TypeRapprochement
    {
        /// <summary>
        /// Indéterminé has no label of its own in GetLibelle and falls into the "?" case.
        /// </summary>
        public const byte Indéterminé = 0;
        /// <summary>
        /// Rapprochement par le numéro ObvoLio
        /// </summary>
        public const byte ParNuméroObvoLio = 1;

        /// <summary>
        /// Rapprochement par l'EAN
        /// </summary>
        public const byte ParEAN = 2;

        /// <summary>
        /// Rapprochement par une requête de recherche
        /// </summary>
        public const byte ParRecherche = 3;

        /// <summary>
        /// Any id other than 1, 2 or 3, including 0, gives "?".
        /// </summary>
        public static string GetLibelle(byte id)
        {
            return id switch
                   {
                       ParNuméroObvoLio => "Numéro ObvoLio",
                       ParEAN => "EAN",
                       ParRecherche => "Recherche",
                       _ => "?"
                   };
        }
    }
    /// <summary>
    /// Constantes de gestion du traitement des changements de catégories attendus par les mouvements
    /// </summary>
    public class TypeRejet
    {
        /// <summary>
        /// Non défini
        /// </summary>
        public const byte Aucun = 0;
        /// <summary>
        /// Le type d'entité ObvoLio d'un mouvement en attente est différent de la réponse de la ObvoLio ( ex: ObvoLio réponse Matière avec solicitation Auteur )
        /// </summary>
        public const byte TypeEntitéDifferent = 1;

        /// <summary>
        /// Le role existant de la Bdd est incompatible avec la nouvelle entité ObvoLio
        /// </summary>
        public const byte RoleDifferent = 2;

        /// <summary>
        /// 0 gives "" while an unknown id gives "?", so the two cases can be told apart, unlike in
        /// TypeEquivalence.
        /// </summary>
        public static string GetLibelle(byte id)
        {
            return id switch
            {
                Aucun => "",
                TypeEntitéDifferent => "Entités différentes",
                RoleDifferent => "Rôle incompatible",
                _ => "?"
            };
        }
    }
}
