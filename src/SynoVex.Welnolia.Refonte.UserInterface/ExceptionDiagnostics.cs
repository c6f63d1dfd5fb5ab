/*
 * Collects crash diagnostics for the WPF client and sends them to the diagnostics service.
 * InstallHandlers hooks the dispatcher and app-domain unhandled-exception events and points
 * ExceptionDialogViewModel's reporter here. It reads Application.Current, so it must run once the
 * WPF application exists, and UninstallHandlers undoes each hook. The two event handlers and
 * ReportException each write a text section about the failure. Report then places that section
 * after the system information and before the loaded-assembly list, and sends it with the current
 * Windows user name. For dispatcher exceptions the user is then asked whether the application
 * should keep running.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Threading;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;
using System.Windows.Forms;

namespace SynoVex.Welnolia.Refonte.UserInterface
{
	public static class ExceptionDiagnostics
	{
		#region Public Methods

		public static void InstallHandlers()
		{
			System.Windows.Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;
			AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

			ExceptionDialogViewModel.ExceptionReporter = ReportException;
		}

		public static void UninstallHandlers()
		{
			AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
			System.Windows.Application.Current.DispatcherUnhandledException -= Current_DispatcherUnhandledException;

			ExceptionDialogViewModel.ExceptionReporter = null;
		}

		/// <summary>
		/// Shows only the formatted exception chain to the user; nothing is sent, and no system or
		/// assembly information is added.
		/// </summary>
		public static void ShowExceptionMessageBox(string caption, Exception e)
		{
			var sb = new StringBuilder();
			ProcessException(sb, null, e);
			sb.AppendLine();

			UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, sb.ToString(), caption);
		}

		#endregion

		#region Private Methods

		private static void ProcessSender(StringBuilder sb, object sender)
		{
			sb.Append("Sender: ");

			if(sender == null)
			{
				sb.AppendLine("«null».");
				return;
			}

			lock(sender)
			{
				sb.Append(sender.ToString()).AppendLine(".");
				sb.Append("Sender type: ").Append(sender.GetType().FullName).AppendLine(".");
			}
		}

		private static void ProcessException(StringBuilder sb, object sender, Exception exception)
		{
			// lock rejects a null reference, so a new object is locked when no sender is given; no
			// other code can hold that object, so the lock then serialises nothing.
			if (sender == null)
				sender = new object();

			lock (sender)
			{
				// Follows InnerException from outermost to innermost and writes one block per
				// level; e.g. an InvalidOperationException wrapping an IOException yields two
				// blocks, outer first. A null exception writes only the trailing blank line.
				while (exception != null)
				{
					sb.Append("Exception type: ").Append(exception.GetType().FullName).AppendLine(".");
					sb.Append("Exception message: ").Append(exception.Message).AppendLine(".");
					sb.Append("Exception stack trace: ").Append(exception.StackTrace).AppendLine(".");
					sb.AppendLine();

					exception = exception.InnerException;
				}
			}

			sb.AppendLine();
		}

		private static void GetAssemblies(StringBuilder sb)
		{
			sb.AppendLine("Assemblies");
			sb.AppendLine("----------");

			sb.AppendLine("Assembly name\tImage Runtime Version\tCodebase");

			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

			foreach (Assembly assemblyInfo in assemblies)
			{
				string codeBase;
				try
				{
					// Assemblies from the global assembly cache get an empty codebase column.
					// Reading CodeBase on a dynamic in-memory assembly throws
					// NotSupportedException, which becomes a marker in that column instead of
					// ending the report.
					codeBase = assemblyInfo.GlobalAssemblyCache ? String.Empty : assemblyInfo.CodeBase;
				}
				catch (NotSupportedException)
				{
					codeBase = "(dynamic assembly)";
				}
				
				sb.Append(assemblyInfo.FullName).Append('\t').Append(assemblyInfo.ImageRuntimeVersion).Append('\t').AppendLine(codeBase);
			}

			sb.AppendLine();
		}

		private static void GetSystemInformation(StringBuilder sb)
		{
			sb.AppendLine("System Information");
			sb.AppendLine("------------------");

			// Screen
			sb.Append("Monitor count: ").Append(SystemInformation.MonitorCount).Append(SystemInformation.MonitorsSameDisplayFormat ? " (" : " (not ").AppendLine("same display format).");
			sb.Append("Screens: ").Append(Screen.AllScreens.Length).AppendLine(".");

			int index = 0;
			// Display Screen information.
			foreach (Screen screen in Screen.AllScreens)
			{
				// Each screen line is tagged p for the primary screen and s for the others, e.g.
				// Screen[0]p then Screen[1]s with two monitors.
				sb.Append("    Screen[").Append(index).Append("]").Append(screen.Primary ? 'p' : 's').Append(": \"").Append(screen.DeviceName).Append("\", Bounds: ").Append(screen.Bounds).Append(", Working area: ").Append(screen.WorkingArea).Append(", bpp: ").Append(screen.BitsPerPixel).AppendLine(".");
				index++;
			}

			// These sizes are WPF device-independent units, printed by N0 rounded with group
			// separators, e.g. 1,920 under an English culture.
			sb.Append("Primary screen (w x h): ").Append(SystemParameters.PrimaryScreenWidth.ToString("N0")).Append("px x ").Append(SystemParameters.PrimaryScreenHeight.ToString("N0")).AppendLine("px.");
			sb.Append("Virtual screen (w x h): ").Append(SystemParameters.VirtualScreenWidth.ToString("N0")).Append("px x ").Append(SystemParameters.VirtualScreenHeight.ToString("N0")).AppendLine("px.");

			if (SystemParameters.IsSlowMachine)
				sb.AppendLine("The system is a slow machine.");
			if (SystemParameters.IsRemoteSession)
				sb.AppendLine("This is a remote session.");
			if (SystemParameters.IsRemotelyControlled)
				sb.AppendLine("The session is remotely controlled.");

			sb.AppendLine();

			// Other information.
			sb.AppendLine("Environment");
			sb.AppendLine("-----------");

			sb.Append("Local time on client: ").Append(DateTime.Now.ToString()).AppendLine(".");
			sb.Append("Machine name: ").Append(Environment.MachineName).AppendLine(".");
			sb.Append("Processor Count: ").Append(Environment.ProcessorCount.ToString()).AppendLine(".");
			sb.Append("CLR version: ").Append(Environment.Version.ToString(4)).AppendLine(".");
			sb.Append("Operating system: ").Append(Environment.OSVersion.VersionString).AppendLine(".");
			sb.AppendLine();

			sb.Append("Working set: ").Append(Environment.WorkingSet.ToString("N0")).AppendLine(" bytes.");
			// Passing true forces a full collection before measuring, so this figure counts only
			// memory still reachable, at the cost of a pause while the report is built.
			sb.Append("Total memory after GC: ").Append(GC.GetTotalMemory(true).ToString("N0")).AppendLine(" bytes.");
			sb.AppendLine();

			if (Environment.HasShutdownStarted)
				sb.AppendLine("Shutdown has started.");

			sb.AppendLine();
		}

		/// <summary>
		/// Sends the report to Welnolia.
		/// </summary>
		/// <param name="report">The report content.</param>
		/// <param name="showMessageBoxOnFailure">Shows the report content in a message box when sending fails.</param>
		private static void Report(StringBuilder report, bool showMessageBoxOnFailure)
		{
			// The report order is fixed: system information, then the caller's section, then the
			// assembly list.
			StringBuilder sb = new StringBuilder(1024);

			GetSystemInformation(sb);
			sb.Append(report.ToString());
			GetAssemblies(sb);

			WindowsIdentity ident = WindowsIdentity.GetCurrent();
			string user = ident == null ? "(Unknown)" : ident.Name;

			string content = sb.ToString();

			// Any exception from creating or calling the service is caught and dropped. With
			// showMessageBoxOnFailure the whole report is shown instead, so the user can pass it
			// on by hand, and the using block disposes the ServiceHolder in both cases.
			try
			{
				using (ServiceHolder<IDiagnosticsService> svc = ServiceFactory.CreateService<IDiagnosticsService>())
					svc.Proxy.Report(user, content);
			}
			catch
			{
				if (showMessageBoxOnFailure)
					UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, content, "Veuillez transmettre ce contenu à Welnolia");
			}
		}

		private static void ReportException(string title, Exception exception)
		{
			StringBuilder sb = new StringBuilder();
			// A null title becomes Caught exception. The exception is written twice: once through
			// ToString, then again as ProcessException's blocks.
			sb.Append(title ?? "Caught exception").Append(": ");
			sb.AppendLine();

			sb.Append("Exception object: ");

			if (exception == null)
				sb.AppendLine("null");
			else
			{
				sb.AppendLine(exception.ToString());
				sb.Append("Exception object type: ").AppendLine(exception.GetType().FullName);

				ProcessException(sb, null, exception);
			}

			// Passes false, so a failed send on this path stays silent, unlike in the two event
			// handlers.
			Report(sb, false);
		}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Unhandled exception in current domain.");

			ProcessSender(sb, sender);

			sb.Append("IsTerminating: ").AppendLine(e.IsTerminating.ToString());

			sb.Append("Exception object: ");
			if (e.ExceptionObject == null)
			{
				sb.AppendLine("«null».");
			}
			else
			{
				sb.Append(e.ExceptionObject.ToString()).AppendLine(".");
				sb.Append("Exception object type: ").Append(e.ExceptionObject.GetType().FullName).AppendLine(".");

				// ExceptionObject is typed object and need not be an Exception, so the chain is
				// walked only when it is one; otherwise only its ToString and its type are
				// recorded.
				if (e.ExceptionObject is Exception)
					ProcessException(sb, sender, (Exception)e.ExceptionObject);
			}

			Report(sb, true);
		}

		private static void Current_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Unhandled exception in WPF Dispatcher.");

			ProcessSender(sb, sender);
			ProcessException(sb, sender, e.Exception);

			// The report is sent before the question is asked, so it goes out whatever the user
			// answers.
			Report(sb, true);


			// Ask to the user what we should do.
			StringBuilder questionBoxContent = new StringBuilder(512);

			questionBoxContent.Append("Une exception a été levée: ");
			Exception exception = e.Exception;
			if (exception != null) questionBoxContent.Append(exception.GetType().Name).Append(": \"").Append(exception.Message).Append("\".");
			questionBoxContent.AppendLine().AppendLine("La description détaillé a déjà été envoyé à Welnolia").AppendLine()
				.AppendLine("Voulez-vous tenter de continuer?").AppendLine().AppendLine("Oui pour continuer")
				.AppendLine("Non pour fermer l'application");

			MessageBoxReply result = WPFUIVisualizerService.Default.Show(MessageBoxKind.Error, MessageBoxReply.Yes | MessageBoxReply.No, questionBoxContent.ToString(), "Une exception a été levée");

			// Only Yes marks the exception handled, so the dispatcher keeps running. No, or any
			// other reply, leaves Handled false, and WPF then treats the exception as unhandled,
			// which normally ends the application.
			if (result != MessageBoxReply.Yes)
				return;

			e.Handled = true;

		}

		#endregion

	}
}
