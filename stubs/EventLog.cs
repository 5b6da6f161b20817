// Stand-in for the Windows Event Log, which is not on this machine (Mono's EventLog refuses
// ModifyOverflowPolicy). Compiled into FoodServerIPUpdater when not building on Windows; its
// internal type then takes precedence over Mono's. Each log is a text file "<log name>.log", one
// line an entry (time, type, source, message), and each source a file "<source>.source" holding
// its log's name, in the folder named by the environment variable ZALDAVEX_EVENTLOG_DIR
// (default: <temp folder>/zaldavex-eventlog).
// The service's class inherits ServiceBase's EventLog property, whose name would hide this type
// there; so ServiceBase below is Mono's own (mono-service runs it), its EventLog shown as this type.
extern alias ServiceProcess;
using System.IO;

namespace System.Diagnostics
{
    internal class EventLog
    {
        static readonly object FileLock = new object();

        static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("ZALDAVEX_EVENTLOG_DIR");
                if (string.IsNullOrEmpty(folder)) folder = Path.Combine(Path.GetTempPath(), "zaldavex-eventlog");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        static string SourceFile(string source)
        {
            return Path.Combine(Folder, source + ".source");
        }

        static string LogFile(string source)
        {
            string logName = SourceExists(source) ? File.ReadAllText(SourceFile(source)).Trim() : "Application";
            return Path.Combine(Folder, logName + ".log");
        }

        public static bool SourceExists(string source)
        {
            return File.Exists(SourceFile(source));
        }

        public static void CreateEventSource(string source, string logName)
        {
            File.WriteAllText(SourceFile(source), logName);
        }

        public string Source { get; set; }

        public OverflowAction OverflowAction { get; private set; } = OverflowAction.OverwriteOlder;

        public void ModifyOverflowPolicy(OverflowAction action, int retentionDays)
        {
            OverflowAction = action;
        }

        public void WriteEntry(string message, EventLogEntryType type)
        {
            WriteEntry(Source, message, type);
        }

        public static void WriteEntry(string source, string message)
        {
            WriteEntry(source, message, EventLogEntryType.Information);
        }

        public static void WriteEntry(string source, string message, EventLogEntryType type)
        {
            lock (FileLock)
            {
                File.AppendAllText(LogFile(source), string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}{4}",
                    DateTime.Now, type, source, message.Replace("\r", " ").Replace("\n", " "), Environment.NewLine));
            }
        }

        public void Clear()
        {
            lock (FileLock)
            {
                File.WriteAllText(LogFile(Source), "");
            }
        }

        public void Dispose()
        {
            // Holds no handle: each entry opens and closes its file.
        }
    }
}

namespace System.ServiceProcess
{
    public class ServiceBase : ServiceProcess::System.ServiceProcess.ServiceBase
    {
        internal new System.Diagnostics.EventLog EventLog
        {
            get { return new System.Diagnostics.EventLog { Source = ServiceName }; }
        }
    }
}
