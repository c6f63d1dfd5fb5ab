/*
 * Shows a view model as a modal dialog through the IUIVisualizerService registered in
 * ViewModelBase.ServiceProvider. When the view model implements IEditableObject, changes are
 * committed only on a true dialog result and rolled back otherwise.
 */
using System;
using System.ComponentModel;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Utility.ViewModels
{
    public static class ViewModelExtensions
    {
        /// <summary>
        /// BeginEdit runs before the dialog opens, so a cancelled dialog can restore the state
        /// captured at that point.
        /// </summary>
        public static bool? ExecuteDialog(string savedBoundsName, string key, object viewModel, string title, double? width, double? height)
        {
            var editableObject = viewModel as IEditableObject;

            if (editableObject != null)
            {
                editableObject.BeginEdit();
            }

            bool? result = GetUIVisualizerService().ShowDialog(savedBoundsName, title, key, viewModel, width, height);

            if (editableObject != null)
            {
                // Only an explicit true commits. Both false and a null result, such as a dialog
                // closed without a result, lead to CancelEdit.
                if (result.HasValue && result.Value)
                {
                    editableObject.EndEdit();
                }
                else
                {
                    editableObject.CancelEdit();
                }
            }

            return result;
        }

        /// <summary>
        /// Extension form for view models. Width and height default to null and are passed to the
        /// service unchanged.
        /// </summary>
        public static bool? ExecuteDialog(this ViewModelBase viewModel, string savedBoundsName, string key, string title, double? width = null, double? height = null)
        {
            return ExecuteDialog(savedBoundsName, key, viewModel, title, width, height);
        }

        public static void EndDialog(this ViewModelBase viewModel, bool value)
        {
            GetUIVisualizerService().EndDialog(viewModel, value);
        }

        /// <summary>
        /// Shorthand that closes the dialog with a true result, which commits pending edits in
        /// ExecuteDialog.
        /// </summary>
        public static void EndDialog(this ViewModelBase viewModel)
        {
            GetUIVisualizerService().EndDialog(viewModel, true);
        }
        #region Private

        /// <summary>
        /// Throws a plain Exception when no IUIVisualizerService has been registered, so dialogs
        /// fail loudly instead of silently doing nothing.
        /// </summary>
        private static IUIVisualizerService GetUIVisualizerService()
        {
            var result = ViewModelBase.Resolve<IUIVisualizerService>();

            if (result == null)
            {
                throw new Exception("Unable to resolve the UI visualizer service");
            }

            return result;
        }

        #endregion
    }
}
