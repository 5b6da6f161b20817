// Stand-in for the Windows installer host, which is not on this machine: Mono's AssemblyInstaller
// finds no installers and Mono's Installer runs none of its children. Compiled into
// FoodServerIPUpdater when not building on Windows; its internal type then takes precedence over
// Mono's. It runs the assembly's [RunInstaller(true)] installers and all that they hold.
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace System.Configuration.Install
{
    internal class AssemblyInstaller : Installer
    {
        public AssemblyInstaller(Assembly assembly, string[] commandLine)
        {
            foreach (Type type in assembly.GetTypes().Where(type => typeof(Installer).IsAssignableFrom(type) &&
                type.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(attribute => attribute.RunInstaller)))
            {
                Installers.Add((Installer)Activator.CreateInstance(type));
            }
        }

        public bool UseNewContext { get; set; }

        static void Each(Installer parent, Action<Installer> action)
        {
            foreach (Installer installer in parent.Installers)
            {
                action(installer);
                Each(installer, action);
            }
        }

        public override void Install(IDictionary stateSaver)
        {
            Each(this, installer => installer.Install(stateSaver));
        }

        public override void Commit(IDictionary savedState)
        {
            Each(this, installer => installer.Commit(savedState));
        }

        public override void Rollback(IDictionary savedState)
        {
            Each(this, installer => installer.Rollback(savedState));
        }

        public override void Uninstall(IDictionary savedState)
        {
            Each(this, installer => installer.Uninstall(savedState));
        }
    }
}
