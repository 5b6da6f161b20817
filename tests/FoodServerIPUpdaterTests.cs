extern alias AlriNoServerStandIn;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using CoverageServer;
using FoodServerIPUpdater;
using Microsoft.ServiceBus;
using OnPremiseOrderProcess;
using RedirectPrintout.AlriNoService;
using Xunit;

/// <summary>
/// IPUpdater as mono-service runs it, with its timers stopped at the end.
/// </summary>
public sealed class TestUpdater : IPUpdater, IDisposable
{
    public TestUpdater()
    {
        // These fields are static, so without the reset the codes and last IP from an earlier test
        // would carry into this instance.
        foreach (string code in new[] { "FoodServerUID", "FoodServerUID2", "FoodServerUID3", "FoodServerUID4", "FoodServerUID5" })
            typeof(IPUpdater).GetField(code, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(IPUpdater).GetField("_CurrentIP", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
    }

    public void Start()
    {
        // Tests read the platform data right after this returns, so the pass that OnStart runs has
        // finished by then.
        OnStart(new string[0]);
    }

    public object Call(string method, params object[] args)
    {
        return typeof(IPUpdater).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, args);
    }

    public T Field<T>(string name)
    {
        return (T)typeof(IPUpdater).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
    }

    public void UpdatePass()
    {
        // Invokes the timer's Elapsed handler directly, with a null sender and null event
        // arguments, so a pass runs at once on the test's thread.
        Call("timer_Elapsed", null, null);
    }

    /// <summary>
    /// Hides the base Dispose. The timers stop first, and the short sleep lets a tick already
    /// running finish before the service bus host is closed.
    /// </summary>
    public new void Dispose()
    {
        foreach (string timer in new[] { "timer", "ServiceBusRelayTimer", "InternetConnectionCheck" })
            Field<System.Timers.Timer>(timer).Stop();
        Thread.Sleep(200);
        Call("DeactivateServiceBusService");
    }
}

/// <summary>
/// The platform stand-in at the ServerURL setting over a data file, and an address echo at the
/// IpFinderURL setting.
/// </summary>
public sealed class PlatformStandIn : IDisposable
{
    public readonly string DataFile = Path.GetTempFileName();
    readonly ServiceHost host;
    HttpListener echo;

    public PlatformStandIn(string foodServers, bool echoRunning = true)
    {
        Write(foodServers);
        host = new ServiceHost(new AlriNoServerStandIn::AlriNoServer.Platform(DataFile));
        host.AddServiceEndpoint(typeof(AlriNoServerStandIn::FoodServerIPUpdater.AlriNoService.AlriNoService), new BasicHttpBinding(), ConfigurationManager.AppSettings["ServerURL"]);
        host.Open();
        // With the echo off, the updater cannot learn its address and must keep the IP it already
        // has.
        if (!echoRunning) return;
        echo = new HttpListener();
        echo.Prefixes.Add(ConfigurationManager.AppSettings["IpFinderURL"]);
        echo.Start();
        echo.BeginGetContext(Answer, null);
    }

    void Answer(IAsyncResult result)
    {
        try
        {
            HttpListenerContext context = echo.EndGetContext(result);
            // The listener is armed for the next request before this one is answered, so a failing
            // reply does not stop later ones; any exception is swallowed.
            echo.BeginGetContext(Answer, null);
            byte[] answer = Encoding.ASCII.GetBytes(context.Request.RemoteEndPoint.Address.ToString());
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }
        catch (Exception)
        {
        }
    }

    public void Write(string foodServers)
    {
        File.WriteAllText(DataFile, "<FoodServers xmlns='" + AlriNoServerStandIn::AlriNoServer.FoodServers.XmlNamespace + "'>" + foodServers + "</FoodServers>");
    }

    public static string FoodServer(string code, string ip, int disconnectionState, bool outOfOperationTime, DateTime start, DateTime stop, bool test = false)
    {
        return "<FoodServer Code='" + code + "'><ConnectionData><ConnectionWithServerTest>" + test.ToString().ToLower() +
            "</ConnectionWithServerTest><DisconnectionState>" + disconnectionState + "</DisconnectionState><FoodServerIP>" + ip +
            "</FoodServerIP></ConnectionData><Data><OperationTimeStart>" + start.ToString("s") + "</OperationTimeStart><OperationTimeStop>" +
            stop.ToString("s") + "</OperationTimeStop><OutOfOperationTime>" + outOfOperationTime.ToString().ToLower() + "</OutOfOperationTime></Data></FoodServer>";
    }

