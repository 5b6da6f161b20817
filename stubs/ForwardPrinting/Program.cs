// Stand-in for the print service "Zaldavex Forward Printout" (ForwardPrinting.exe) and its
// printer, which are not on this machine. -i / -u install and uninstall the service in the
// Service Control Manager's stand-in. Run with no argument, it listens with CoverageServer's
// ServerSocket on port 9100, saving each order it receives as a new .xml file in the DataFolder
// setting's folder, and on port 4000, answering "Printed".
using System;
using System.Collections;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using CoverageServer;
using SoftwareLocker;

namespace ForwardPrinting
{
    static class Program
    {
        static void Main(string[] args)
        {
            ServiceInstaller installer = new ServiceInstaller { ServiceName = "Zaldavex Forward Printout" };
            if (args.Length > 0 && (args[0] == "-i" || args[0] == "-u"))
            {
                try
                {
                    if (args[0] == "-i") installer.Install(new Hashtable());
                    else installer.Uninstall(null);
                }
                catch (InvalidOperationException ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
                return;
            }
            ServerSocket orders = new ServerSocket(true, false);
            orders.Notify += (command, data) =>
            {
                if (command == NotifyCommand.ReceivedData) SaveOrder(Encoding.Unicode.GetString((byte[])data));
            };
            orders.Start(9100);
            ServerSocket printer = new ServerSocket(true, false);
            printer.Notify += (command, data) =>
            {
                if (command == NotifyCommand.ReceivedData) printer.Responce("Printed");
            };
            printer.Start(4000);
            Console.WriteLine("Listening on 9100 and 4000");
            Thread.Sleep(Timeout.Infinite);
        }

        static void SaveOrder(string order)
        {
            AppRegistryKey regKey = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut")
                .OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            string dataFolder = regKey == null ? null : regKey.GetValue("DataFolder") as string;
            if (string.IsNullOrEmpty(dataFolder)) dataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            Directory.CreateDirectory(dataFolder);
            string file = Path.Combine(dataFolder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml");
            File.WriteAllText(file, order);
            Console.WriteLine("Saved " + file);
        }
    }
}
