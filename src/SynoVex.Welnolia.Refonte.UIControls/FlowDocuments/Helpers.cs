using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    /// Shared steps of the bindable flow-document elements.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Binds the element's DataContext to that of the nearest FrameworkElement above it, so a
        /// change of context reaches the element through its own binding rather than through
        /// inheritance, which would modify the content while it is being walked.
        /// </summary>
        internal static void FixupDataContext(FrameworkContentElement element)
        {
            element.SetBinding(FrameworkContentElement.DataContextProperty,
                new Binding("DataContext") { RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(FrameworkElement), 1) });
        }

        /// <summary>
        /// The template's content, which must be a Fragment (its content is taken) or a TextBlock
        /// (its only inline, or a paragraph of all of them).
        /// </summary>
        internal static FrameworkContentElement LoadDataTemplate(DataTemplate dataTemplate)
        {
            var content = dataTemplate.LoadContent();
            var fragment = content as Fragment;
            if (fragment != null)
                return fragment.Content;
            var textBlock = content as TextBlock;
            if (textBlock == null)
                throw new InvalidOperationException("The data template must hold a Fragment or a TextBlock.");
            if (textBlock.Inlines.Count == 1)
                return textBlock.Inlines.FirstInline;
            var paragraph = new Paragraph();
            // Adding an inline to the paragraph takes it out of the TextBlock.
            while (textBlock.Inlines.FirstInline != null)
                paragraph.Inlines.Add(textBlock.Inlines.FirstInline);
            return paragraph;
        }

        /// <summary>
        /// A block showing data: a block as it is, an inline or a binding (on dataContext) in a
        /// paragraph, anything else as its text.
        /// </summary>
        internal static Block ConvertToBlock(object dataContext, object data)
        {
            if (data is Block)
                return (Block)data;
            if (data is Inline)
                return new Paragraph((Inline)data);
            if (data is BindingBase)
            {
                var run = new BindableRun { DataContext = dataContext };
                run.SetBinding(BindableRun.BoundTextProperty, (BindingBase)data);
                return new Paragraph(run);
            }
            return new Paragraph(new Run(data == null ? string.Empty : data.ToString()));
        }

        /// <summary>
        /// Takes the block out of the collection that holds it, if any.
        /// </summary>
        internal static void Remove(Block block)
        {
            if (block.SiblingBlocks != null)
                block.SiblingBlocks.Remove(block);
        }
    }
}