    public string Data
    {
        get { return File.ReadAllText(DataFile); }
    }

    public void Dispose()
    {
        host.Close();
        if (echo != null) echo.Close();
    }
}

/// <summary>
/// ServerSockets on the print service's ports 9100 and 4000, which stay up once started; the cases
/// with nothing listening are taken first.
/// </summary>
public static class PrintPorts
{
    /// <summary>
    /// Set once by the static constructor before the ports open; tests compare them later.
    /// </summary>
    public static readonly int ResultWithNothingListening;
    public static readonly int ResultWithOnly9100;
    static readonly ServerSocket printer = new ServerSocket(true, false);
    public static List<string> Orders { get { return PortState.Orders; } }

    public static string Answer
    {
        get { return PortState.Answer; }
        set { PortState.Answer = value; }
    }

    /// <summary>
    /// What the servers' handlers touch, apart from the class whose initializer starts them.
    /// </summary>
    static class PortState
    {
        public static readonly List<string> Orders = new List<string>();
        public static volatile string Answer = "Printed";
        /// <summary>
        /// Each flag holds whether its server's last notification was Listen, so it is true only
        /// while that server is idle and waiting.
        /// </summary>
        public static volatile bool Listening9100, Listening4000;
    }

    static PrintPorts()
    {
        // Taken before either server starts, so ProcessOrder finds no listener on 9100 or 4000.
        ResultWithNothingListening = new OrderManager().ProcessOrder("<Orders/>");
        ServerSocket orders = new ServerSocket(true, false);
        orders.Notify += (command, data) =>
        {
            // Any notification other than Listen, such as a connection, clears the flag.
            PortState.Listening9100 = command == NotifyCommand.Listen;
            if (command == NotifyCommand.ReceivedData) lock (PortState.Orders) PortState.Orders.Add(Encoding.Unicode.GetString((byte[])data));
        };
        orders.Start(9100);
        Assert.True(Sandbox.Eventually(() => PortState.Listening9100));
        // Taken with 9100 listening and 4000 still closed.
        ResultWithOnly9100 = new OrderManager().ProcessOrder("<Orders/>");
        printer.Notify += (command, data) =>
        {
            PortState.Listening4000 = command == NotifyCommand.Listen;
            if (command == NotifyCommand.ReceivedData) printer.Responce(PortState.Answer);
        };
        printer.Start(4000);
        WaitListening();
    }

    /// <summary>
    /// Runs the action while port 4000 takes a connection and resets it; then the printer listens again.
    /// </summary>
    public static void WhilePort4000Resets(Action action)
    {
        WaitListening();
        printer.Stop();
        // With the printer stopped, this listener takes the port, so the next connection to 4000
        // is accepted and then reset.
        TcpListener resetting = new TcpListener(IPAddress.Loopback, 4000);
        resetting.Start();
        resetting.BeginAcceptSocket(result =>
        {
            Socket socket = resetting.EndAcceptSocket(result);
            // Linger on with a zero timeout makes Close send a reset instead of a normal shutdown.
            socket.LingerState = new LingerOption(true, 0);
            socket.Close();
        }, null);
        try
        {
            action();
        }
        finally
        {
            resetting.Stop();
            // Cleared before the restart, so WaitListening cannot pass on the stale flag from
            // before Stop and instead waits for the new Listen.
            PortState.Listening4000 = false;
            printer.Start(4000);
            WaitListening();
        }
    }

    /// <summary>
    /// Mono's thread pool adds a thread only every half second while each ServerSocket holds one,
    /// so a server may take a while to listen again after its client has left.
    /// </summary>
    public static void WaitListening()
    {
        Assert.True(Sandbox.Eventually(() => PortState.Listening9100 && PortState.Listening4000));
    }
}

public class FoodServerIPUpdaterTests
{
    /// <summary>
    /// Name of the print service whose status the updater reads and changes through the sandbox's
    /// status files.
    /// </summary>
    const string PrintService = "Zaldavex Forward Printout";
    // Hours that hold all of today, whatever the time the tests run at.
    static readonly DateTime Open = DateTime.Today, Close = DateTime.Today.AddSeconds(86399);
    // An hour in the other half of today: hours from it to an hour later don't hold now.
    static readonly DateTime OtherHalfOfTheDay = DateTime.Today.AddHours(DateTime.Now.Hour < 12 ? 13 : 1);

