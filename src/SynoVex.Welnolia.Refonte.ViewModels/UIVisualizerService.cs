/*
 * Static front for the registered IUIVisualizerService: every method resolves the service through
 * ViewModelBase.Resolve at call time and forwards its arguments. The Show family routes through
 * Show, which replaces one specific parser message with a fixed error. The Invoke family takes a
 * DispatcherPriority that is passed straight to the service and does no such replacement. The
 * class also turns optimistic-lock conflicts and query parse errors into error boxes, and exposes
 * the application dispatcher's Invoke and BeginInvoke.
 */
using System.Windows;
using System.Windows.Threading;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public static class UIVisualizerService
    {
        #region IUIVisualizerService members.

        public static WindowViewModel GetNamedWindow(string name, string key = null, double? width = null, double? height = null, bool restoreTopLeftOnly = false)
        {
            return ViewModelBase.Resolve<IUIVisualizerService>().GetNamedWindow(name, key, width, height, restoreTopLeftOnly);
        }

        public static bool? ShowDialog(string savedBoundsName, string title, string key, object dataContext, double? width = null, double? height = null)
        {
            return ViewModelBase.Resolve<IUIVisualizerService>().ShowDialog(savedBoundsName, title, key, dataContext, width, height);
        }

        /// <summary>
        /// message must not be null, since Contains is called on it. When it contains the text
        /// saying ';' is not allowed inside a line of a mention, the caller's kind, buttons, text
        /// and caption are all replaced by an OK error asking the user to remove the ';' from
        /// native mentions.
        /// </summary>
        public static MessageBoxReply Show(MessageBoxKind kind, MessageBoxReply reply, string message, string caption)
        {
            if (message.Contains("';' n'est pas permis à l'intérieur d'une ligne d'une mention"))
            {
                return ViewModelBase.Resolve<IUIVisualizerService>().Show(MessageBoxKind.Error, MessageBoxReply.OK, "Enregistrement impossible. Merci de retirer le ; des mentions natives", "Erreur de syntaxe");
            }

            return ViewModelBase.Resolve<IUIVisualizerService>().Show(kind, reply, message, caption);
        }

        /// <summary>
        /// Each of these helpers fixes the kind and goes through Show, so the substitution above
        /// applies here too.
        /// </summary>
        public static MessageBoxReply ShowInformation(MessageBoxReply reply, string message, string caption)
        {
            return Show(MessageBoxKind.Information, reply, message, caption);
        }

        public static MessageBoxReply ShowQuestion(MessageBoxReply reply, string message, string caption)
        {
            return Show(MessageBoxKind.Question, reply, message, caption);
        }

        public static MessageBoxReply ShowWarning(MessageBoxReply reply, string message, string caption)
        {
            return Show(MessageBoxKind.Warning, reply, message, caption);
        }

        public static MessageBoxReply ShowError(MessageBoxReply reply, string message, string caption)
        {
            return Show(MessageBoxKind.Error, reply, message, caption);
        }

        public static bool? InvokeDialog(string savedBoundsName, string title, string key, object dataContext, double? width = null, double? height = null, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
        {
            return ViewModelBase.Resolve<IUIVisualizerService>().InvokeDialog(savedBoundsName, title, key, dataContext, width, height, dispatcherPriority);
        }

        /// <summary>
        /// Unlike Show, this forwards the message unchanged.
        /// </summary>
        public static MessageBoxReply Invoke(MessageBoxKind kind, MessageBoxReply reply, string message, string caption, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
        {
            return ViewModelBase.Resolve<IUIVisualizerService>().Invoke(kind, reply, message, caption, dispatcherPriority);
        }

        /// <summary>
        /// These helpers fix the kind and go through Invoke, passing the given priority along.
        /// </summary>
        public static MessageBoxReply InvokeInformation(MessageBoxReply reply, string message, string caption, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
        {
            return Invoke(MessageBoxKind.Information, reply, message, caption, dispatcherPriority);
        }

        public static MessageBoxReply InvokeQuestion(MessageBoxReply reply, string message, string caption, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
        {
            return Invoke(MessageBoxKind.Question, reply, message, caption, dispatcherPriority);
        }

        public static MessageBoxReply InvokeWarning(MessageBoxReply reply, string message, string caption, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
        {
            return Invoke(MessageBoxKind.Warning, reply, message, caption, dispatcherPriority);
        }

        public static MessageBoxReply InvokeError(MessageBoxReply reply, string message, string caption, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
        {
            return Invoke(MessageBoxKind.Error, reply, message, caption, dispatcherPriority);
        }

        #endregion

        /// <summary>
        /// Builds a French message naming who changed the screen, then shows it as an OK error
        /// through ShowError.
        /// </summary>
        public static void ShowExceptionError(OptimisticLockViolationException olve, bool needsManualReload)
        {
            var message = new System.Text.StringBuilder("L'utilisateur ");
            // Blank name parts are left out. With UserName u, Prenom P and Nom N the text starts
            // L'utilisateur "u" (P N) a effectué; with only Nom it starts L'utilisateur (N) a
            // effectué; with none of them, L'utilisateur a effectué.
            if (!string.IsNullOrWhiteSpace(olve.UserName))
            {
                message.Append('"').Append(olve.UserName).Append("\" ");
            }
            if (!string.IsNullOrWhiteSpace(olve.Prenom))
            {
                message.Append('(').Append(olve.Prenom);
                if (!string.IsNullOrWhiteSpace(olve.Nom))
                {
                    message.Append(' ').Append(olve.Nom);
                }
                message.Append(") ");
            }
            else if (!string.IsNullOrWhiteSpace(olve.Nom))
            {
                message.Append('(').Append(olve.Nom).Append(") ");
            }
            
            message.Append("a effectué une ou plusieurs modifications dans cet écran. ");
            // needsManualReload chooses between telling the user to reopen the screen and
            // announcing that the current record will be reset automatically.
            if (needsManualReload)
	        {
                message.Append("Veuillez réinitialiser l'écran en cours et l'ouvrir de nouveau pour prendre en compte les modifications.");
	        }
	        else
	        {
		        message.Append("La fiche en cours sera réinitialisée automatiquement pour prendre en compte les modifications.");
	        }
	        
            // The title names GestionName, and adds the change time formatted with
            // FrenchCulture.CultureInfo when Quand has a value.
            var title = "L'écran \"" + olve.GestionName + "\" a été modifié";
            if (olve.Quand != null)
            {
                title += " le " + olve.Quand.Value.ToString(FrenchCulture.CultureInfo);
            }

            ShowError(MessageBoxReply.OK, message.ToString(), title);
        }
        
        /// <summary>
        /// Shows the parser message as an OK error under a fixed search-error caption; InvokeError
        /// below does the same through Invoke.
        /// </summary>
        public static void ShowError(QueryParserException qpe)
        {
            ShowError(MessageBoxReply.OK, qpe.Message, "Erreur de recherche");
        }

        public static void InvokeError(QueryParserException qpe)
        {
            InvokeError(MessageBoxReply.OK, qpe.Message, "Erreur de recherche");
        }

		/// <summary>
		/// Forwards to the service's dispatcher call with the given priority and arguments and
		/// returns the service's result; the BeginInvoke variant returns a DispatcherOperation
		/// instead.
		/// </summary>
		public static object ApplicationDispatcherInvoke(Delegate method, DispatcherPriority priority = DispatcherPriority.Normal, params object[] args)
		{
			return ViewModelBase.Resolve<IUIVisualizerService>().ApplicationDispatcherInvoke(method, priority, args);
		}

		public static DispatcherOperation ApplicationDispatcherBeginInvoke(Delegate method, DispatcherPriority priority = DispatcherPriority.Normal, params object[] args)
		{
			return ViewModelBase.Resolve<IUIVisualizerService>().ApplicationDispatcherBeginInvoke(method, priority, args);
		}
    }
}
