using System;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UserInterface.Isu
{
    public partial class ResultTreeView
    {
        /// <summary>
        /// TreeType values (e.g. data-bound one in object declaration) used for DataGridCell.Tag
        /// </summary>
        public const String TreeType_RechercheControle = "rechercheControle";
        /// <summary>
        /// Values are compared as exact strings, so any renaming must match wherever they are
        /// bound.
        /// </summary>
        public const String TreeType_LiaisonOeuvre = "liaisonOeuvre";
        public const String TreeType_RechercherOeuvre = "rechercherOeuvre";
        public const String TreeType_ReadOnly = "readOnly";

        /// <summary>
        /// Tag values mark which action a cell or button starts; they are kept as string constants
        /// so XAML and code share them.
        /// </summary>
        public const String Tag_CreateFromOeuvre = "createFromOeuvre";
        public const String Tag_ChangeLiaisonOeuvre = "changeLiaisonOeuvre";
        public const String Tag_CreateLiaisonOeuvre = "createLiaisonOeuvre";
        public const String Tag_CreateFromRevue = "createFromRevue";
        public const String Tag_LinkToEnregistrement = "linkToEnregistrement";

        /// <summary>
        /// The accented identifiers and values are matched character for character, including the
        /// accents.
        /// </summary>
        public const String Tag_RééditionEnregistrement = "rééditionEnregistrement";
        public const String Tag_CréerUnVolumeEnregistrement = "créerUnVolumeEnregistrement";
        public const String Tag_CopierAutreÉditionEnregistrement = "copierAutreÉditionEnregistrement";

        public String TreeType { get; set; }

        /// <summary>
        /// Quand on donne des favoris à remplir, on ne veut pas donner
        /// de champs qui soit issus d'une constellation à un bout ou à l'autre.
        /// Pour prendre un exemple dans les macrostructures : Species est issu d'une constellation avec les nouvelles notices (OPP/OS/OCT/OCC/AKA)
        /// tandis que Drames est issu d'un ensemble de zones booléenne.
        /// </summary>
        public bool OnlyOpp { get; set; }
        /// <summary>
        /// Mutually exclusive use with OnlyOpp is not enforced here; all three flags can be set
        /// together.
        /// </summary>
        public bool NoOpp { get; set; }
        public bool OnlyOs { get; set; }

        public ResultTreeView()
        {
            InitializeComponent();
        }
    }
}
