/*
 * Subscribes to one source's PropertyChanged through PropertyChangedEventManager and sends each
 * change to handlers picked by property name, plus any handlers that want every change.
 * Per-property handlers can be registered by name or by a lambda naming the property. All dispatch
 * happens in ReceiveWeakEvent. The observer keeps a strong reference to its source, so it can pass
 * the source to each handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;

namespace SynoVex.Utility.ViewModels
{
    public static class PropertyObserver
    {
        /// <summary>
        /// Lets the source type be inferred from the argument instead of written out.
        /// </summary>
        public static PropertyObserver<TPropertySource> New<TPropertySource>(TPropertySource propertySource)
            where TPropertySource : INotifyPropertyChanged
        {
            return new PropertyObserver<TPropertySource>(propertySource);
        }
    }

    /// <summary>Calls handlers when properties of one source change; the source holds the observer only weakly.</summary>
    public class PropertyObserver<TPropertySource> : IWeakEventListener
        where TPropertySource : INotifyPropertyChanged
    {
        private readonly TPropertySource m_PropertySource;
        private readonly Dictionary<string, Action<TPropertySource>> m_Handlers = new Dictionary<string, Action<TPropertySource>>();
        private Action<TPropertySource, string> m_AnyPropertyHandler;

        public PropertyObserver(TPropertySource propertySource)
        {
            m_PropertySource = propertySource;
            // An empty name asks the manager for changes of every property, so filtering by name
            // happens in ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener(propertySource, this, string.Empty);
        }

        public void RegisterHandler(Expression<Func<TPropertySource, object>> expression, Action<TPropertySource> handler)
        {
            // A value-type property is wrapped in a conversion to object, so n => n.Count arrives
            // as Convert(n.Count) and is unwrapped here.
            var body = expression.Body is UnaryExpression ? ((UnaryExpression)expression.Body).Operand : expression.Body;
            var member = body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("Please provide a lambda expression like 'n => n.PropertyName'", "expression");
            }
            RegisterHandler(member.Member.Name, handler);
        }

        public void RegisterHandler(string propertyName, Action<TPropertySource> handler)
        {
            // The indexer replaces an earlier handler for the same name, so each property has at
            // most one handler.
            m_Handlers[propertyName] = handler;
        }

        /// <summary>Handler called for every change, with the property name.</summary>
        public void RegisterHandler(Action<TPropertySource, string> handler)
        {
            // Unlike per-property handlers, these accumulate: registering two keeps both.
            m_AnyPropertyHandler += handler;
        }

        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var propertyName = ((PropertyChangedEventArgs)e).PropertyName;
            Action<TPropertySource> handler;
            if (string.IsNullOrEmpty(propertyName))
            {
                // An empty name means every property changed.
                foreach (var h in new List<Action<TPropertySource>>(m_Handlers.Values))
                {
                    h(m_PropertySource);
                }
            }
            else if (m_Handlers.TryGetValue(propertyName, out handler))
            {
                handler(m_PropertySource);
            }
            // Also runs after an empty-name event, receiving that null or empty name.
            if (m_AnyPropertyHandler != null)
            {
                m_AnyPropertyHandler(m_PropertySource, propertyName);
            }
            // Reports every event as handled.
            return true;
        }
    }
}
