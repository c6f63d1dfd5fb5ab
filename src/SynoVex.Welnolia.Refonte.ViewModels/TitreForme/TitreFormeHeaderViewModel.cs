/*
 * Turns a TitreFormeData into two header strings, computed once in the constructor. The left text
 * holds the display labels for the category and state codes, looked up through the
 * InstanceData.Instance tables and joined by " - ". The right text holds the NoCalipse value
 * written as a name/value pair. The data object is kept in Data.
 */
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.TitreForme;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.TitreForme
{
    /// <summary>
    /// Displays the header information of a FicheTitreForme.
    /// </summary>
    public class TitreFormeHeaderViewModel : ViewModelBase
    {
	/// <summary>
	/// Constructor.
	/// </summary>
        public TitreFormeHeaderViewModel(TitreFormeData titreFormeData)
        {
            this.Data = titreFormeData;

            NameValueStringBuilder builder = new NameValueStringBuilder() { Separator = " - ", NameValueSeparator = ": " };
            // Categorie and Etat hold codes, so they are converted to display labels before being
            // added.
            builder.AppendValueIf(InstanceData.Instance.TitreForme.CategorieData.GetLibelle(this.Data.Categorie));
            builder.AppendValueIf(InstanceData.Instance.Global.EtatData.GetLibelle(this.Data.Etat));
            this.HeaderBottomLeft = builder.ToString();

            // The same builder is cleared and reused for the right-hand text, so the left-hand
            // content is not repeated there.
            builder.Clear();
            // The label is joined to its value by the NameValueSeparator, giving "N°Calipse: "
            // followed by the value.
            builder.AppendNameValueIf("N°Calipse", this.Data.NoCalipse);
            this.HeaderBottomRight = builder.ToString();
        }

        /// <summary>
        /// Gets the TitreForme data.
        /// </summary>
        public TitreFormeData Data { get; private set; }

        public string HeaderBottomLeft { get; private set; }

        public string HeaderBottomRight { get; private set; }
    }
}
