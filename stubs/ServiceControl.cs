// Stand-in for the Windows Service Control Manager, which is not on this machine (Mono's
// ServiceController throws NotImplementedException). Compiled into the programs when not building
// on Windows; its internal types then take precedence over Mono's. Each installed service is a
// file "<service name>.status" holding its status, in the folder named by the environment variable
// ZALDAVEX_SCM_DIR (default: <temp folder>/zaldavex-scm). Start and Stop only change that status.
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    internal enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    internal class ServiceController
    {
        internal static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("ZALDAVEX_SCM_DIR");
                if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "zaldavex-scm");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        internal static string StatusFile(string serviceName)
        {
            return Path.Combine(Folder, serviceName + ".status");
        }

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; set; }

        public ServiceControllerStatus Status
        {
            get
            {
                if (!File.Exists(StatusFile(ServiceName)))
                    throw new InvalidOperationException("Service " + ServiceName + " was not found on computer '.'.");
                return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(StatusFile(ServiceName)).Trim());
            }
        }

        public void Start()
        {
            if (Status != ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("An instance of the service is already running.");
            File.WriteAllText(StatusFile(ServiceName), ServiceControllerStatus.Running.ToString());
        }

        public void Stop()
        {
            if (Status == ServiceControllerStatus.Stopped)
                throw new InvalidOperationException("The service " + ServiceName + " has not been started.");
            File.WriteAllText(StatusFile(ServiceName), ServiceControllerStatus.Stopped.ToString());
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.Now + timeout;
            while (Status != desiredStatus)
            {
                if (DateTime.Now >= end) throw new System.ServiceProcess.TimeoutException("Time out has expired and the operation has not been completed.");
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            // Holds no handle: each call reads or writes the status file.
        }

        public static ServiceController[] GetServices()
        {
            return Directory.GetFiles(Folder, "*.status")
                .Select(file => new ServiceController(Path.GetFileNameWithoutExtension(file)))
                .ToArray();
        }
    }

    /// <summary>
    /// The account a service runs under means nothing to this stand-in.
    /// </summary>
    internal class ServiceProcessInstaller : Installer
    {
        public ServiceAccount Account { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
    }

    internal class ServiceInstaller : Installer
    {
        public string Description { get; set; }
        public string ServiceName { get; set; }
        public ServiceStartMode StartType { get; set; }

        /// <summary>
        /// Adds the service, stopped.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            if (File.Exists(ServiceController.StatusFile(ServiceName)))
                throw new InvalidOperationException("The specified service already exists.");
            File.WriteAllText(ServiceController.StatusFile(ServiceName), ServiceControllerStatus.Stopped.ToString());
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            File.Delete(ServiceController.StatusFile(ServiceName));
        }
    }
}