    [Fact]
    public void Program_InstallsAndUninstallsTheService()
    {
        using (Sandbox sandbox = new Sandbox())
        {
            MethodInfo main = typeof(IPUpdater).Assembly.EntryPoint;
            main.Invoke(null, new object[] { new[] { "-i" } });
            // Installing leaves the service registered but not running; uninstalling removes its
            // status file altogether.
            Assert.Equal("Stopped", sandbox.Status("Zaldavex Food server ip updater"));
            main.Invoke(null, new object[] { new[] { "-u" } });
            Assert.Null(sandbox.Status("Zaldavex Food server ip updater"));
        }
    }

    [Fact]
    public void OnStart_ReadsTheCodesLogsAndStartsThePrintService()
    {
        using (Sandbox sandbox = new Sandbox())
        using (new PlatformStandIn(PlatformStandIn.FoodServer("1001", "127.0.0.1", 0, false, Open, Close)))
        using (TestUpdater updater = new TestUpdater())
        {
            // Starting from Stopped shows that OnStart itself brings the print service up.
            sandbox.SetStatus(PrintService, "Stopped");
            sandbox.Store("FoodServerCode", "1001");
            updater.Start();
            Assert.Contains("Initialize with foodServerID 1001", sandbox.Log);
            Assert.Contains("Initialize with foodServerID2 empty", sandbox.Log);
            Assert.Contains("Started service with foodserverip - 1001", sandbox.Log);
            Assert.Equal("Running", sandbox.Status(PrintService));
        }
    }

    [Fact]
    public void OnStart_WithNoCodeLogsItEmpty_AndFailsWhenThePrintServiceIsNotInstalled()
    {
        using (Sandbox sandbox = new Sandbox())
        using (TestUpdater updater = new TestUpdater())
        {
            // With no status file the print service counts as not installed, and starting it
            // throws InvalidOperationException; the log line checked next was written before that.
            Exception error = Record.Exception(() => updater.Start());
            Assert.IsType<InvalidOperationException>(error);
            Assert.Contains("Initialize with foodServerID empty", sandbox.Log);
        }
    }

    [Fact]
    public void UpdatePass_SendsTheRelayPathPushesAChangedIpAndRestartsThePrintService()
    {
        using (Sandbox sandbox = new Sandbox())
        using (PlatformStandIn platform = new PlatformStandIn(
            PlatformStandIn.FoodServer("1001", "10.0.0.99", 2, false, Open, Close) + PlatformStandIn.FoodServer("1002", "", 0, false, Open, Close)))
        using (TestUpdater updater = new TestUpdater())
        {
            sandbox.SetStatus(PrintService, "Running");
            string statusFile = Path.Combine(sandbox.Folder, "scm", PrintService + ".status");
            // Backdating the status file lets the test tell whether the pass rewrote it, which is
            // how a restart shows while the status stays Running.
            File.SetLastWriteTime(statusFile, DateTime.Now.AddDays(-1));
            sandbox.Store("FoodServerCode", "1001");
            sandbox.Store("FoodServerCode2", "1002");
            updater.Start();

            string data = platform.Data;
            Assert.Contains("Code=\"1001\" RelayService=\"1001\"", data);
            Assert.Contains("Code=\"1002\" RelayService=\"1001\"", data);
            Assert.Contains("<FoodServerIP>127.0.0.1</FoodServerIP>", data);
            Assert.Contains("<FoodServerIP />", data);
            Assert.Equal("127.0.0.1", sandbox.Setting("CurrentIP"));
            Assert.Equal("Running", sandbox.Status(PrintService));
            Assert.True(File.GetLastWriteTime(statusFile) > DateTime.Now.AddHours(-1));
        }
    }

