/*
 * Lets a caller react to FicheChanged events from an INotifyFicheChanged source without either
 * side keeping the other alive. The observer holds the source only through a WeakReference and
 * subscribes through a private WeakEventManager. That manager's static AddListener and
 * RemoveListener hand off to a shared manager created on first use, which hooks the source's
 * FicheChanged event and forwards each raise to ReceiveWeakEvent. ReceiveWeakEvent then calls the
 * stored handler. RegisterHandler and UnregisterHandler return the observer so calls can be
 * chained, and both do nothing once the source has been collected.
 */
using System;
using System.Windows;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    [Obsolete("Not used (yet?)")]
    public class FicheChangedObserver : IWeakEventListener
    {
        /// <summary>
        /// Set only while the source is still alive; when it is null, ReceiveWeakEvent reports the
        /// event as not handled.
        /// </summary>
        private Action<INotifyFicheChanged, EventArgs> m_Handler;
        private readonly WeakReference m_FicheSourceRef;

        public FicheChangedObserver(INotifyFicheChanged source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // To be garbage collected correctly, source has to be weakly
            // referenced as well!
            m_FicheSourceRef = new WeakReference(source);
        }

        public FicheChangedObserver(INotifyFicheChanged source, Action<INotifyFicheChanged, EventArgs> handler) :
            this(source)
        {
            RegisterHandler(handler);
        }

        public FicheChangedObserver RegisterHandler(Action<INotifyFicheChanged, EventArgs> handler)
        {
            // Null when the source has been collected; in that case the handler is not stored and
            // no listener is added.
            var ficheSource = GetFicheSource();

            if (ficheSource != null)
            {
                m_Handler = handler;

                FicheChangedEventManager.AddListener(ficheSource, this);
            }

            return this;
        }

        public FicheChangedObserver UnregisterHandler()
        {
            var ficheSource = GetFicheSource();

            if (ficheSource != null)
            {
                // Cleared together with the removal, so from here on ReceiveWeakEvent returns
                // false for this observer.
                m_Handler = null;
                FicheChangedEventManager.RemoveListener(ficheSource, this);
            }

            return this;
        }

        bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            bool result = false;

            // Accepts only events delivered by this observer's own manager whose sender implements
            // the expected interface; anything else returns false.
            if (managerType == typeof(FicheChangedEventManager) &&
                sender is INotifyFicheChanged)
            {
                var fiche = (INotifyFicheChanged)sender;

                if (m_Handler != null)
                {
                    m_Handler(fiche, e);

                    result = true;
                }
            }

            return result;
        }

        private INotifyFicheChanged GetFicheSource()
        {
            try
            {
                // Target is null once the source has been collected, and the cast then yields
                // null; the catch turns any exception thrown here into null as well.
                return (INotifyFicheChanged)m_FicheSourceRef.Target;
            }
            catch
            {
                return null;
            }
        }


        #region FicheChangedEventManager

        /// <summary>
        /// WPF calls StartListening when the first listener for a source is added and StopListening
        /// after the last one is removed. The source's FicheChanged event therefore carries one
        /// subscription per source, not one per observer.
        /// </summary>
        private class FicheChangedEventManager : WeakEventManager
        {
            public static void AddListener(object source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedAddListener(source, listener);
            }

            public static void RemoveListener(object source, IWeakEventListener listener)
            {
                CurrentManager.ProtectedRemoveListener(source, listener);
            }

            void FicheChangedEventManager_FicheChanged(object sender, EventArgs args)
            {
                // DeliverEvent passes the raise to every listener registered for this sender,
                // through their ReceiveWeakEvent.
                DeliverEvent(sender, args);
            }

            protected override void StartListening(object source)
            {
                ((INotifyFicheChanged)source).FicheChanged += FicheChangedEventManager_FicheChanged;
            }

            protected override void StopListening(object source)
            {
                ((INotifyFicheChanged)source).FicheChanged -= FicheChangedEventManager_FicheChanged;
            }

            private static FicheChangedEventManager CurrentManager
            {
                get
                {
                    Type managerType = typeof(FicheChangedEventManager);
                    // GetCurrentManager returns null until SetCurrentManager has been called for
                    // this type, which the branch below handles.
                    var manager = (FicheChangedEventManager)GetCurrentManager(managerType);

                    // at first use, create and register a new manager
                    if (manager == null)
                    {
                        manager = new FicheChangedEventManager();
                        SetCurrentManager(managerType, manager);
                    }

                    return manager;
                }
            }
        }
        #endregion
    }
}
