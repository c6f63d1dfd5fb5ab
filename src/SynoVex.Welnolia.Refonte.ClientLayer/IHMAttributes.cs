/*
 * Three enumerations, for text alignments, flow-content element kinds and flow attribute names.
 * This TextAlignment is declared in this namespace, so code that also imports a framework type of
 * that name must qualify one of them.
 */
namespace SynoVex.Welnolia.Refonte.ClientLayer
{
    public enum TextAlignment
	{
		Left,
		Right,
		Center,
		Justify,

	}

	public enum FlowElement
	{
		Paragraph,
		Italic,
		Underline,
		Span,
		Bold,
		Setter,
		StaticResource,
		Style,
		Run,
		Table,
		TableRowGroup,
		TableRow,
		TableCell,
		TableColumns,
		TableColumn,
		Hyperlink,
	}

	public enum FlowAttribute
	{
		/// <summary>
		/// Style is zero here but seven in FlowElement; the two enumerations do not share values.
		/// </summary>
		Style,
		FontFamily,
		Property,
		Value,
		TargetType,
		ColumnSpan,
		TextAlignment,
		Foreground,
		Margin,
		Width,
		TypographyVariants,
		BorderBrush,
		BorderThickness,
		Command,
		CommandParameter,
		Name,
		NavigateUri,
		ResourceKey,
	}
}
