/*
 * Supplies the column definitions for a search grid as static properties, each getter building and
 * returning a new ColumnDefinition with a resource key, a display name and two flags, IsVisible
 * and CanBeInvisible. Because every access creates a fresh object, a caller that changes one
 * returned instance does not change what the next access returns, so any per-grid column state
 * must live on the returned objects. Every resource key is "RechercheDouchageColumn." followed by
 * the property's own name, accents included. The class holds no state and needs no call order.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
  /// <summary>
  /// Adding a column means adding a property here whose resource key follows the same
  /// prefix-plus-property-name pattern as the others.
  /// </summary>
  public static class RechercheDouchageColumn
  {
    /// <summary>
    /// EAN and FluxAuto are the only columns here that set IsVisible true together with
    /// CanBeInvisible false.
    /// </summary>
    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition EAN
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.EAN", Name = "EAN", IsVisible = true, CanBeInvisible = false }; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition Flux
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.Flux", Name = "Flux", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition Titre
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.Titre", Name = "Titre", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition Marque
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.Marque", Name = "Marque", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition Distributeur
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.Distributeur", Name = "Distributeur", IsVisible = true, CanBeInvisible = true}; }
    }
    /// <summary>
    /// CodesDistributeur sets IsVisible false and CanBeInvisible false; its display name "Codes
    /// Distributeur" contains a space that the property name and resource key lack.
    /// </summary>
    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition CodesDistributeur
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.CodesDistributeur", Name = "Codes Distributeur", IsVisible = false, CanBeInvisible = false}; }
    }

    /// <summary>
    /// SuiviPar and CodesDistributeur are the only columns that set IsVisible false; unlike
    /// CodesDistributeur, this one sets CanBeInvisible true.
    /// </summary>
    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition SuiviPar
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.SuiviPar", Name = "Suivi par", IsVisible = false, CanBeInvisible = true}; }
    }
    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition Source
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.Source", Name = "Source", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition DateParution
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.DateParution", Name = "Date parution", IsVisible = true, CanBeInvisible = true}; }
    }

    /// <summary>
    /// The resource key keeps the accented property name "Disponibilité" while the display name is
    /// the short form "Disp.", so code matching on Name must use "Disp.".
    /// </summary>
    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition Disponibilité
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.Disponibilité", Name = "Disp.", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition Collection
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.Collection", Name = "Collection", IsVisible = true, CanBeInvisible = true}; }
    }

    /// <summary>
    /// Key and display name diverge here: the key ends in "PrixTTC" while Name is just "Prix".
    /// </summary>
    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition PrixTTC
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.PrixTTC", Name = "Prix", IsVisible = true, CanBeInvisible = true }; }
    }

    /// <summary>
    /// The key keeps the accent ("Complétude") but Name is written without it ("Completude"), so a
    /// lookup by Name must use the unaccented spelling.
    /// </summary>
    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition Complétude
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.Complétude", Name = "Completude", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition LotOuvert
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.LotOuvert", Name = "Lot ouvert", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition LivreEnMain
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.LivreEnMain", Name = "Livre en main", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition  Couverture
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.Couverture", Name = "Couverture", IsVisible = true, CanBeInvisible = true}; }
    }

    /// <summary>
    /// Name is "4eme" while the key ends in "QuatrièmeCouverture", so the displayed name and the
    /// key share no text.
    /// </summary>
    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition QuatrièmeCouverture
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.QuatrièmeCouverture", Name = "4eme", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition TDM
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.TDM", Name = "TDM", IsVisible = true, CanBeInvisible = true}; }
    }

    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition  CRE
    {
      get { return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition { ResourceKey = "RechercheDouchageColumn.CRE", Name = "CRE", IsVisible = true, CanBeInvisible = true}; }
    }

    /// <summary>
    /// Written with an explicit constructor call and a multi-line initializer, but it sets the same
    /// four members as the one-line getters above; it is one of two columns, with EAN, that set
    /// CanBeInvisible false while IsVisible is true.
    /// </summary>
    public static SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition FluxAuto
    {
      get
      {
        return new SynoVex.Utility.ViewModels.GridColumns.ColumnDefinition()
        {
          ResourceKey = "RechercheDouchageColumn.FluxAuto",
          Name = "FluxAuto",
          IsVisible = true,
          CanBeInvisible = false
        };
      }
    }

  }
}
