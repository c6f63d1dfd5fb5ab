namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
  /// <summary>Most keyword and heading links a work takes (values guessed: the record's limit of 5).</summary>
  public static class ParentTypes
  {
    public const int LienOeuvreLexique = 5;
    public const int OeuvreVedette = 5;
  }
}
