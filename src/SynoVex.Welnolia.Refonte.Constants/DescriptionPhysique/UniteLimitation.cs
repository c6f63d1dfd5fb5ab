using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    /// <summary>
    /// Identifiant des types d'utilisation s'appuyant sur des unités de limitation générales identifiées par un ID numérique 
    /// (!! l'ID des autres PUB26s est un code !!).
    /// L'exclusivité d'usage des ID concernés est assurée via un trigger.
    /// Un genre de licence ne peut contenir qu'une unité de limitation de chaque type.
    /// <see cref="Utilisation"/>
    /// </summary>
    public static class UniteLimitation
    {
        // !! ne pas réorganiser les une des autres ; l'ordre correspond aux ID des types de limitation en base !!

        /// <summary>
        /// - !! obsolete
        /// <para />
        /// Copie.
        /// <para />
        /// E.g. : un document, un article ou une autre unité de travail particulière.
        /// </summary>
        public const byte IdCopie = 1; // legacy

        /// <summary>
        /// Caractère.
        /// <para />
        /// E.g. : un caractère, une lettre, -- ... -- un symbole.
        /// </summary>
        public const byte IdCaractere = 2;

        /// <summary>
        /// Mot.
        /// <para />
        /// E.g. : un mot, un terme, -- ... -- un lexème.
        /// </summary>
        public const byte IdMot = 3;

        /// <summary>
        /// - !! obsolete
        /// <para />
        /// Page.
        /// <para />
        /// E.g. : une page, un ticket, un folio.
        /// </summary>
        public const byte IdPage = 4; // legacy

        /// <summary>
        /// Ratio pouvant être exprimé en pourcent.
        /// <para />
        /// E.g. : un pourcentage, un taux, un ratio.
        /// </summary>
        public const byte IdPourcent = 5;

        /// <summary>
        /// - !! obsolete
        /// <para />
        /// Terminal (un média).
        /// <para />
        /// E.g. : un appareil, un terminal.
        /// </summary>
        public const byte IdPeripherique = 6; // legacy

        /// <summary>
        /// Utilisateurs simultanés.
        /// </summary>
        public const byte IdUtilisateurSimultane = 7;

        /// <summary>
        /// Pourcentage sur une durée.
        /// <para />
        /// E.g. : 25% pour une durée déterminée (un an).
        /// </summary>
        public const byte IdPourcentParPeriode = 8;

        /// <summary>
        /// Jour.
        /// <para />
        /// E.g. : un jour -- ... -- une journée.
        /// </summary>
        public const byte IdJour = 9;

        /// <summary>
        /// - !! obsolete
        /// <para />
        /// Consultation.
        /// <para />
        /// E.g. : une consultation -- ... -- une vacation.
        /// </summary>
        public const byte IdFois = 10; // legacy

        /// <summary>
        /// Page de début.
        /// <para />
        /// E.g. : page 1.
        /// </summary>
        public const byte IdUtilisationDepuisPage = 11;

        /// <summary>
        /// Page de fin.
        /// <para />
        /// E.g. : page 9.
        /// </summary>
        public const byte IdUtilisationJusquePage = 12;

        /// <summary>
        /// Semaine.
        /// <para />
        /// E.g. : une semaine.
        /// </summary>
        public const byte IdSemaine = 13;

        /// <summary>
        /// Mois.
        /// <para />
        /// E.g. : un mois.
        /// </summary>
        public const byte IdMois = 14;

        /// <summary>
        /// - !! obsolete
        /// <para />
        /// Individu.
        /// <para />
        /// E.g. : une personne, un individu, un particulier.
        /// </summary>
        public const byte IdUtilisateurIndividuel = 15; // legacy

        /// <summary>
        /// Durée mesurée en heures (h), minutes (mn) ou secondes (s).
        /// <para />
        /// E.g. : 2h'45''10.
        /// </summary>
        public const byte IdHeuresMinutesSecondes = 16;

        /// <summary>
        /// Heure du début d'une période de temps, d'une journée.
        /// <para />
        /// E.g. : 08:00 pour 08'00''00.
        /// </summary>
        public const byte IdHeureDeDebut = 17;

        /// <summary>
        /// Heure de la fin d'une période d'activité, d'une journée.
        /// <para />
        /// E.g. : 17:00 pour 17'00''00.
        /// </summary>
        public const byte IdHeureDeFin = 18;

        /// <summary>
        /// Classes accessibles en même temps.
        /// <para />
        /// E.g. : un lot de licences sur un exemplaire ne peut s'utiliser qu'en une seule fois,
        /// sur une machine à la fois. Un lot sur cinq exemplaires est utilisable jusqu'à 5 fois
        /// en même temps.
        /// !! ne pas changer la valeur (id de numéro d'unité de limitation) !!
        /// </summary>
        public const byte IdClassesSimultanees = 19;

        /// <summary>
        /// Nombre maximal de classes.
        /// <para />
        /// !! ne pas changer la valeur (id de numéro d'unité de limitation) !!
        /// </summary>
        public const byte IdNombreMaximalDeClasses = 20; // legacy

        /// <summary>
        /// Points par pouce.
        /// </summary>
        public const byte IdPointsParPouce = 21;

        /// <summary>
        /// Fois par jour.
        /// <para />
        /// E.g. : une utilisation limitée à 1 fois par jour.
        /// <para />
        /// (PUB41 only)
        /// </summary>
        public const byte IdFoisParJour = 22;

        /// <summary>
        /// Fois par mois.
        /// <para />
        /// E.g. : une utilisation limitée à 1 fois par mois.
        /// <para />
        /// (PUB41 only)
        /// </summary>
        public const byte IdFoisParMois = 23;

        /// <summary>
        /// Fois par an.
        /// <para />
        /// E.g. : une utilisation limitée à 2 fois par an.
        /// <para />
        /// (PUB41 only)
        /// </summary>
        public const byte IdFoisParAn = 24;

        /// <summary>
        /// Points par cm.
        /// </summary>
        public const byte IdPointsParCm = 26;

        /// <summary>
        /// Durée mesurée en jours.
        /// </summary>
        public const byte IdDureeEnJours = 27;

        /// <summary>
        /// Durée mesurée en semaines.
        /// </summary>
        public const byte IdDureeEnSemaines = 28;

        /// <summary>
        /// Durée mesurée en mois.
        /// </summary>
        public const byte IdDureeEnMois = 29;

        /// <summary>
        /// licences pour les institutions
        /// </summary>
        public const byte IdNombreDeLicencesPourLesInstitutions = 31;

        /// <summary>
        /// !! ne pas changer la valeur (id de numéro d'unité de limitation) !!
        /// </summary>
        public const byte IdValideAPartirDe = 98;

        /// <summary>
        /// !! ne pas changer la valeur (id de numéro d'unité de limitation) !!
        /// </summary>
        public const byte IdValideJusqua = 99;


        /// <summary>
        /// Returns true only for ids listed in the set below, so a new constant added above is
        /// rejected until it is also added to the set. Gaps such as 25 and 30 are never accepted.
        /// </summary>
        public static bool CheckUniteLimitationIfExists(byte value) => ListUniteLimitation.Contains(value);

        /// <summary>
        /// Lists every id declared in this class, including the ones marked legacy, so stored rows
        /// that still use them keep passing the check. A HashSet lookup does not depend on order,
        /// but the constant values themselves must not be renumbered.
        /// </summary>
        private static readonly HashSet<byte> ListUniteLimitation = new HashSet<byte>
        {
            IdCopie // legacy
            ,
            IdCaractere,
            IdMot,
            IdPage
            , // legacy
            IdPourcent,
            IdPeripherique // legacy
            ,
            IdUtilisateurSimultane,
            IdPourcentParPeriode,
            IdJour,
            IdFois
            , // legacy
            IdUtilisationDepuisPage,
            IdUtilisationJusquePage,
            IdSemaine,
            IdMois,
            IdUtilisateurIndividuel // legacy
            ,
            IdHeuresMinutesSecondes,
            IdHeureDeDebut,
            IdHeureDeFin,
            IdClassesSimultanees,
            IdNombreMaximalDeClasses,
            IdPointsParPouce,
            IdFoisParJour,
            IdFoisParMois,
            IdFoisParAn,
            IdPointsParCm,
            IdDureeEnJours,
            IdDureeEnSemaines,
            IdDureeEnMois,
            IdNombreDeLicencesPourLesInstitutions,
            IdValideAPartirDe,
            IdValideJusqua
        };
    }

    /// <summary>
    /// Identifiant des types d'utilisation s'appuyant sur des unités de limitation spécialisées identifiées par un ID numérique 
    /// (!! l'ID des autres PUB26s est un code !!).
    /// <see cref="UniteLimitation"/>
    /// </summary>
    public static class Utilisation
    {
        // !! ne pas réorganiser sans tenir compte des ID des unités de limitation !!

        public const byte IdAperçu = 1;
        /// <summary>
        /// Ids 1 to 8 run as a contiguous series; the note above ties this numbering to the
        /// limitation-unit ids, so values must not be shifted.
        /// </summary>
        public const byte IdImpression = 2;
        public const byte IdCopierColler = 3;
        public const byte IdPartage = 4;
        public const byte IdSynthèseVocale = 5;
        public const byte IdPrêt = 6;
        public const byte IdLimiteDurée = 7;
        public const byte IdRenouvellementPret = 8;

        /// <summary>
        /// Ids 9 to 11 carry on the same sequence after 8. A new entry takes the next free value
        /// and must also be added to the set below.
        /// </summary>
        public const byte IdLicenceAvecLimiteUtilisateurs = 9;
        public const byte IdApercuSurSite = 10;
        public const byte IdUtilisationDuContenu = 11;

        /// <summary>
        /// True only for the ids in the set below; 0 and any value of 12 or more are rejected.
        /// </summary>
        public static bool CheckUtilisationIfExists(byte value) => ListUtilisation.Contains(value);

        /// <summary>
        /// Must be kept in step with the constants above. A constant missing from this set is
        /// refused by the check even though it is declared.
        /// </summary>
        private static readonly HashSet<byte> ListUtilisation = new HashSet<byte>
        {
            IdAperçu,
            IdImpression,
            IdCopierColler,
            IdPartage,
            IdSynthèseVocale,
            IdPrêt,
            IdLimiteDurée,
            IdRenouvellementPret,
            IdLicenceAvecLimiteUtilisateurs,
            IdApercuSurSite,
            IdUtilisationDuContenu
        };
    }

    /// <summary>
    /// Identifiant des catégories dont l'iso a été recensé dans la base.
    /// <para />
    /// L'iso des catégories identifiées ici peut bénéficier d'un traitement spécial.
    /// <para />
    /// Les id des types d'éléments sont uniques indépendamment de la valeur de l'ISO.
    /// Ne pas changer la valeur (id), elle est implémentée dans d'autres applications,
    /// en plus d'être référencée dans les bases de données.
    /// </summary>
    public static class Categorie
    {
        // ▼▼▼ warners ▼▼▼
        public const short IdLivre = 1;
        /// <summary>
        /// Values are not contiguous (3 to 5 and 8 are skipped). The gaps belong to the stored ids,
        /// so a new category must reuse its stored id and not the next free number.
        /// </summary>
        public const short IdLAC = 2;
        public const short IdLivreEnTissu = 6;
        public const short IdLivreToutCarton = 7;
        public const short IdLYK = 9;
        public const short IdLivreJeu = 10;
        public const short IdRevue = 11;
        public const short IdFiches = 13;
        public const short IdDepliant = 16;
        public const short IdJouet = 22;
        /// <summary>
        /// Still grouped with the warners here and in the code table below; moving it out means
        /// editing both places.
        /// </summary>
        public const short IdAlbumColoriage = 31; // sera un warner dans un avenir indéterminé

        // ▲▲▲ warners ▲▲▲

        public const short IdDocumentSonore = 34;
        /// <summary>
        /// Sound categories are kept outside the warner block; IsNumerique treats them as
        /// non-digital.
        /// </summary>
        public const short IdLivreLu = 35;
        public const short IdFichierNumeriqueAudio = 55; // ISO IFA
        public const short IdFichierNumeriqueATelecharger = 57; // ISO IFN
        public const short IdFichierNumeriqueEnLigne = 59; // ISO IFS
        public const short IdFichierNumeriqueMultiformat = 60; // ISO IFM
        // base categories of the default VAT rule: values are guesses
        public const short IdCDRom = 61;
        public const short IdDVDRom = 62;
        public const short IdMp3 = 63;
        public const short IdLivreAVendreTroisSupports = 64;
        public const short IdLivreEnriExpAVendre = 65;

        /// <summary>
        /// Codes shared by the ids above and by the code table below, so each digital id and its
        /// code are set in one place only.
        /// </summary>
        public const string CodeFichierNumeriqueAudio = "IFA";
        public const string CodeFichierNumeriqueATelecharger = "IFN";
        public const string CodeFichierNumeriqueEnLigne = "IFS";
        public const string CodeFichierNumeriqueMultiformat = "IFM";

        /// <summary>
        /// True only for the four digital-file ids 55, 57, 59 and 60; every other value, including
        /// unknown ids and 0, gives false.
        /// </summary>
        public static bool IsNumerique(short idCategorie)
        {
            switch (idCategorie)
            {
                case IdFichierNumeriqueAudio:
                case IdFichierNumeriqueATelecharger:
                case IdFichierNumeriqueEnLigne:
                case IdFichierNumeriqueMultiformat:
                    return true;
                default:
                    return false;
            }
        }


        // codes de référence présents dans DescriptionPhysique.pub22

        public static IDictionary<short, string> GetKnownIdCodePairs() => new Dictionary<short, string>
        {
            // ▼▼▼ warners ▼▼▼
            {IdLivre, "LIV"},
            {IdLAC, "LAC"},
            {IdLivreEnTissu, "LTI"},
            {IdLivreToutCarton, "LCA"},
            {IdLYK, "LYK"},
            {IdLivreJeu, "LJE"},
            {IdRevue, "REV"},
            {IdFiches, "FIC"},
            {IdDepliant, "FDE"},
            {IdJouet, "JOU"},
            {IdAlbumColoriage, "PCO"},

            // ▲▲▲ warners ▲▲▲

            {IdDocumentSonore, "ADS"},
            {IdLivreLu, "ALL"},
            {IdFichierNumeriqueAudio, CodeFichierNumeriqueAudio},
            {IdFichierNumeriqueATelecharger, CodeFichierNumeriqueATelecharger},
            {IdFichierNumeriqueEnLigne, CodeFichierNumeriqueEnLigne},
            {IdFichierNumeriqueMultiformat, CodeFichierNumeriqueMultiformat}
        };
    }
}
