/*
 * Subscribes a handler to PropertyChanged on any number of source objects through
 * PropertyChangedEventManager, so the sources do not keep the handler's owner alive. A property
 * name can be given as a string or extracted from a lambda. An empty name receives changes to
 * every property. Sources are attached and detached with RegisterSource and UnregisterSource, and
 * each delivered event is checked, then forwarded to the handler with typed arguments.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Reflection;
using System.Windows;

namespace SynoVex.Utility.ViewModels
{
    /// <summary>
    /// Instances must be kept referenced by their owner. The event manager holds the inner listener
    /// only weakly, and only this object holds it strongly.
    /// </summary>
    public class WeakPropertyChangedEventListener<T> where T : class, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Never null. A null argument becomes an empty string, which the event manager treats as
        /// listening to all properties.
        /// </summary>
        readonly string m_PropertyName;
        readonly WeakEventListener m_WeakEventListener;

        #endregion

        #region Constructors

        /// <summary>
        /// The same handler and property filter apply to every source registered through this
        /// instance.
        /// </summary>
        public WeakPropertyChangedEventListener(Action<T, PropertyChangedEventArgs> handler, string propertyName = null)
        {
            m_PropertyName = propertyName ?? "";

            m_WeakEventListener = new WeakEventListener(handler);
        }

        /// <summary>
        /// For example, n =&gt; n.Title yields "Title". The name is resolved once, when the
        /// listener is constructed.
        /// </summary>
        public WeakPropertyChangedEventListener(Action<T, PropertyChangedEventArgs> handler, Expression<Func<T, object>> expression)
            : this(handler, GetPropertyName(expression))
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Use the same source with UnregisterSource to detach it. Listening is filtered to
        /// m_PropertyName.
        /// </summary>
        public void RegisterSource(T source)
        {
            PropertyChangedEventManager.AddListener(source, m_WeakEventListener, m_PropertyName);
        }

        public void UnregisterSource(T source)
        {
            PropertyChangedEventManager.RemoveListener(source, m_WeakEventListener, m_PropertyName);
        }

        #endregion

        #region Private Methods

        static string GetPropertyName(Expression<Func<T, object>> expression)
        {
            var lambdaExpression = expression as LambdaExpression;

            if (lambdaExpression != null)
            {
                MemberExpression memberExpression;

                System.Linq.Expressions.Expression body = lambdaExpression.Body;
                // Value-type properties are boxed to object in the lambda, so the body arrives
                // wrapped in a Convert node. For example, n => n.Count has its member access
                // inside the UnaryExpression's Operand.
                if (body is UnaryExpression)
                {
                    memberExpression = ((UnaryExpression)body).Operand as MemberExpression;
                }
                else
                {
                    memberExpression = body as MemberExpression;
                }

                if (memberExpression != null)
                {
                    PropertyInfo propertyInfo = memberExpression.Member as PropertyInfo;
                    if (propertyInfo != null)
                    {
                        return propertyInfo.Name;
                    }
                }
            }

            // Reached for anything but a direct property access, such as a field, a method call or
            // a nested expression.
            throw new ArgumentException("Please provide a lambda expression like 'n => n.PropertyName'", "expression");
        }

        [Conditional("DEBUG")]
        void VerifyPropertyName(string propertyName)
        {
            if (propertyName != "")
            {
                PropertyInfo propertyInfo = typeof(T).GetProperty(propertyName);
                if (propertyInfo == null)
                {
                    Debug.WriteLine("WARNING!!! INVALID PROPERTY NAME: " + propertyName);
                }
            }
        }

        #endregion

        #region WeakEventListener: private class

        /// <summary>
        /// Holds the handler strongly. Its own lifetime is tied to the outer listener, which stores
        /// it in a readonly field.
        /// </summary>
        class WeakEventListener : IWeakEventListener
        {
            readonly Action<T, PropertyChangedEventArgs> m_Handler;

            public WeakEventListener(Action<T, PropertyChangedEventArgs> handler)
            {
                m_Handler = handler;
            }

            public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
            {
                // Guards against the listener being attached through any other weak event manager.
                if (managerType != typeof(PropertyChangedEventManager))
                {
                    throw new InvalidOperationException();
                }

                var source = sender as T;
                var args = e as PropertyChangedEventArgs;
                // The sender must be a T and the arguments must be PropertyChangedEventArgs, so
                // the handler always receives typed, non-null values.
                if ((source == null) || (args == null))
                {
                    throw new InvalidOperationException();
                }

                m_Handler(source, args);
                // Returning true reports the event as handled to the weak event manager.
                return true;
            }
        }
        #endregion
    }
}