    [Fact]
    public void UpdatePass_WithoutAnAddressKeepsTheIp_AndWithoutThePlatformLogsTheFailure()
    {
        using (Sandbox sandbox = new Sandbox())
        using (TestUpdater updater = new TestUpdater())
        {
            sandbox.SetStatus(PrintService, "Running");
            sandbox.Store("FoodServerCode", "1001");
            // The echo is off, so the address lookup fails while the platform still answers.
            using (PlatformStandIn platform = new PlatformStandIn(PlatformStandIn.FoodServer("1001", "10.0.0.99", 0, false, Open, Close), echoRunning: false))
            {
                updater.Start();
                Assert.Contains("Code=\"1001\" RelayService=\"1001\"", platform.Data);
                Assert.Contains("<FoodServerIP>10.0.0.99</FoodServerIP>", platform.Data);
                Assert.Null(sandbox.Setting("CurrentIP"));
                Assert.True(updater.Field<Dictionary<string, FoodServerData>>("FoodServersData").ContainsKey("1001"));
            }
            // Only log text written after this point is searched, so lines from Start don't count.
            int logLength = sandbox.Log.Length;
            // The platform is closed now, so the pass fails to fetch the data, drops the cached
            // entry for 1001 and logs an Information entry from the FoodServerIPUpdater source.
            updater.UpdatePass();
            Assert.False(updater.Field<Dictionary<string, FoodServerData>>("FoodServersData").ContainsKey("1001"));
            Assert.Contains("\tInformation\tFoodServerIPUpdater\t", sandbox.Log.Substring(logLength));
        }
    }

    [Fact]
    public void RelaySubscription_FollowsTheHoursTheTestFlagAndTheData()
    {
        using (TestUpdater updater = new TestUpdater())
        {
            // These are the live instance's dictionaries, so the entries added below are what the
            // checked method reads.
            Dictionary<string, FoodServerData> data = updater.Field<Dictionary<string, FoodServerData>>("FoodServersData");
            Dictionary<string, FoodServerConnectionData> connection = updater.Field<Dictionary<string, FoodServerConnectionData>>("FoodServersConnectionData");
            DateTime today = DateTime.Today;
            // With OutOfOperationTime true the hours decide, and these cover the whole day.
            data["inside"] = new FoodServerData { OutOfOperationTime = true, OperationTimeStart = today, OperationTimeStop = today.AddSeconds(86399) };
            // If the test runs at 09:30 these hours are 13:00 to 14:00, and at 15:00 they are
            // 01:00 to 02:00, so they never hold now.
            data["outside"] = new FoodServerData { OutOfOperationTime = true, OperationTimeStart = OtherHalfOfTheDay, OperationTimeStop = OtherHalfOfTheDay.AddHours(1) };
            // Stop before start: the hours run through midnight, and now lies after the start, before midnight.
            data["overnight"] = new FoodServerData { OutOfOperationTime = true, OperationTimeStart = today.AddSeconds(1), OperationTimeStop = today };
            // Through midnight again, and now lies after midnight, before the stop.
            data["aftermidnight"] = new FoodServerData { OutOfOperationTime = true, OperationTimeStart = today.AddSeconds(86399), OperationTimeStop = today.AddSeconds(86398) };
            // With OutOfOperationTime false the code subscribes whatever its hours.
            data["always"] = new FoodServerData { OutOfOperationTime = false, OperationTimeStart = OtherHalfOfTheDay, OperationTimeStop = OtherHalfOfTheDay.AddHours(1) };
            // It has the same hours as 'outside', but the connection test flag alone makes it
            // subscribe.
            data["tested"] = data["outside"];
            connection["tested"] = new FoodServerConnectionData { ConnectionWithServerTest = true };
            // A code with connection data but no entry in the data dictionary is not subscribed.
            connection["nodata"] = new FoodServerConnectionData { ConnectionWithServerTest = false };

            Func<string, bool> subscribed = code => (bool)updater.Call("CheckForRelayServiceSubscription", code);
            Assert.True(subscribed("inside"));
            Assert.False(subscribed("outside"));
            Assert.True(subscribed("overnight"));
            Assert.True(subscribed("aftermidnight"));
            Assert.True(subscribed("always"));
            Assert.True(subscribed("tested"));
            Assert.False(subscribed("nodata"));
        }
    }

