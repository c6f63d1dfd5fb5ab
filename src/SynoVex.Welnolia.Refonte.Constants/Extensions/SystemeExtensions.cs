/*
 * Casts the supplier enum to a byte id and maps each id to the supplier's text code. Every listed
 * member needs its own value, or Add throws ArgumentException while the class initialises. That
 * failure surfaces as TypeInitializationException on any later use of SystemeExtensions.
 */
using System.Collections.Generic;

using SynoVex.Welnolia.Refonte.Constants.Systeme;

namespace SynoVex.Welnolia.Refonte.Constants.Extensions
{
    public static class SystemeExtensions
    {
        /// <summary>
        /// Returns the supplier's enum value as a byte, the number the dictionary below is keyed
        /// on. Fournisseur.Pollen.GetId() and the same number held as a byte therefore index the
        /// map identically. A value above 255 would not survive the cast intact.
        /// </summary>
        public static byte GetId(this Fournisseur fournisseur)
        {
            return (byte) fournisseur;
        }

        /// <summary>
        /// The codes follow no single rule: some are lowerCamel (peterLang), some snake_case
        /// (dilicom_immateriel), and some keep the member's capitals (OLF, Ellipses). Scannériste
        /// keeps its accent while DeBorée loses it as deboree, so a new entry's code must be
        /// written out rather than derived from the member name. Dilicom entries use a dilicom_
        /// prefix, while PNB entries join the prefix without a separator (pnbEden). A supplier
        /// missing from the map makes the indexer throw KeyNotFoundException.
        /// </summary>
        public static readonly IDictionary<byte, string> FournisseurDict =
            new Dictionary<byte, string>
                {
                    {Fournisseur.Welnolia.GetId(), "welnolia"},
                    {Fournisseur.Scannériste.GetId(), "scannériste"},
                    {Fournisseur.Interforum.GetId(), "interforum"},
                    {Fournisseur.Combalance.GetId(), "combalance"},
                    {Fournisseur.ValueData.GetId(), "valueData"},
                    {Fournisseur.Hachette.GetId(), "hachette"},
                    {Fournisseur.Izibook.GetId(), "izibook"},
                    {Fournisseur.Eden.GetId(), "eden"},
                    {Fournisseur.DilicomImmateriel.GetId(), "dilicom_immateriel"},
                    {Fournisseur.DilicomIzneo.GetId(), "dilicom_izneo"},
                    {Fournisseur.PeterLang.GetId(), "peterLang"},
                    {Fournisseur.Volumen.GetId(), "volumen"},
                    {Fournisseur.DilicomHarmatheque.GetId(), "dilicom_harmatheque"},
                    {Fournisseur.MDS.GetId(), "mds"},
                    {Fournisseur.UnionDistribution.GetId(), "union_distribution"},
                    {Fournisseur.CapDiffusion.GetId(), "cap_diffusion"},
                    {Fournisseur.DGDiffusion.GetId(), "dg_diffusion"},
                    {Fournisseur.Pollen.GetId(), "pollen"},
                    {Fournisseur.HachetteLivre.GetId(), "hachetteLivre"},
                    {Fournisseur.BellesLettres.GetId(), "bellesLettres"},
                    {Fournisseur.Humensis.GetId(), "humensis"},
                    {Fournisseur.DeBorée.GetId(), "deboree"},
                    {Fournisseur.Makassar.GetId(), "makassar"},
                    {Fournisseur.Comete.GetId(), "comete"},
                    {Fournisseur.Sofedis.GetId(), "sofedis"},
                    {Fournisseur.HarmoniaMundi.GetId(), "harmoniaMundi"},
                    {Fournisseur.PNBDilicom.GetId(), "pnbDilicom"},
                    {Fournisseur.DilicomEditis.GetId(), "dilicom_editis"},
                    {Fournisseur.Pepex.GetId(), "pepex"},
                    {Fournisseur.NathanMM.GetId(), "nathan_mm"},
                    {Fournisseur.Afpud.GetId(), "afpud"},
                    {Fournisseur.Geodif.GetId(), "geodif"},
                    {Fournisseur.CDE.GetId(), "cde"},
                    {Fournisseur.PNBEden.GetId(), "pnbEden"},
                    {Fournisseur.PNBImmateriel.GetId(), "pnbImmateriel"},
                    {Fournisseur.PNBNumilog.GetId(), "pnbNumilog"},
                    {Fournisseur.CedCedif.GetId(), "cedCedif"},
                    {Fournisseur.Harmattan.GetId(), "harmattan"},
                    {Fournisseur.Lextenso.GetId(), "lextenso"},
                    {Fournisseur.Ellipses.GetId(), "Ellipses"},
                    {Fournisseur.H_champion.GetId(), "H_champion"},
                    {Fournisseur.Eni.GetId(), "Eni"},
                    {Fournisseur.Salvator.GetId(), "Salvator"},
                    {Fournisseur.Sofiadis.GetId(), "Sofiadis"},
                    {Fournisseur.HachettePOD.GetId(), "HachettePOD"},
                    {Fournisseur.HachetteOBVOLIO.GetId(), "HachetteOBVOLIO"},
                    {Fournisseur.Edilivre.GetId(), "Edilivre"},
                    {Fournisseur.HachetteColoPapet.GetId(), "HachetteColoPapet"},
                    {Fournisseur.InterforumColoPapet.GetId(), "InterforumColoPapet"},
                    {Fournisseur.OLF.GetId(), "OLF"},
                    {Fournisseur.LPE.GetId(), "LPE"},
                    {Fournisseur.BookOnDemand.GetId(), "BookOnDemand"},
                    {Fournisseur.DilicomOdileJacob.GetId(), "dilicom_odilejacob"},
                    {Fournisseur.CNL.GetId(), "CNL"},
                    {Fournisseur.ImmaterielPapier.GetId(), "ImmaterielPapier"},
                    {Fournisseur.IGN.GetId(), "IGN"},
                    {Fournisseur.Dilisco.GetId(), "Dilisco"},
                    {Fournisseur.Taschen.GetId(), "Taschen"},
                    {Fournisseur.CID.GetId(), "CID"},
                    {Fournisseur.BTLF.GetId(), "BTLF"},
                    {Fournisseur.Cyberscribe.GetId(), "Cyberscribe"},
                    {Fournisseur.Interart.GetId(), "Interart"}

                };
    }
}
