/*
 * Blocks until the current thread's dispatcher has run its queued work above Background priority,
 * by invoking an empty delegate at that priority.
 */
using System.Windows;
using System.Windows.Threading;

namespace SynoVex.Welnolia.Refonte.UIControls
{
	public static class DispatcherUtils
	{
		public static void DispatchEvents()
		{
			DispatchEvents(Application.Current);
		}

		public static void DispatchEvents(Application application)
		{
			Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new VoidHandler(() => { }));
		}

		private delegate void VoidHandler();
	}
}
