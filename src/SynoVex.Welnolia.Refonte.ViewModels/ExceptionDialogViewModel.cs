/*
 * Formats an exception and every inner exception as type and message lines, then shows that text
 * in a dialog through the application dispatcher. When a static reporter is set, it receives the
 * title and exception first.
 */
using System;
using System.Windows.Threading;
using System.Text;

using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;



namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class ExceptionDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Optional hook shared by every caller; null means no reporting.
        /// </summary>
        public static ExceptionReporterDelegate ExceptionReporter;

	    public string AsString { get; private set; }

        public delegate void ExceptionReporterDelegate(string title, Exception e);

        private ExceptionDialogViewModel(Exception exception)
        {
            var stringBuilder = new StringBuilder();
            // One block per level of the InnerException chain, outermost first.
            while (exception != null)
            {
                stringBuilder
                    .Append("Exception type: ")
                    .AppendLine(exception.GetType().FullName);

                stringBuilder
                    .Append("Exception message: ")
                    .AppendLine(exception.Message);

                stringBuilder.AppendLine();

                exception = exception.InnerException;
            }
            stringBuilder.AppendLine();

            AsString = stringBuilder.ToString();
        }

        public static void ShowDialog(Exception exception)
        {
            ShowDialog(null, exception);
        }

        public static void ShowDialog(string title, Exception exception)
        {
            if (ExceptionReporter != null)
            {
                ExceptionReporter(title, exception);
            }

            // Sent through the application dispatcher so callers on any thread can show the
            // dialog; a null title becomes "Erreur d'exécution".
            UIVisualizerService.ApplicationDispatcherInvoke(
                new Action(() => new ExceptionDialogViewModel(exception).ExecuteDialog(
                    "ExceptionDialog", "ExceptionDialogWindow",
                    title ?? "Erreur d'exécution")));
        }
    }
}
