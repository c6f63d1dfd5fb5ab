/*
 * Derives one computed binding id (0 to 16) from a record's category, packaging, binding type,
 * cover type and material. Category is tested first. Packaging then picks a branch. Packaging
 * values 0 and 12 hand off to a second switch on binding type. Most other packaging branches
 * return a fixed id unless a jacket cover, binding type 10 and one given material all hold. Any
 * packaging or binding type with no case ends in a plain `Exception` instead of a default id, so
 * callers must expect it for unmapped input.
 */
using System;

namespace SynoVex.Welnolia.Refonte.Constants.DescriptionPhysique
{
    public static class ReliureCalculee
    {
        public const byte IdSansReliure = 0;
        public const byte IdBroche = 1;
        public const byte IdBrocheSousJaquette = 2;
        public const byte IdBrocheSousEtui = 3;
        public const byte IdRelie = 4;
        public const byte IdRelieSousJaquette = 5;
        public const byte IdRelieSousEtui = 6;
        public const byte IdCartonne = 7;
        public const byte IdCoffret = 8;
        public const byte IdClasseur = 9;
        public const byte IdDepliant = 10;
        public const byte IdFiches = 11;
        public const byte IdBlister = 12;
        public const byte IdPochette = 13;
        public const byte IdSpirale = 14;
        public const byte IdEtui = 15;
        public const byte IdValisette = 16;

