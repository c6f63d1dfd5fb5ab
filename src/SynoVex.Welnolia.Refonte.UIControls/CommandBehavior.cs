/*
 * Ties an ICommand to a UI element. While attached, each CanExecuteChanged sets the element's
 * IsEnabled to CanExecute(CommandParameter), and a Hooker delegate on the typed subclass is called
 * with attaching true or false as the behavior is attached or detached. The element is held only
 * through a WeakReference. When a command notification arrives after the element has been
 * collected, the behavior detaches itself from the command. The static Attach and Detach keep the
 * behavior in a private attached property on the element, so Detach(depObj) finds the same
 * instance that Attach stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;



namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    ///     A CommandBehavior instance bridges an ICommand (CommandZ) and an event handler on a
    ///     specified object instance (ObjectY).  CommandBehavior also provides an interface
    ///     between CommandZ and ObjectX, a tagging-interface where we can provide information (Tag),
    ///     such as the CommandParameter, or hookup a canexecutechanged handler from CommandZ to ObjectX
    /// </summary>
    internal abstract class CommandBehavior
    {
        private readonly ICommand m_Command;
        /// <summary>
        /// Weak because the command's CanExecuteChanged event holds this behavior, and the behavior
        /// must not keep the element alive through it. TargetObject returns null once the element
        /// is gone.
        /// </summary>
        private readonly WeakReference m_TargetObject;
        private object m_CommandParameter;

        protected abstract void UpdateEnabledState();
        protected abstract void Attach(object targetObject);
        protected abstract void Detach(object targetObject);

        /// <summary>
        /// Both fields are set before UpdateEnabledState runs. That override is called before any
        /// derived constructor body, so it may use only the target, the command and the still-null
        /// parameter.
        /// </summary>
        public CommandBehavior(object targetObject, ICommand command)
        {
            m_TargetObject = new WeakReference(targetObject);
            m_Command = command;
            UpdateEnabledState();
        }

        protected object TargetObject
        {
            get { return m_TargetObject.Target; }
        }

        public ICommand Command
        {
            get { return m_Command; }
        }

        public object CommandParameter
        {
            get { return m_CommandParameter; }
            set
            {
                // Reference comparison. Two separately boxed equal values, such as 5 and 5, count
                // as different and rerun UpdateEnabledState.
                if (m_CommandParameter != value)
                {
                    m_CommandParameter = value;
                    UpdateEnabledState();
                }
            }
        }

        /// <summary>
        /// When the element has already been collected, nothing happens, not even the command
        /// subscription.
        /// </summary>
        public void Attach()
        {
            object target = TargetObject;
            if (target != null)
            {
                Attach(target);
                Command.CanExecuteChanged += Command_CanExecuteChanged;
            }
        }

        /// <summary>
        /// Unsubscribes from the command whether or not the element still exists, so the command
        /// stops holding this behavior either way. The hooker runs only for a live element.
        /// </summary>
        public void Detach()
        {
            Command.CanExecuteChanged -= Command_CanExecuteChanged;

            object target = TargetObject;
            if (target != null) Detach(target);
        }

        /// <summary>
        /// A command notification is where a collected element is noticed; the behavior then
        /// detaches instead of updating.
        /// </summary>
        private void Command_CanExecuteChanged(object sender, EventArgs e)
        {
            if (TargetObject != null)
            {
                UpdateEnabledState();
            }
            else
            {
                Detach();
            }
        }

        #region Code behind getters & setters for Property.

        // If it is hard to write an equivalent in code behind.
        // Helper Getter & Setter of Command/CommandParameter Property.

        private static readonly DependencyProperty CommandBehaviorProperty =
            DependencyProperty.RegisterAttached("CommandBehavior", typeof (CommandBehavior), typeof (CommandBehavior),
                                                null);

        private static CommandBehavior GetCommandBehavior(DependencyObject depObj)
        {
            return (CommandBehavior) depObj.GetValue(CommandBehaviorProperty);
        }

        private static void SetCommandBehavior(DependencyObject depObj, CommandBehavior value)
        {
            depObj.SetValue(CommandBehaviorProperty, value);
        }

        #endregion

        #region Detach

        /// <summary>
        /// Detaches the instance that Attach(depObj, ...) stored and clears the attached value.
        /// </summary>
        public static void Detach(DependencyObject depObj)
        {
            CommandBehavior cb = GetCommandBehavior(depObj);
            cb.Detach();
            depObj.ClearValue(CommandBehaviorProperty);
        }

        #endregion

        #region Attach

        /// <summary>
        /// Subscribes first, then stores the instance on depObj so that Detach(depObj) can retrieve
        /// it later.
        /// </summary>
        public static void Attach(DependencyObject depObj, CommandBehavior commandBehavior)
        {
            commandBehavior.Attach();
            SetCommandBehavior(depObj, commandBehavior);
        }
        #endregion
    }

    /// <summary>
    /// Command behavior for elements of a given type
    /// </summary>
    /// <typeparam name="T">Element Type</typeparam>
    internal class CommandBehavior<T> : CommandBehavior
        where T : UIElement
    {
        private readonly Hooker m_Hooker;

        /// <summary>
        /// Called from Attach with attaching true and from Detach with false, each time with the
        /// live element.
        /// </summary>
        public delegate void Hooker(T targetObject, bool attaching);

        public CommandBehavior(T targetObject, ICommand command, Hooker hooker)
            : base(targetObject, command)
        {
            // The hooker is required. It is checked only after the base constructor has already
            // run UpdateEnabledState.
            if (hooker == null)
                throw new ArgumentNullException("hooker");
            m_Hooker = hooker;
        }

        protected override void UpdateEnabledState()
        {
            // A collected element or a null command leaves IsEnabled untouched.
            var o = (T)TargetObject;
            if (o != null && Command != null)
            {
                o.IsEnabled = Command.CanExecute(CommandParameter);
            }
        }

        protected override void Attach(object targetObject)
        {
            m_Hooker((T) targetObject, true);
        }

        protected override void Detach(object targetObject)
        {
            m_Hooker((T) targetObject, false);
        }
    }
}
