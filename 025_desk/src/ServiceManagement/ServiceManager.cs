/*
 * Queries and controls the Windows service named after the application, and reports which actions
 * the current user may take. Refresh must run first: it creates the ServiceController, probes
 * whether the service exists, and sets the Can flags and install button text from status and admin
 * rights. Start, Stop and Restart use that controller and log any failure rather than throw it.
 * Install and the two console methods instead launch the service executable with command-line
 * arguments.
 */
using desk.LicensingSystem.Core;
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;

namespace ServiceManagement
{
    internal class ServiceManager : IDisposable
	{
		/// <summary>
		/// Created lazily by Refresh and released by Dispose; Start, Stop and Restart assume it
		/// already exists.
		/// </summary>
		private ServiceController controller;

		private readonly string serviceName;

		private readonly string serviceExecutablePath;

		private bool isRunning;

		private bool isInstalled;

		private bool canStart;

		private bool canRestart;

		private bool canStop;

		private bool canOpenConsole;

		private bool canRunLocal;

		private bool canInstall;

		private string installButtonText;

		private bool disposed;

		/// <summary>
		/// Every read goes through the program-wide current context, so logging follows whatever
		/// context is current at call time.
		/// </summary>
		private ApplicationContext Context => Startup.Program.CurrentContext;

		public bool IsRunning()
		{
			return isRunning;
		}

		public void SetRunning(bool value)
		{
			isRunning = value;
		}

		public bool IsInstalled()
		{
			return isInstalled;
		}

		public void SetInstalled(bool value)
		{
			isInstalled = value;
		}

		public bool CanStart
		{
			get
			{
				return canStart;
			}
			set
			{
				canStart = value;
			}
		}

		public bool CanRestart
		{
			get
			{
				return canRestart;
			}
			set
			{
				canRestart = value;
			}
		}

		public bool CanStop
		{
			get
			{
				return canStop;
			}
			set
			{
				canStop = value;
			}
		}

		public bool CanOpenConsole
		{
			get
			{
				return canOpenConsole;
			}
			set
			{
				canOpenConsole = value;
			}
		}

		public bool CanRunLocal
		{
			get
			{
				return canRunLocal;
			}
			set
			{
				canRunLocal = value;
			}
		}

		public bool CanInstall
		{
			get
			{
				return canInstall;
			}
			set
			{
				canInstall = value;
			}
		}

		public string InstallButtonText
		{
			get
			{
				return installButtonText;
			}
			set
			{
				installButtonText = value;
			}
		}

		public void Refresh()
		{
			Context.Log.Info("Fetch service status...");
			if (controller == null)
			{
				controller = new ServiceController(serviceName);
			}
			bool isAdmin = desk.LicensingSystem.Core.ApplicationData.IsAdmin;
			try
			{
				// Reading Status after Refresh queries the service manager and throws when no
				// service with this name exists, which the catch turns into not installed.
				controller.Refresh();
				_ = controller.Status;
				Context.Log.Info("  Service available: " + controller.ServiceHandle);
				SetInstalled(true);
			}
			catch (Exception ex)
			{
				Context.Log.Error(ex);
				SetInstalled(false);
			}
			if (IsInstalled())
			{
				SetRunning(controller.Status == ServiceControllerStatus.Running);
				// Start needs a stopped service, while stop and restart also need the service to
				// accept stop requests; all three require admin rights.
				CanStart = (!IsRunning() && isAdmin);
				CanStop = (IsRunning() && controller.CanStop && isAdmin);
				CanRestart = (IsRunning() && controller.CanStop && isAdmin);
				CanInstall = isAdmin;
				// The label matches what Install will do: while installed it removes the service,
				// otherwise it installs it.
				InstallButtonText = "Remove";
			}
			else
			{
				SetRunning(false);
				CanStart = false;
				CanStop = false;
				CanRestart = false;
				CanInstall = isAdmin;
				InstallButtonText = "Install";
			}
			// Both local actions depend only on the executable existing on disk, not on the
			// service state or admin rights.
			CanOpenConsole = (!string.IsNullOrWhiteSpace(serviceExecutablePath) && File.Exists(serviceExecutablePath));
			CanRunLocal = CanOpenConsole;
			Context.Log.Debug(string.Format("Status: {0} ({1}) - CanStart {2}, CanStop {3}, CanRestart {4}, CanInstall {5}, CanOpenConsole {6}, CanRunLocal {7}", IsInstalled(), IsRunning(), CanStart, CanStop, CanRestart, CanInstall, CanOpenConsole, CanRunLocal));
		}

		protected virtual void Dispose(bool disposing)
		{
			// A second call, or a call with disposing false, leaves the controller alone but still
			// marks the instance disposed.
			if (!disposed && disposing && controller != null)
			{
				controller.Dispose();
				controller = null;
			}
			disposed = true;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public void Start()
		{
			Startup.Program.CurrentContext.Log.Info("Start ...");
			try
			{
				controller.Start();
				// Blocks up to two minutes; if the service is not running by then, WaitForStatus
				// throws and the error is only logged.
				controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(2.0));
			}
			catch (Exception ex)
			{
				Context.Log.Error(ex);
			}
		}

		public void Restart()
		{
			Startup.Program.CurrentContext.Log.Info("Restart ...");
			try
			{
				// The service must reach Stopped before Start is called; the waits in total can
				// block for up to four minutes.
				controller.Stop();
				controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(2.0));
				controller.Start();
				controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(2.0));
			}
			catch (Exception ex)
			{
				Context.Log.Error(ex);
			}
		}

		public void Stop()
		{
			Startup.Program.CurrentContext.Log.Info("Stop ...");
			try
			{
				controller.Stop();
				controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(2.0));
			}
			catch (Exception ex)
			{
				Context.Log.Error(ex);
			}
		}

		public void OpenConsole()
		{
			Context.Log.Info("Open console ...");
			Process.Start(serviceExecutablePath);
		}

		public void OpenConsoleWithArgs()
		{
			Context.Log.Info("Run local ...");
			Process.Start(serviceExecutablePath, "/local");
		}

		/// <summary>
		/// Relies on the installed state from the last Refresh, so call Refresh afterwards to
		/// update the flags and button text.
		/// </summary>
		public void Install()
		{
			if (IsInstalled())
			{
				Context.Log.Warn("Stop + Remove Service ...");
				// Waits for the launched process to exit, blocking the caller until the stop and
				// removal finish.
				Process.Start(serviceExecutablePath, "/service stop + remove").WaitForExit();
			}
			else
			{
				Context.Log.Info("Install Service ...");
				Process.Start(serviceExecutablePath, "/service install + start").WaitForExit();
			}
		}

		public ServiceManager()
		{
			// With AppName "X" the service is "X.Service" and the executable is X.Service.exe
			// inside AppPath.
			serviceName = desk.LicensingSystem.Core.ApplicationData.AppName + ".Service";
			serviceExecutablePath = Path.Combine(desk.LicensingSystem.Core.ApplicationData.AppPath, desk.LicensingSystem.Core.ApplicationData.AppName + ".Service.exe");
		}
	}
}
