/*
 * Declares byte ids for every kind of entity the application tracks and maps each id to a
 * camel-case code. Ids run from 1 to 34 with no 35, then 36. The dictionary has one entry for
 * every constant declared here, so a loop over it sees 35 kinds. A lookup for 0, 35 or anything
 * above 36 finds no key.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Global
{
    public static class TypeEntite
    {
        public const byte IdAuteur = 1;
        public const byte IdSerie = 2;
        public const byte IdOeuvre = 3;
        public const byte IdActeurJuridique = 4;
        public const byte IdDepartementCommercial = 5;
        public const byte IdDepartementEditorial = 6;
        public const byte IdMarque = 7;
        public const byte IdContact = 8;
        public const byte IdUtilisateur = 9;
        public const byte IdEnregistrement = 10;
        public const byte IdPersonnePhysique = 11;
        public const byte IdCollectivite = 12;
        public const byte IdCongres = 13;
        public const byte IdMatiereAutorite = 14;
        public const byte IdLot = 15;
        public const byte IdMatiereChrono = 16;
        public const byte IdMatiereGeo = 17;
        public const byte IdMatiereNomCommun = 18;
        public const byte IdMatiereOeuvre = 19;
        public const byte IdMatiereSerie = 20;
        public const byte IdImage = 21;
        public const byte IdTableDesMatieres = 22;
        public const byte IdArgumentaire = 23;
        public const byte IdProduit = 24;
        public const byte IdControleAction = 25;
        public const byte IdTitreForme = 26;
        public const byte IdExposition = 27;
        public const byte IdTypeControleAction = 28;
        public const byte IdIsu = 29;
        public const byte IdPanier = 30;
        public const byte IdFichier = 31;
        public const byte IdMouvement = 32;
        public const byte IdFichierObvoLio = 33;
        public const byte IdMouvementObvoLio = 34;
        /// <summary>
        /// Id 35 is skipped, so code that assumes consecutive ids must not treat the highest id as
        /// the count.
        /// </summary>
        public const byte IdMatiereGenreForme = 36;

        /// <summary>
        /// Each call builds a new dictionary with indexer assignment, so a repeated key would
        /// overwrite instead of throwing. Keys are the constants above and values are stable codes
        /// rather than display labels.
        /// </summary>
        public static IDictionary<byte, string> GetKnownIdCodePairs()
        {
            IDictionary<byte, string> dict = new Dictionary<byte, string>();

            dict[IdAuteur] = "auteur";
            dict[IdSerie] = "serie";
            dict[IdOeuvre] = "oeuvre";
            dict[IdActeurJuridique] = "acteurJuridique";
            dict[IdDepartementCommercial] = "departementCommercial";
            dict[IdDepartementEditorial] = "departementEditorial";
            dict[IdMarque] = "marque";
            dict[IdContact] = "contact";
            dict[IdUtilisateur] = "utilisateur";
            dict[IdEnregistrement] = "enregistrement";
            dict[IdPersonnePhysique] = "personnePhysique";
            dict[IdCollectivite] = "collectivite";
            dict[IdCongres] = "congres";
            // The code for `IdMatiereAutorite` is "matiere", not "matiereAutorite", so reversing a
            // code by name would not find this constant.
            dict[IdMatiereAutorite] = "matiere";
            dict[IdLot] = "lot";
            dict[IdMatiereChrono] = "matiereChrono";
            dict[IdMatiereGeo] = "matiereGeo";
            dict[IdMatiereNomCommun] = "matiereNomCommun";
            dict[IdMatiereOeuvre] = "matiereOeuvre";
            dict[IdMatiereSerie] = "matiereSerie";
            dict[IdImage] = "image";
            dict[IdTableDesMatieres] = "tableDesMatieres";
            dict[IdArgumentaire] = "argumentaire";
            dict[IdProduit] = "produit";
            dict[IdControleAction] = "controleAction";
            dict[IdTitreForme] = "titreForme";
            dict[IdExposition] = "exposition";
            dict[IdTypeControleAction] = "typeControleAction";
            dict[IdIsu] = "isu";
            dict[IdPanier] = "panier";
            dict[IdFichier] = "fichier";
            dict[IdMouvement] = "mouvement";
            dict[IdFichierObvoLio] = "fichierObvoLio";
            dict[IdMouvementObvoLio] = "mouvementObvoLio";
            // This code is all lower case, unlike the camel-case codes around it.
            dict[IdMatiereGenreForme] = "matieregenreforme";
            return dict;
        }
    }
}
