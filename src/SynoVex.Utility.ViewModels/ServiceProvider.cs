/*
 * Type-keyed registry holding one service instance per type. Every read and write happens under a
 * lock on the dictionary.
 */
using System;
using System.Collections.Generic;

namespace SynoVex.Utility.ViewModels
{
    public class ServiceProvider : IServiceProvider
    {
        private readonly IDictionary<Type, object> m_Services = new Dictionary<Type, object>();

        /// <summary>
        /// Null type or null value throws ArgumentNullException. Adding a type that is already
        /// registered replaces the earlier instance instead of throwing.
        /// </summary>
        public void Add(Type type, Object value)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            lock (m_Services)
            {
                if (m_Services.ContainsKey(type))
                {
                    m_Services[type] = value;
                }
                else
                {
                    m_Services.Add(type, value);
                }
            }
        }

        public void Remove(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            lock (m_Services)
            {
                m_Services.Remove(type);
            }
        }

        /// <summary>
        /// Returns null for an unregistered reference type. For an unregistered value type,
        /// unboxing null throws NullReferenceException.
        /// </summary>
        public T Resolve<T>()
        {
            return (T)GetService(typeof(T));
        }

        #region IServiceProvider Members

        /// <summary>
        /// Returns null when the type has no registration.
        /// </summary>
        public object GetService(Type serviceType)
        {
            lock (m_Services)
            {
                object returnValue;
                return m_Services.TryGetValue(serviceType, out returnValue) ? returnValue : null;
            }
        }

        #endregion
    }
}
