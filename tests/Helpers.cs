using System;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Points the stand-ins' folders at a new temporary folder and keeps the settings file
/// (ZaldavexSoftware/ForwardPrintOut under the common application data folder) as it was.
/// </summary>
public sealed class Sandbox : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "zaldavex-test-" + Guid.NewGuid().ToString("N"));
    public readonly string SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
        "ZaldavexSoftware", "ForwardPrintOut.Config");
    readonly string savedSettings;

    public Sandbox()
    {
        Directory.CreateDirectory(Folder);
        Environment.SetEnvironmentVariable("ZALDAVEX_SCM_DIR", Path.Combine(Folder, "scm"));
        Environment.SetEnvironmentVariable("ZALDAVEX_EVENTLOG_DIR", Path.Combine(Folder, "eventlog"));
        // A missing file is remembered as null, so Dispose deletes the file rather than writing it
        // back.
        savedSettings = File.Exists(SettingsFile) ? File.ReadAllText(SettingsFile) : null;
        Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
        // Each test starts from an empty Main root with no stored settings.
        File.WriteAllText(SettingsFile, "<Main/>");
    }

    public string Log
    {
        get
        {
            string file = Path.Combine(Folder, "eventlog", "Forward Printout.log");
            // Before anything is logged there is no file, and Log reads as empty.
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }
    }

    public string Status(string service)
    {
        string file = Path.Combine(Folder, "scm", service + ".status");
        // No status file means the service is not installed.
        return File.Exists(file) ? File.ReadAllText(file) : null;
    }

    public void SetStatus(string service, string status)
    {
        Directory.CreateDirectory(Path.Combine(Folder, "scm"));
        File.WriteAllText(Path.Combine(Folder, "scm", service + ".status"), status);
    }

    public string Setting(string name)
    {
        // Null when the key or the value is missing; any other value comes back as its text.
        object value = SoftwareLocker.AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut")
            .OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut")?.GetValue(name);
        return value?.ToString();
    }

    public void Store(string name, object value)
    {
        SoftwareLocker.AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut")
            .CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut").SetValue(name, value);
    }

    public void Dispose()
    {
        if (savedSettings == null) File.Delete(SettingsFile);
        else File.WriteAllText(SettingsFile, savedSettings);
    }

    /// <summary>
    /// Waits up to ten seconds for the condition.
    /// </summary>
    public static bool Eventually(Func<bool> condition)
    {
        // Checks up to 100 times, 100 ms apart. The condition is checked once more after the loop,
        // so a change during the last sleep still counts.
        for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
        return condition();
    }
}
