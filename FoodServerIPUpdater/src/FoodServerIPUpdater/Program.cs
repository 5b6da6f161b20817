/*
 * Entry point. With -i or -u as the first argument, it installs or uninstalls the service through
 * the assembly's installers. Otherwise it hands one IPUpdater to the service control manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.ServiceProcess;
using Microsoft.ServiceBus;
using System.ServiceModel;
using System.ServiceModel.Description;
using OnPremiseOrderProcess;
using System.Diagnostics;
using FoodServerIPUpdater.AlriNoService;
using SoftwareLocker;

namespace FoodServerIPUpdater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                // Other arguments, such as a first argument that is not -i or -u, fall through to
                // running as a service.
                switch (args[0])
                {
                    case "-i":
                    case "-u":
                        if (args[0] == "-i")
                        {
                            Install(false,args);
                        }
                        if (args[0] == "-u")
                        {
                            Install(true,args);
                        }
                        return;
                }
            }
            // Run the service
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
            { 
                new IPUpdater() 
            };
            ServiceBase.Run(ServicesToRun);

        }
        static void Install(bool undo, string[] args)
        {
            try
            {
                Console.WriteLine(undo ? "uninstalling" : "installing");
                // All arguments, including the -i or -u switch, are passed on to the installer as
                // its command line.
                using (AssemblyInstaller inst = new AssemblyInstaller(
                    typeof(Program).Assembly, args))
                {
                    IDictionary state = new Hashtable();
                    inst.UseNewContext = true;
                    try
                    {
                        if (undo)
                        {
                            inst.Uninstall(state);
                        }
                        else
                        {
                            // Commit runs only after Install succeeds. A throw from either goes to
                            // the rollback below.
                            inst.Install(state);
                            inst.Commit(state);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Error details are shown in message boxes, so this path needs an
                        // interactive desktop.
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                        System.Windows.Forms.MessageBox.Show(ex.StackTrace);

                        try
                        {
                            // Rollback errors are swallowed. The original exception is rethrown
                            // and ends up in the outer catch, which prints only its message to
                            // standard error.
                            inst.Rollback(state);
                        
                        }catch{}
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
        }
    }
}
