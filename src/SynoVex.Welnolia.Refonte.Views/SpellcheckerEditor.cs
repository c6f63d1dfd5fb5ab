/*
 * Extends the marker editor into a text box capped at 400 characters that sends its text to the
 * spellchecker taken from the DataContext and colors the errors that spellchecker reports. The
 * Content dependency property and the editor document are kept in step in both directions: a
 * Content value set from outside rebuilds the document, while TextParsed writes the text back
 * under a guard flag. ParseText stores the last XML result and turns its errors into markers. The
 * context menu handler reads that stored result to offer replacements, an add-to-dictionary entry
 * and the clipboard commands. A second class supplies an automation peer that exposes a selected
 * tab's content as children.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.UIControls.AvalonEdit;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;
using System.Windows;
using System.Xml.Linq;
using ICSharpCode.AvalonEdit.Highlighting;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using ICSharpCode.AvalonEdit.Editing;

namespace SynoVex.Welnolia.Refonte.Views
{
    public class SpellcheckerEditor : SynoVex.Welnolia.Refonte.UIControls.AvalonEdit.MarkerEditor
    {
        /// <summary>
        /// The character cap is enforced in four ways: typed text that would pass it is refused,
        /// inserted text beyond it is trimmed, the overflow is highlighted, and errors starting
        /// past it are ignored.
        /// </summary>
        private const int MaxLength = 400;

        public string Content
        {
            get { return (string)GetValue(ContentProperty); }
            set { this.SetValue(ContentProperty, value); }
        }
        /// <summary>
        /// Binds two-way by default, so text pushed back through TextParsed reaches the binding
        /// source; the default value is null, which gives an empty document.
        /// </summary>
        public readonly static DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(string), typeof(SpellcheckerEditor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, Content_PropertyChanged));
        /// <summary>
        /// Static callback required by the registration; it only forwards the old and new values to
        /// the instance handler.
        /// </summary>
        private static void Content_PropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var target = dependencyObject as SpellcheckerEditor;
            if (target == null)
                return;

            target.Content_PropertyChanged(dependencyPropertyChangedEventArgs.OldValue, dependencyPropertyChangedEventArgs.NewValue);
        }
        /// <summary>
        /// Set only while TextParsed writes Content itself, so that write does not rebuild the
        /// document it came from.
        /// </summary>
        private bool m_IsLocalChange;
        /// <summary>
        /// Replaces the document with a new one built from the incoming string, with null becoming
        /// empty. The Changed handler is moved from the old document to the new one, so only the
        /// current document is trimmed to the cap.
        /// </summary>
        private void Content_PropertyChanged(object oldValue, object newValue)
        {
            if (m_IsLocalChange)
                return;

            var txt = newValue as string;

            if (this.Document != null)
                this.Document.Changed -= Document_Changed;

            if (txt == null)
                txt = string.Empty;

            this.Document = new TextDocument(txt);
            this.Document.Changed += Document_Changed;
        }

    /// <summary>
    /// Registered read-only, so only this class can set it, through the key; IsValidated2 holds the
    /// same value but can also be set from outside.
    /// </summary>
    private static readonly DependencyPropertyKey IsValidatedPropertyKey =
   DependencyProperty.RegisterReadOnly(
        "IsValidated",
        typeof(bool),
        typeof(SpellcheckerEditor),
        new PropertyMetadata(false));

        // Propriété accessible en lecture seule
        public static readonly DependencyProperty IsValidatedProperty = IsValidatedPropertyKey.DependencyProperty;

        public bool IsValidated
        {
            get { return (bool)GetValue(IsValidatedProperty); }
            private set { SetValue(IsValidatedPropertyKey, value); }
        }

        // Propriété accessible en lecture/écriture
        public static readonly DependencyProperty IsValidated2Property = DependencyProperty.Register("IsValidated2", typeof(bool), typeof(SpellcheckerEditor), new UIPropertyMetadata(false));
        public bool IsValidated2
        {
            get { return (bool)GetValue(IsValidated2Property); }
            set { SetValue(IsValidated2Property, value); }
        }


        /// <summary>
        /// EndErrorColor is used as the background of the overflow marker; the other three colors
        /// are used as error marker colors.
        /// </summary>
        private static readonly Color SpellErrorColor = Color.FromRgb(255, 0, 0);
        private static readonly Color GrammarErrorColor = Color.FromRgb(0, 192, 0);
        private static readonly Color TypoErrorColor = Color.FromRgb(0, 0, 192);
        private static readonly Color EndErrorColor = Color.FromRgb(192, 192, 0);

        /// <summary>
        /// The handlers are attached to TextArea because right clicks, menu opening and typed input
        /// are raised by the inner text area.
        /// </summary>
        public SpellcheckerEditor()
        {
            this.TextChanged += new EventHandler(SpellcheckerEditor_TextChanged);
            DataContextChanged += new DependencyPropertyChangedEventHandler(SpellcheckerEditor_DataContextChanged);

            TextArea.MouseRightButtonDown += new MouseButtonEventHandler(TextArea_MouseRightButtonDown);
            TextArea.ContextMenuOpening += new ContextMenuEventHandler(TextArea_ContextMenuOpening);
            TextArea.TextEntering += new TextCompositionEventHandler(TextArea_TextEntering);
        }
        private void Document_Changed(object sender, DocumentChangeEventArgs e)
        {
            // Counts how many of the inserted characters exceed the 400 cap after any change, paste
            // or programmatic edit included; zero or less means nothing to trim.
            int tooLong = Math.Min(this.Document.Text.Length - MaxLength, e.InsertionLength);
            if (tooLong > 0)
            {
                // The removal is queued on the dispatcher rather than done inside the handler, so
                // it runs after the current change has completed. For example, 10 characters
                // inserted at offset 100 that leave 405 in total give tooLong 5, so the 5
                // characters at offsets 105 to 109, the tail of the insertion, are removed.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Document.Remove(e.Offset + e.InsertionLength - tooLong, tooLong);
                }));
            }
        }

        /// <summary>
        /// Forwards to the handler that builds the spelling menu.
        /// </summary>
        private void TextArea_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            this.SpellcheckerEditor_ContextMenuOpening(sender, e);
        }
        /// <summary>
        /// Moves the caret to the right-clicked point before the menu opens; a click that maps to
        /// no text position leaves the caret where it was.
        /// </summary>
        private void TextArea_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var pos = this.GetPositionFromPoint(e.GetPosition(this));
            if (pos != null)
                this.TextArea.Caret.Position = pos.Value;
        }
        /// <summary>
        /// Cancels typed input when the document length plus the new text would exceed the cap: 399
        /// characters plus "ab" gives 401, and the keystroke is dropped. Inserts that do not pass
        /// through this event are trimmed afterwards in Document_Changed.
        /// </summary>
        private void TextArea_TextEntering(object sender, TextCompositionEventArgs e)
        {
            if (this.Document != null && e.Text.Length + this.Document.Text.Length > MaxLength)
                e.Handled = true;
        }
        /// <summary>
        /// The new DataContext is cast directly to the spellchecker interface; a null DataContext
        /// leaves no spellchecker, and ParseText then returns null.
        /// </summary>
        private void SpellcheckerEditor_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            m_BoundSpellchecker = (IBoundSpellchecker)e.NewValue;
        }
        /// <summary>
        /// Any text change clears both validation flags until the next parse. The view model's
        /// change flag is set to true only when the text differs ordinally from the stored summary,
        /// with null treated as empty; this handler never sets the flag back to false.
        /// </summary>
        private void SpellcheckerEditor_TextChanged(object sender, EventArgs e)
        {
            this.IsValidated = this.IsValidated2 = false;
            var vm = DataContext as ResumeNotesViewModel;
            if (vm != null)
            {
                var ResumeOriginal = vm.Resume;
                if (ResumeOriginal == null)
                {
                    ResumeOriginal = string.Empty;
                }
                var description = this.Text;
                if (description == null)
                {
                    description = string.Empty;
                }
                if (!string.Equals(ResumeOriginal, description, StringComparison.Ordinal))
                {
                    vm.IsChanged = true;
                }
            }
        }
        /// <summary>
        /// Root of the last spellcheck XML result. It is reset on each parse and read by the
        /// context menu to find the error under the cursor; null means there is no usable result.
        /// </summary>
        private XElement m_XLastCheck;
        /// <summary>
        /// The menu is rebuilt each time it opens. Without a stored result or a document, or when
        /// the click maps to no text position, the menu stays null and none is shown.
        /// </summary>
        private void SpellcheckerEditor_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            this.ContextMenu = null;

            if (m_XLastCheck == null || this.Document == null)
                return;

            var pos = this.TextArea.TextView.GetPosition(new Point(e.CursorLeft, e.CursorTop));
            if (!pos.HasValue)
                return;

            this.ContextMenu = new ContextMenu();
            var offset = this.Document.GetOffset(pos.Value.Line, pos.Value.Column);

            // Only the first error whose range holds the offset is used; found stops the sentence
            // loop once that error is handled.
            bool found = false;
            foreach (var sentenceElement in m_XLastCheck.Element("sentences").Elements())
            {
                foreach (var errorElement in sentenceElement.Element("errors").Elements())
                {
                    var start = int.Parse((string)errorElement.Attribute("start") ?? "-1");
                    var end = int.Parse((string)errorElement.Attribute("end") ?? "-1");
                    var type = (string)errorElement.Attribute("type") ?? "";

                    // The range is inclusive at both ends, so with start 10 and end 15, a click at
                    // offset 15, just after the word, still matches.
                    if (offset >= start && offset <= end)
                    {
                        var posi = start;
                        var len = end - start;
                        // An error beginning past the cap leaves the inner loop, so later errors
                        // of this sentence are not checked, but the next sentence is.
                        if (start > MaxLength)
                            break;
                        var isFirst = true;
                        if (errorElement.Element("alternatives") != null)
                        {
                            foreach (var alternativeElement in errorElement.Element("alternatives").Elements())
                            {
                                // For spelling errors, the first alternative is skipped and not
                                // offered.
                                if (type == "spell" & isFirst)
                                {
                                    isFirst = false;
                                    continue;
                                }

                                var mi = new MenuItem() { Header = alternativeElement.Value, FontWeight = FontWeights.Bold };
                                // Each suggestion carries the error's start and length, so
                                // Item_Click knows which range to replace.
                                var tupl = new Tuple<int, int>(posi, len);
                                mi.Tag = tupl;
                                mi.Click += Item_Click;

                                this.ContextMenu.Items.Add(mi);

                            } // fin foreach (alternative).
                        }
                        else
                        {
                            // Shown only when the error has no alternatives element at all; an
                            // empty element adds no items.
                            var mi = new MenuItem() { Header = "Pas de proposition", IsEnabled = false };
                            this.ContextMenu.Items.Add(mi);
                        }

                        // Dictionary entries are offered only when the spellchecker grants that
                        // right; the separator is added only if suggestions come before it.
                        if (m_BoundSpellchecker.HasDictionnaireOrthographiqueHabilitation)
                        {
                            // sépare menu contextuel des opérations standard.
                            if (this.ContextMenu.Items.Count > 0)
                            {
                                this.ContextMenu.Items.Add(new Separator());
                            }

                            if (type == "spell")
                            {
                                var mi = new MenuItem() { Header = "_Ajouter au dictionnaire" };

                                // Avec ICSharpCode, il faut mettre à jour le tag avant chaque ouverture du menu car la position peut changer.
                                mi.Tag = this.Document.GetText(posi, len);
                                mi.Click += AddToDictionary_Click;
                                this.ContextMenu.Items.Add(mi);
                            }
                        }
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            } // fin foreach (sentence).

            // Palliatif possibilité couper, coller, copier.
            if (this.ContextMenu.Items.Count > 0)
            {
                this.ContextMenu.Items.Add(new Separator());
            }
            // The clipboard commands are added whenever the menu was created, even when no error
            // lies under the cursor.
            this.ContextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Cut });
            this.ContextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Copy });
            this.ContextMenu.Items.Add(new MenuItem { Command = ApplicationCommands.Paste });
        }
        /// <summary>
        /// Replaces the error range recorded in the tag with the suggestion text. It then calls
        /// TextParsed directly, so Content and the validation flags follow the edit.
        /// </summary>
        private void Item_Click(object sender, RoutedEventArgs e)
        {
            var mi = sender as MenuItem;
            if (mi == null)
                return;

            var tupl = mi.Tag as Tuple<int, int>;
            this.Document.Replace(tupl.Item1, tupl.Item2, mi.Header.ToString());
            this.TextParsed();
        }
        /// <summary>
        /// Sends the word captured when the menu opened to the spellchecker's dictionary; nothing
        /// happens without a bound spellchecker.
        /// </summary>
        private void AddToDictionary_Click(object sender, RoutedEventArgs e)
        {
            var mi = sender as MenuItem;
            if (mi == null)
                return;

            var text = mi.Tag as string;

            if (m_BoundSpellchecker == null)
                return;

            m_BoundSpellchecker.AddWordToDictionary(text);

            // Refresh après le clic car à ce moment là les données vont apparaître en couleur "clean" (et plus en rouge).
            this.Refresh();
        }
        /// <summary>
        /// Returns null when there is no text or no spellchecker, and an empty list when the result
        /// is empty or is not valid XML. Otherwise it returns one marker per error that has both
        /// offsets. The result is read as sentences holding errors, each error having type, start
        /// and end attributes and a message element.
        /// </summary>
        protected override System.Collections.Generic.List<Marker> ParseText(ITextSource textSource)
        {
            if (textSource == null || string.IsNullOrEmpty(textSource.Text))
                return null;
            if (m_BoundSpellchecker == null)
                return null;

            var markerList = new List<Marker>();

            // Cleared first, so a failed check leaves no stale result for the context menu.
            m_XLastCheck = null;
            var result = m_BoundSpellchecker.Spellcheck(textSource.Text);

            if (string.IsNullOrEmpty(result))
                return markerList;

            // Copie le résultat en local...
            try
            {
                m_XLastCheck = XElement.Parse(result);
            }
            catch (Exception)
            {
                return markerList;
            }

            // Transforme les <error> en markers AvalonEdit...
            foreach (var sentenceElement in m_XLastCheck.Element("sentences").Elements())
            {
                foreach (var errorElement in sentenceElement.Element("errors").Elements())
                {
                    var type = (string)errorElement.Attribute("type") ?? "";
                    // A missing start or end becomes -1, and such an error gets no marker.
                    var start = int.Parse((string)errorElement.Attribute("start") ?? "-1");

                    // An error past the cap ends this sentence's loop; the next sentence is still
                    // read.
                    if (start > MaxLength)
                        break;

                    var end = int.Parse((string)errorElement.Attribute("end") ?? "-1");
                    var message = errorElement.Element("message").Value;
                    var marker = new Marker();
                    // Spelling errors are red and grammar errors green; any other type, including
                    // a missing one, is blue.
                    if (type == "spell")
                    {
                        marker.MarkerColor = SpellErrorColor;
                    }
                    else
                        if (type == "grammar")
                    {
                        marker.MarkerColor = GrammarErrorColor;
                    }
                    else
                    {
                        marker.MarkerColor = TypoErrorColor;
                    }

                    if (start != -1 && end != -1)
                    {
                        marker.Offset = start;
                        // End is exclusive here: start 10 and end 15 mark 5 characters from offset
                        // 10.
                        marker.Length = end - start;
                        marker.Message = message;
                        markerList.Add(marker);
                    }
                }
            } // fin foreach (sentence).

            // The overflow gets a background marker instead of a text color; for 420 characters it
            // covers offsets 400 to 419, a length of 20.
            if (textSource.Text.Length > MaxLength)
            {
                var marker = new Marker();
                marker.BackgroundColor = EndErrorColor;
                marker.Offset = MaxLength;
                marker.Length = textSource.Text.Length - MaxLength;
                marker.Message = "Texte trop long";
                markerList.Add(marker);
            }

            return markerList;
        }
        /// <summary>
        /// Writes the text into Content under the local-change flag, so Content_PropertyChanged
        /// returns early and the document is not replaced. It then marks the text as validated.
        /// </summary>
        protected override void TextParsed()
        {
            m_IsLocalChange = true;
            this.Content = this.Text;
            m_IsLocalChange = false;

            this.IsValidated = this.IsValidated2 = true;
        }

        // *****************************************************************************
        // Spellcheck
        private IBoundSpellchecker m_BoundSpellchecker;
    }

    /// <summary>
    /// Automation peer for tab items that reports its own class name. For the selected tab, it also
    /// adds the automation children of the owner control's content presenter for that tab.
    /// </summary>
    public class TabItemExAutomationPeer : System.Windows.Automation.Peers.TabItemAutomationPeer
    {
        private TabItem m_TabItem;
        public TabItemExAutomationPeer(TabItem tabItem, TabControlExAutomationPeer tabControlExAutomationPeer)
            : base(tabItem, tabControlExAutomationPeer)
        {
            m_TabItem = tabItem;
        }
        protected override string GetClassNameCore()
        {
            return "TabItemEx";
        }
        /// <summary>
        /// Starts from the base children. When the tab is selected and its content presenter is
        /// found, that presenter's children are appended, or used alone if the base returned none.
        /// </summary>
        protected override System.Collections.Generic.List<System.Windows.Automation.Peers.AutomationPeer> GetChildrenCore()
        {
            var childPeers = base.GetChildrenCore();

            if (m_TabItem != null && m_TabItem.IsSelected)
            {
                // The owner is cast directly to TabControlEx, so this peer expects to belong to
                // that control.
                var contentPresenter = ((TabControlEx)this.ItemsControlAutomationPeer.Owner).FindChildContentPresenter(m_TabItem);
                if (contentPresenter != null)
                {
                    var peer = new System.Windows.Automation.Peers.FrameworkElementAutomationPeer(contentPresenter);
                    var childrenPeers = peer.GetChildren();
                    if (childrenPeers != null)
                    {
                        if (childPeers == null)
                        {
                            childPeers = childrenPeers;
                        }
                        else
                        {
                            childPeers.AddRange(childrenPeers);
                        }
                    }
                }
            }
            return childPeers;
        }
    }
}
