/*
 * Edits a life span stored as one Date string of the form birth-death. Each year may carry "?" for
 * uncertain and " av. J.-C." for before Christ, and "...." stands for an unknown death year. Date
 * and six part properties mirror each other: two years, two uncertainty flags and two BC flags. A
 * Date change is parsed into the parts, and any part change rebuilds Date. Two flags,
 * m_DateChanging and m_DatePartChanging, keep each direction from triggering the other. The key
 * handlers open a popup editor when the user types in the date box, and close it on Return or
 * Escape.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Interaction logic for PersonneDateEditor.xaml.
    /// </summary>
    public partial class PersonneDateEditor : UserControl
    {
        /// <summary>
        /// This suffix contains the same hyphen as Separator. OnDateChangedCallback therefore swaps
        /// it for a hyphen-free form before splitting.
        /// </summary>
        private const string AvantJCString = " av. J.-C.";
        private const string AnneeIncertaineString = "?";
        private static readonly string[] Separators = new string[] { Separator };
        /// <summary>
        /// m_DateChanging is true while part changes rebuild Date. m_DatePartChanging is true while
        /// a Date change is split into parts.
        /// </summary>
        private bool m_DateChanging;
        private bool m_DatePartChanging;
        /// <summary>
        /// Separators is initialised above this line but still gets "-", because const fields are
        /// compile-time constants and textual order does not apply to them.
        /// </summary>
        private const string Separator = "-";

        /// <summary>
        /// Date binds two-way by default, is journaled, cannot be animated, and defaults to the
        /// empty string.
        /// </summary>
        private static readonly DependencyProperty DateProperty =
            DependencyProperty.Register( "Date", typeof( string ), typeof( PersonneDateEditor ),
            new FrameworkPropertyMetadata( string.Empty,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault |
                FrameworkPropertyMetadataOptions.Journal, OnDateChangedCallback, null, true ) );
        /// <summary>
        /// All six part properties share OnDatePartChangedCallback, so changing any one of them
        /// rebuilds the whole Date.
        /// </summary>
        private static readonly DependencyProperty AnneeNaissanceProperty =
            DependencyProperty.Register( "AnneeNaissance", typeof( string ), typeof( PersonneDateEditor ),
                new PropertyMetadata( string.Empty, OnDatePartChangedCallback ) );
        private static readonly DependencyProperty AnneeMortProperty =
            DependencyProperty.Register( "AnneeMort", typeof( string ), typeof( PersonneDateEditor ),
                new PropertyMetadata( string.Empty, OnDatePartChangedCallback ) );
        private static readonly DependencyProperty AnneeNaissanceIncertaineProperty =
            DependencyProperty.Register( "AnneeNaissanceIncertaine", typeof( bool ), typeof( PersonneDateEditor ),
                new PropertyMetadata( false, OnDatePartChangedCallback ) );
        private static readonly DependencyProperty AnneeMortIncertaineProperty =
            DependencyProperty.Register( "AnneeMortIncertaine", typeof( bool ), typeof( PersonneDateEditor ),
                new PropertyMetadata( false, OnDatePartChangedCallback ) );
        private static readonly DependencyProperty AnneeNaissanceAvantJCProperty =
            DependencyProperty.Register( "AnneeNaissanceAvantJC", typeof( bool ), typeof( PersonneDateEditor ),
                new PropertyMetadata( false, OnDatePartChangedCallback ) );
        private static readonly DependencyProperty AnneeMortAvantJCProperty =
            DependencyProperty.Register( "AnneeMortAvantJC", typeof( bool ), typeof( PersonneDateEditor ),
                new PropertyMetadata( false, OnDatePartChangedCallback ) );

        public PersonneDateEditor()
        {
            this.InitializeComponent();
        }

        public string Date
        {
            get { return (string)this.GetValue( DateProperty ); }
            set { this.SetValue( DateProperty, value ); }
        }

        public string AnneeNaissance
        {
            get { return (string)this.GetValue( AnneeNaissanceProperty ); }
            set { this.SetValue( AnneeNaissanceProperty, value ); }
        }

        public bool AnneeNaissanceIncertaine
        {
            get { return (bool)this.GetValue( AnneeNaissanceIncertaineProperty ); }
            set { this.SetValue( AnneeNaissanceIncertaineProperty, value ); }
        }

        public bool AnneeNaissanceAvantJC
        {
            get { return (bool)this.GetValue( AnneeNaissanceAvantJCProperty ); }
            set { this.SetValue( AnneeNaissanceAvantJCProperty, value ); }
        }

        public string AnneeMort
        {
            get { return (string)this.GetValue( AnneeMortProperty ); }
            set { this.SetValue( AnneeMortProperty, value ); }
        }

        public bool AnneeMortIncertaine
        {
            get { return (bool)this.GetValue( AnneeMortIncertaineProperty ); }
            set { this.SetValue( AnneeMortIncertaineProperty, value ); }
        }

        public bool AnneeMortAvantJC
        {
            get { return (bool)this.GetValue( AnneeMortAvantJCProperty ); }
            set { this.SetValue( AnneeMortAvantJCProperty, value ); }
        }

        /// <summary>
        /// Splits one side of the range into a year, an uncertainty flag and a BC flag. The BC
        /// suffix is stripped before "?", so the expected order is year, "?", suffix: "430? av.
        /// J.-C." gives year "430", uncertain and BC. A blank part gives an empty year with both
        /// flags false. Any other remaining text becomes the year as it stands.
        /// </summary>
        private static void ParseDatePart( string part, out string year, out bool isUncertain, out bool isBeforeJC )
        {
            if ( part.IsNonWhiteSpace() )
            {
                part = part.Trim();

                if ( part.EndsWith( PersonneDateEditor.AvantJCString ) )
                {
                    isBeforeJC = true;
                    part = part.Substring( 0, part.Length - PersonneDateEditor.AvantJCString.Length ).TrimEnd();
                }
                else
                {
                    isBeforeJC = false;
                }

                // "?" is only recognised at the end once any BC suffix is gone. "430 av. J.-C.?"
                // therefore gives year "430 av. J.-C." with only the uncertain flag set.
                if ( part.EndsWith( PersonneDateEditor.AnneeIncertaineString ) )
                {
                    isUncertain = true;
                    part = part.Substring( 0, part.Length - PersonneDateEditor.AnneeIncertaineString.Length ).TrimEnd();
                }
                else
                {
                    isUncertain = false;
                }

                year = part;
            }
            else
            {
                year = string.Empty;
                isUncertain = isBeforeJC = false;
            }
        }

        private void OnDateChangedCallback( DependencyPropertyChangedEventArgs e )
        {
            if ( !this.m_DateChanging )
            {
                const string legacyBeforeJCSeparator = " av. J.C.";

                // Raised before the parts are set, so their callbacks do not rebuild Date from
                // half-updated parts.
                this.m_DatePartChanging = true;

                string date = (string)e.NewValue;
                // Example: "500 av. J.-C.-430? av. J.-C." becomes "500 av. J.C.-430? av. J.C.". It
                // splits into two parts, and each part is restored to the current suffix before
                // parsing. The result is birth 500 BC and death 430 BC, uncertain.
                string normalizedDate = date == null ? null : date.Replace( PersonneDateEditor.AvantJCString, legacyBeforeJCSeparator );

                string[] parts = string.IsNullOrEmpty( date ) ? null : normalizedDate.Split( PersonneDateEditor.Separators, StringSplitOptions.None );

                // Anything other than exactly one separator clears all six parts rather than
                // guessing. This covers a null or empty Date, no hyphen, or an extra hyphen such
                // as "-500-....", which splits into three parts.
                if ( parts == null || parts.Length != 2 )
                {
                    this.AnneeNaissance = this.AnneeMort = string.Empty;
                    this.AnneeNaissanceIncertaine = this.AnneeNaissanceAvantJC = this.AnneeMortIncertaine = this.AnneeMortAvantJC = false;
                }
                else
                {
                    string part;
                    bool isUncertain, isBeforeJC;

                    ParseDatePart( parts[0].Replace( legacyBeforeJCSeparator, PersonneDateEditor.AvantJCString ), out part, out isUncertain, out isBeforeJC );
                    this.AnneeNaissance = part;
                    this.AnneeNaissanceAvantJC = isBeforeJC;
                    this.AnneeNaissanceIncertaine = isUncertain;

                    ParseDatePart( parts[1].Replace( legacyBeforeJCSeparator, PersonneDateEditor.AvantJCString ), out part, out isUncertain, out isBeforeJC );
                    // "...." is the placeholder written for an unknown death year, so it maps back
                    // to an empty AnneeMort.
                    this.AnneeMort = part == "...." ? string.Empty : part;
                    this.AnneeMortAvantJC = isBeforeJC;
                    this.AnneeMortIncertaine = isUncertain;
                }

                this.m_DatePartChanging = false;
            }
        }

        private void OnDatePartChangedCallback( DependencyPropertyChangedEventArgs e )
        {
            // Skipped while a Date change is being split, so parsing never writes Date back.
            if ( !this.m_DatePartChanging )
            {
                // Raised so that writing Date below does not re-parse it into the very parts being
                // read.
                this.m_DateChanging = true;

                bool anneeNaissanceInformee = this.AnneeNaissance.IsNonWhiteSpace();
                bool anneeMortInformee = this.AnneeMort.IsNonWhiteSpace();

                // Flags count only when their year is filled in. For example, birth "1802" marked
                // uncertain with no death year gives "1802?-....", and the death flags are
                // ignored.
                if ( anneeNaissanceInformee || anneeMortInformee )
                {
                    const string avantJCSeparator = PersonneDateEditor.AvantJCString;

                    // Each side is written as year, then "?", then the BC suffix, which is the
                    // order ParseDatePart strips them in.
                    this.Date = string.Format( "{0}{1}{2}{3}{4}{5}{6}",
                        this.AnneeNaissance,
                            anneeNaissanceInformee && this.AnneeNaissanceIncertaine ? PersonneDateEditor.AnneeIncertaineString : string.Empty,
                            anneeNaissanceInformee && this.AnneeNaissanceAvantJC ? avantJCSeparator : string.Empty,
                        PersonneDateEditor.Separator,
                        anneeMortInformee ? this.AnneeMort : "....",
                            anneeMortInformee && this.AnneeMortIncertaine ? PersonneDateEditor.AnneeIncertaineString : string.Empty,
                            anneeMortInformee && this.AnneeMortAvantJC ? avantJCSeparator : string.Empty );
                }
                else
                {
                    // When both years are blank, Date becomes empty whatever the four flags say.
                    this.Date = string.Empty;
                }

                this.m_DateChanging = false;
            }
        }

        /// <summary>
        /// Static forwarders required by the property metadata. Each one calls the instance method
        /// of the same name on the owning editor.
        /// </summary>
        private static void OnDateChangedCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            ( (PersonneDateEditor)d ).OnDateChangedCallback( e );
        }

        private static void OnDatePartChangedCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            ( (PersonneDateEditor)d ).OnDatePartChangedCallback( e );
        }

        private void PART_DateBox_KeyDown( object sender, KeyEventArgs e )
        {
            // Any key except Return or Escape in the date box checks PART_EditorButton. Those two
            // keys are left to the box.
            if ( e.Key != Key.Return && e.Key != Key.Escape )
            {
                this.PART_EditorButton.IsChecked = true;
            }
        }

        private void PART_DateEditor_Opened( object sender, EventArgs e )
        {
            // Focus goes to the birth-year field when the editor opens, and back to the date box
            // when it closes.
            this.PART_AnneeNaissance.Focus();
        }

        private void PART_DateEditor_Closed( object sender, EventArgs e )
        {
            this.PART_DateBox.Focus();
        }

        private void PART_DateEditor_KeyDown( object sender, KeyEventArgs e )
        {
            switch ( e.Key )
            {
                // Return and Escape both close the editor. Marking them handled keeps them from
                // reaching elements further up.
                case Key.Return:
                case Key.Escape:
                    this.PART_DateEditor.IsOpen = false;
                    e.Handled = true;
                    break;
            }
        }
    }
}
