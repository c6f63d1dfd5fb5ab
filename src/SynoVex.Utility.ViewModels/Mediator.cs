/*
 * Routes string-keyed messages to registered callbacks without keeping the callbacks' target
 * objects alive. Register wraps each delegate in a WeakAction, stored per message in
 * MessageToActionsMap. NotifyColleagues asks the map for live delegates. The map rebuilds each one
 * from its method and a weakly held target, drops entries whose target has been collected, and
 * returns the rest, which are then invoked with DynamicInvoke. The map is guarded by a lock, but
 * the callbacks run after the lock is released, on the notifying thread.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SynoVex.Utility.ViewModels
{
    public class Mediator
    {
        private readonly MessageToActionsMap m_InvocationList = new MessageToActionsMap();

        /// <summary>
        /// A null callback throws ArgumentNullException, and a callback with more than one
        /// parameter throws InvalidOperationException. Registering the same delegate twice stores
        /// two entries, so it is invoked twice.
        /// </summary>
        public void Register(string message, Delegate callback)
        {
            m_InvocationList.AddAction(message, callback);
        }

        /// <summary>
        /// Removes every entry equal to the callback: same method, same delegate type, and same
        /// target or same declaring type for static methods. A message left with no entries is
        /// dropped from the map.
        /// </summary>
        public void Unregister(string message, Delegate callback)
        {
            m_InvocationList.RemoveAction(message, callback);
        }

        /// <summary>
        /// Delegates come back newest-registered first, because GetActions walks its list
        /// backwards. Each one receives the same parameter.
        /// </summary>
        public void NotifyColleagues<T>(string message, T parameter)
        {
            List<Delegate> delegates = m_InvocationList.GetActions(message);

            if (delegates != null)
            {
                delegates.ForEach(action => action.DynamicInvoke(parameter));
            }
        }

        public void NotifyColleagues<T>(string message)
        {
            List<Delegate> delegates = m_InvocationList.GetActions(message);

            if (delegates != null)
            {
                delegates.ForEach(action => action.DynamicInvoke());
            }
        }

        /// <summary>
        /// Stores a callback as its MethodInfo plus a weak reference to the target. Dead instance
        /// targets can then be detected and discarded instead of kept alive.
        /// </summary>
        private class WeakAction : IEquatable<WeakAction>
        {
            private readonly MethodInfo m_MethodInfo;
            private readonly Type m_DelegateType;
            private readonly WeakReference m_Target;
            private readonly Type m_OwnerType;

            public WeakAction(Delegate callback)
            {
                if (callback == null)
                {
                    throw new ArgumentNullException("callback");
                }

                ParameterInfo[] parameterInfos = callback.Method.GetParameters();
                // The mediator passes at most one argument, so a callback with more than one
                // parameter could never be invoked.
                if ((parameterInfos != null) && (parameterInfos.Length > 1))
                {
                    throw new InvalidOperationException("The registered delegate should only have 0 or 1 parameter since the Mediator has up to 1 argument to pass");
                }

                MethodInfo methodInfo = callback.Method;

                if (callback.Target == null)
                {
                    // A static method has no owner instance, so use the method's DeclaringType instead.
                    m_OwnerType = methodInfo.DeclaringType;
                }
                else
                {
                    m_Target = new WeakReference(callback.Target);
                }

                m_MethodInfo = methodInfo;

                // The delegate type is rebuilt from the parameter list. For example, void
                // OnSaved(string s) yields Action<string>, and a parameterless method yields
                // Action.
                Type paramType = ((parameterInfos == null) || (parameterInfos.Length == 0)) ? null : parameterInfos[0].ParameterType;

                if (paramType == null)
                {
                    m_DelegateType = typeof(Action);
                }
                else
                {
                    m_DelegateType = typeof(Action<>).MakeGenericType(paramType);
                }
            }

            /// <summary>
            /// Returns null once an instance target has been garbage collected. GetActions treats
            /// that null as a signal to prune the entry.
            /// </summary>
            public Delegate CreateAction()
            {
                if (m_OwnerType != null)
                {
                    // New action is static; no target accepted
                    return Delegate.CreateDelegate(m_DelegateType, m_MethodInfo);
                }
                else
                {
                    object theTarget = m_Target.Target;

                    if (theTarget != null)
                    {
                        return Delegate.CreateDelegate(m_DelegateType, theTarget, m_MethodInfo);
                    }

                    // No longer have a valid target; so return null
                    return null;
                }
            }

            /// <summary>
            /// Static actions match when their declaring types match, because both targets are
            /// null. Instance actions match when the weak references point to the same object.
            /// </summary>
            public bool Equals(WeakAction other)
            {
                return (m_DelegateType == other.m_DelegateType) && (m_MethodInfo == other.m_MethodInfo) && (m_OwnerType == other.m_OwnerType) && ((m_Target == other.m_Target) ||
                       ((m_Target != null) && (other.m_Target != null) && (m_Target.Target == other.m_Target.Target)));
            }
        }

        private class MessageToActionsMap
        {
            private readonly Dictionary<string, List<WeakAction>> m_Map = new Dictionary<string, List<WeakAction>>();

            public void AddAction(string message, Delegate callback)
            {
                if (message == null)
                {
                    throw new ArgumentNullException("message");
                }

                // Creating the list and adding to it happen under one lock, so two concurrent
                // registrations for a new message cannot overwrite each other's list.
                lock (m_Map)
                {
                    if (!m_Map.ContainsKey(message))
                    {
                        m_Map[message] = new List<WeakAction>();
                    }

                    m_Map[message].Add(new WeakAction(callback));
                }
            }

            public void RemoveAction(string message, Delegate callback)
            {
                if (message == null)
                {
                    throw new ArgumentNullException("message");
                }

                lock (m_Map)
                {
                    var toRemove = new WeakAction(callback);
                    List<WeakAction> weakActions;

                    if (m_Map.TryGetValue(message, out weakActions))
                    {
                        weakActions.RemoveAll(item => item.Equals(toRemove));

                        if (weakActions.Count == 0)
                        {
                            m_Map.Remove(message);
                        }
                    }
                }
            }

            public List<Delegate> GetActions(string message)
            {
                if (message == null)
                {
                    throw new ArgumentNullException("message");
                }

                var delegates = new List<Delegate>();

                lock (m_Map)
                {
                    if (m_Map.ContainsKey(message))
                    {
                        var weakActions = m_Map[message];

                        delegates.Capacity = weakActions.Count;

                        // Walks backwards so that RemoveAt on a dead entry does not shift the
                        // indices still to be visited.
                        for (int i = weakActions.Count - 1; i >= 0; --i)
                        {
                            Delegate action = weakActions[i].CreateAction();

                            if (action == null)
                            {
                                weakActions.RemoveAt(i);
                            }
                            else
                            {
                                delegates.Add(action);
                            }
                        }

                        // A message whose targets have all been collected is removed entirely, the
                        // same way RemoveAction does it.
                        if (weakActions.Count == 0)
                        {
                            m_Map.Remove(message);
                        }
                    }
                }

                return delegates;
            }
        }
    }
}