        /// <summary>
        /// Categories 13 and 16 return before packaging is read. For example, category 16 with
        /// packaging 99 yields `IdDepliant` rather than the unknown-packaging exception.
        /// </summary>
        public static byte GetReliureCalculee(byte idTypeCouverture, byte idMateriel, byte idAssemblage, byte idTypeReliure, byte idPackaging, short idCategorie)
        {
            // Le packaging n'est plus bloquant mais incrémental
            if (idCategorie == 13)
                return ReliureCalculee.IdFiches;

            if (idCategorie == 16)
                return ReliureCalculee.IdDepliant;

            // Each branch returns or throws, so no case falls through to another.
            switch (idPackaging)
            {
                // Packaging 13 gives no binding whatever the other arguments are.
                case 13: // --
                    return ReliureCalculee.IdSansReliure;

                case 1: // blister
                    // A jacket cover with binding type 10 marks the exception case. The material
                    // then selects the result: 7 for plastic, 6 for paper.
                    if (idTypeCouverture == TypeCouverture.Jaquette && idTypeReliure == 10 && idMateriel == 7) // plastique - plastique
                        return ReliureCalculee.IdEtui;
                    return ReliureCalculee.IdBlister;

                // A jacket cover with binding 10 and material 6 gives `IdPochette` (13). Any other
                // combination gives `IdCoffret` (8).
                case 8: // Coffret
                    if (idTypeCouverture == TypeCouverture.Jaquette && idTypeReliure == 10 && idMateriel == 6) // papier - papier
                        return ReliureCalculee.IdPochette;
                    return ReliureCalculee.IdCoffret;

                // The bare 0 returned here equals `IdSansReliure`.
                case 10: // Livre objet
                    if (idTypeCouverture == TypeCouverture.Jaquette && idTypeReliure == 10 && idMateriel == 6) // papier - papier
                        return ReliureCalculee.IdClasseur;
                    return 0;

                // With the jacket, binding 10 and material 6 combination the result is `IdEtui`
                // (15). Otherwise it is `IdClasseur` (9).
                case 7: // Etui
                    if (idTypeCouverture == TypeCouverture.Jaquette && idTypeReliure == 10 && idMateriel == 6) // papier - papier
                        return ReliureCalculee.IdEtui;
                    return ReliureCalculee.IdClasseur;

                // Box packaging ignores binding, cover and material.
                case 2: // Boîte
                    return ReliureCalculee.IdCoffret;

                // Packaging 0 accepts binding types 0 to 11 only. A value of 12 or more reaches
                // the throw below, with the number in the message.
                case 0: // --
                    switch (idTypeReliure)
                    {
                        case 0: // Aucune
                            return ReliureCalculee.IdSansReliure;

                        // These four binding types share the paperback result. A jacket cover
                        // turns 1 (`IdBroche`) into 2 (`IdBrocheSousJaquette`).
                        case 1: // Agraffée
                        case 4: // Baguée
                        case 6:
                        case 9:
                            // A jacket cover adds a jacket to the paperback result.
                            if (idTypeCouverture == TypeCouverture.Jaquette)
                                return ReliureCalculee.IdBrocheSousJaquette; // P-J
                            return ReliureCalculee.IdBroche;

                        case 2: // Cartonnée
                            return ReliureCalculee.IdCartonne;

                        // These four binding types share the bound result. A jacket cover turns 4
                        // (`IdRelie`) into 5 (`IdRelieSousJaquette`).
                        case 5: // Cousue
                        case 7: // Collée
                        case 8:
                        case 11:
                            if (idTypeCouverture == TypeCouverture.Jaquette)
                                return ReliureCalculee.IdRelieSousJaquette; // R-J
                            return ReliureCalculee.IdRelie;

                        // Under packaging 0 a jacket overrides spiral and gives
                        // `IdRelieSousJaquette`. Under packaging 12 spiral always gives
                        // `IdSpirale`.
                        case 3: // Spirale
                            if (idTypeCouverture == TypeCouverture.Jaquette)
                                return ReliureCalculee.IdRelieSousJaquette;
                            return IdSpirale; // R-J

                        // Binding type 10 checks for a jacket cover before the material, so with a
                        // jacket cover the material rule for leather (11) is never reached.
                        case 10: // Objet
                            // Traced: jacket with material 7 gives 0; jacket with material 6 gives
                            // 5; no jacket with material 11 gives 1 (`IdBroche`); no jacket with
                            // material 6 gives 4 (`IdRelie`).
                            if (idTypeCouverture == TypeCouverture.Jaquette && idMateriel == 7) // plastique - plastique
                                return 0;
                            else if (idTypeCouverture == TypeCouverture.Jaquette && idMateriel != 7) // papier - bois
                                return ReliureCalculee.IdRelieSousJaquette;
                            else if (idMateriel == 11) // cuir
                                return ReliureCalculee.IdBroche;
                            else return ReliureCalculee.IdRelie;

                        default: throw new Exception($"Unknown idTypeReliure {idTypeReliure}");
                    }

                // Packaging 12 repeats the packaging 0 rules for binding types 0, 1, 2, 4 to 9 and
                // 11. It differs only for spiral (3) and object (10).
                case 12: // --
                    switch (idTypeReliure)
                    {
                        case 0: // Aucune
                            return ReliureCalculee.IdSansReliure;

                        case 1: // Agraffée
                        case 4: // Baguée
                        case 6:
                        case 9:
                            if (idTypeCouverture == TypeCouverture.Jaquette)
                                return ReliureCalculee.IdBrocheSousJaquette; // P-J
                            return ReliureCalculee.IdBroche;

                        case 2: // Cartonnée
                            return ReliureCalculee.IdCartonne;

                        case 5: // Cousue
                        case 7: // Collée
                        case 8:
                        case 11:
                            if (idTypeCouverture == TypeCouverture.Jaquette)
                                return ReliureCalculee.IdRelieSousJaquette; // R-J
                            return ReliureCalculee.IdRelie;

                        case 3: // Spirale
                            return ReliureCalculee.IdSpirale; // R-J

                        // Traced: jacket with material 6 gives `IdValisette` (16); jacket with any
                        // other material gives 5; no jacket with material 10 or 11 gives
                        // `IdBroche`; anything else gives `IdRelie`.
                        case 10: // Objet
                            if (idTypeCouverture == TypeCouverture.Jaquette && idMateriel == 6) // papier - papier
                                return ReliureCalculee.IdValisette;
                            else if (idTypeCouverture == TypeCouverture.Jaquette && idMateriel != 6) // papier - plastique
                                return ReliureCalculee.IdRelieSousJaquette;
                            else if (idMateriel == 10 || idMateriel == 11) // Tissu ou cuir
                                return ReliureCalculee.IdBroche;
                            else return ReliureCalculee.IdRelie;

                        default: throw new Exception($"Unknown idTypeReliure {idTypeReliure}");
                    }

                // No jacket test applies here. Binding 1 gives 3, bindings 5, 7, 8 and 11 give 6,
                // and every other binding, including 0 and 10, gives `IdEtui`.
                case 3: // Poster
                    if (idTypeReliure == 1)
                        return ReliureCalculee.IdBrocheSousEtui;
                    if (idTypeReliure == 11 || idTypeReliure == 7 || idTypeReliure == 5 || idTypeReliure == 8)
                        return ReliureCalculee.IdRelieSousEtui;
                    return ReliureCalculee.IdEtui;

                // The jacket, binding 10 and material 6 test runs before the binding tests and
                // yields `IdBlister`. Without it the rules match the poster branch.
                case 4: // Carte
                    if (idTypeCouverture == TypeCouverture.Jaquette && idTypeReliure == 10 && idMateriel == 6) // papier
                        return ReliureCalculee.IdBlister;
                    if (idTypeReliure == 1)
                        return ReliureCalculee.IdBrocheSousEtui;
                    if (idTypeReliure == 11 || idTypeReliure == 7 || idTypeReliure == 5 || idTypeReliure == 8)
                        return ReliureCalculee.IdRelieSousEtui;
                    return ReliureCalculee.IdEtui;

                // The jacket, binding 10 and material 6 combination gives `IdCoffret`. Every other
                // input gives `IdPochette`.
                case 5: // Calendrier
                    if (idTypeCouverture == TypeCouverture.Jaquette && idTypeReliure == 10 && idMateriel == 6) // papier
                        return ReliureCalculee.IdCoffret;
                    return ReliureCalculee.IdPochette;

                // The jacket, binding 10 and material 6 combination gives `IdEtui`. Every other
                // input gives `IdPochette`.
                case 6: // Album
                    if (idTypeCouverture == TypeCouverture.Jaquette && idTypeReliure == 10 && idMateriel == 6) // papier
                        return ReliureCalculee.IdEtui;
                    return ReliureCalculee.IdPochette;

                // The jacket, binding 10 and material 6 combination gives `IdCoffret`. Every other
                // input gives `IdEtui`.
                case 11: // Plaquette
                    if (idTypeCouverture == TypeCouverture.Jaquette && idTypeReliure == 10 && idMateriel == 6) // papier
                        return ReliureCalculee.IdCoffret;
                    return ReliureCalculee.IdEtui;

                // The jacket, binding 10 and material 6 combination gives `IdPochette`. Every
                // other input gives `IdValisette`.
                case 9: // Affiche
                    if (idTypeCouverture == TypeCouverture.Jaquette && idTypeReliure == 10 && idMateriel == 6) // papier
                        return ReliureCalculee.IdPochette;
                    return ReliureCalculee.IdValisette;

                // Packaging ids 14 and above have no case and throw.
                default: throw new Exception($"Unknown packaging {idPackaging}");
            }
        }
    }
}
