namespace SynoVex.Welnolia.Refonte.ViewModels {
    using System.Collections.Generic;

    using SynoVex.Utility.ViewModels;


    /// <summary>
    /// Holds a title and message list fixed at construction; the list is stored as passed, not
    /// copied.
    /// </summary>
    public class SimpleReportingViewModel : ViewModelBase {

        public SimpleReportingViewModel(string title, IList<string> messages) {
            Title = title;
            Messages = messages;
        }

        /// <summary>
        /// Gets the title to be displayed.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Gets the messages to be displayed.
        /// </summary>
        public IList<string> Messages{ get; private set; }

    }


}