    static int ConnectionCheck(string code)
    {
        // Opens a client over the service bus relay at the code's path, so a reply proves the
        // updater's relay host is open for that code.
        ChannelFactory<IOrderManager> factory = new ChannelFactory<IOrderManager>(new NetTcpRelayBinding(),
            new EndpointAddress(ServiceBusEnvironment.CreateServiceUri("sb", "YOUR_SERVICEBUS_NAMESPACE", code)));
        try
        {
            return factory.CreateChannel().ConnectionCheck();
        }
        finally
        {
            // Abort releases the factory at once, whether the call returned or threw.
            factory.Abort();
        }
    }

    [Fact]
    public void Relay_OpensWhileACodeIsInItsHoursAndClosesWhenNoneIs()
    {
        using (Sandbox sandbox = new Sandbox())
        using (PlatformStandIn platform = new PlatformStandIn(PlatformStandIn.FoodServer("1001", "127.0.0.1", 0, true, Open, Close)))
        using (TestUpdater updater = new TestUpdater())
        {
            sandbox.SetStatus(PrintService, "Running");
            sandbox.Store("FoodServerCode", "1001");
            updater.Start();
            // The test polls for the log line, as activation may finish after Start returns.
            Assert.True(Sandbox.Eventually(() => sandbox.Log.Contains("Service bus activated")));
            Assert.Equal(1, ConnectionCheck("1001"));

            // Moving the hours into the other half of the day leaves no code within its hours, so
            // the next pass must close the host.
            platform.Write(PlatformStandIn.FoodServer("1001", "127.0.0.1", 0, true, OtherHalfOfTheDay, OtherHalfOfTheDay.AddHours(1)));
            updater.UpdatePass();
            Assert.True(Sandbox.Eventually(() => updater.Field<ServiceHost>("sh") == null));
            Assert.ThrowsAny<Exception>(() => ConnectionCheck("1001"));
        }
    }

    [Fact]
    public void InternetCheck_LogsTheStateAndHurriesThePassWhileOffline()
    {
        using (Sandbox sandbox = new Sandbox())
        using (TestUpdater updater = new TestUpdater())
        {
            // A known interval is set first, so the check's change to it can be seen.
            updater.Field<System.Timers.Timer>("timer").Interval = 300000;
            updater.Call("InternetConnectionCheck_Elapsed", null, null);
            bool connected = sandbox.Log.Contains("InternetConnected True internet status");
            // The machine may be online or offline, so either log line passes.
            Assert.True(connected || sandbox.Log.Contains("InternetConnected False internet status  INTERNET_CONNECTION_OFFLINE"));
            // Offline shortens the pass interval to 30000 ms; online leaves it at 300000 ms.
            Assert.Equal(connected ? 300000 : 30000, updater.Field<System.Timers.Timer>("timer").Interval);
        }
    }

    [Fact]
    public void ProcessOrder_CountsOnlyAPrintedReplyFromPort4000_ElseTheSendTo9100_AndNotADroppedReply()
    {
        // The first use of PrintPorts runs its static constructor, which took these two results.
        Assert.Equal(0, PrintPorts.ResultWithNothingListening);
        // Port 9100 taking the order already counts as a success when 4000 is closed.
        Assert.Equal(1, PrintPorts.ResultWithOnly9100);
        PrintPorts.Answer = "Printed";
        PrintPorts.WaitListening();
        Assert.Equal(1, new OrderManager().ProcessOrder("<Orders><Order ClientName='Eleni'/></Orders>"));
        // The order reaches port 9100 as the exact text handed to ProcessOrder.
        lock (PrintPorts.Orders) Assert.Contains("<Orders><Order ClientName='Eleni'/></Orders>", PrintPorts.Orders);
        PrintPorts.Answer = "Out of paper";
        try
        {
            PrintPorts.WaitListening();
            // Any reply from 4000 other than Printed counts as a failure.
            Assert.Equal(0, new OrderManager().ProcessOrder("<Orders/>"));
        }
        finally
        {
            // Restored even when the assertion fails, since the ports stay up for later tests.
            PrintPorts.Answer = "Printed";
        }
        // A connection to 4000 that is reset before any reply also counts as a failure.
        PrintPorts.WhilePort4000Resets(() => Assert.Equal(0, new OrderManager().ProcessOrder("<Orders/>")));
        // ConnectionCheck answers 1, matching what the relay test receives through the service
        // bus.
        Assert.Equal(1, new OrderManager().ConnectionCheck());
    }
}
