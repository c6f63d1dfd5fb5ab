/*
 * Plain settable container, without serialization attributes, that gathers the facts checked for
 * one record of an ISU: its links, title form codes, indexing lists, article category, unit count,
 * completeness level, digital flag and event type ids. The constructor sets nothing, so every list
 * property starts null and each number starts at 0 until a caller fills it.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement
{
    public class CheckUO
    {
        public CheckUO()
        {
        }

        public int IdISU { get; set; }
        public int IdEnregistrement { get; set; }
        public bool IsOeuvre { get; set; }
        public bool IsProduit { get; set; }
        public bool IsTitresContenus { get; set; }
        public List<byte> TitreDeForme { get; set; }
        public bool IsCategorieCongres { get; set; }
        public bool IsNotMentionEdition { get; set; }
        public string Theme { get; set; }
        public List<string> GenreList { get; set; }
        public List<string> DeweyList { get; set; }
        public List<string> Public { get; set; }
        public bool IsCategorieArticleRev { get; set; }
        public string CategorieArticle { get; set; }
        public int NbUnites { get; set; }
        public int ActeurJuridique { get; set; }
        public bool IsNiveauCompletude { get; set; }
        public string NiveauCompletude { get; set; }
        public bool IsNumerique { get; set; }
        public List<byte> IdTypeEvenementList { get; set; }
    }
}
