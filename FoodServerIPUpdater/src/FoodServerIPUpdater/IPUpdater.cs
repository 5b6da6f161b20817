/*
 * Runs as a Windows service that keeps up to five food server codes, read from the registry, in
 * step with a remote web service, and hosts a relay endpoint for incoming orders. A five-minute
 * timer calls CheckFoodServer for each non-empty code. That call caches schedule and connection
 * data in two dictionaries, reports a changed external IP and may restart the local forwarding
 * service. A second timer reads those dictionaries to open or close the OrderManager ServiceHost.
 * A 30-second check shortens the update timer while the machine reports no connection. Changes to
 * the dictionaries and the host field take lock (this), because the timers fire on pool threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.ServiceProcess;
using Microsoft.ServiceBus;
using System.ServiceModel;
using System.ServiceModel.Description;
using OnPremiseOrderProcess;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using FoodServerIPUpdater.AlriNoService;
using RedirectPrintout.AlriNoService;
using SoftwareLocker;

namespace FoodServerIPUpdater
{
    public class IPUpdater : System.ServiceProcess.ServiceBase
    {
        /// <summary>
        /// Read once, when the type is first used, from the ServerURL app setting. The literal is
        /// used only when that key is absent from the configuration file.
        /// </summary>
        static string ServerURL = System.Configuration.ConfigurationManager.AppSettings["ServerURL"] ?? "http://orders-relay.example/AlriNoService.svc";
        /// <summary>
        /// Client proxy for the remote service, created in OnStart. It stays null if creation
        /// throws, and then each CheckFoodServer call ends in its catch.
        /// </summary>
        private AlriNoService.AlriNoService ServiceAlriNo;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Returns whether the machine reports an internet connection, and fills lpdwFlags with the
        /// ConnectionState bits that describe it. The second argument must be 0.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto)]
        private static extern bool InternetGetConnectedState(ref ConnectionState lpdwFlags, int dwReserved);

        /// <summary>
        /// Drives the per-code update in timer_Elapsed. Its interval is normally 5 minutes, but
        /// InternetConnectionCheck_Elapsed cuts it to 30 seconds while offline, and each tick puts
        /// it back to 5 minutes.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();

        /// <summary>
        /// Schedule data per food server code, filled by CheckFoodServer and read by
        /// CheckForRelayServiceSubscription. An entry is removed before each refresh, so a failed
        /// refresh leaves the code with no entry.
        /// </summary>
        private Dictionary<string, FoodServerData> FoodServersData = new Dictionary<string, FoodServerData>();
        //------Service bus relay part--------//
        private System.Timers.Timer ServiceBusRelayTimer = new System.Timers.Timer();
        /// <summary>
        /// Connection data per food server code. Entries are only overwritten, never removed, so
        /// the last successful fetch stays in use after a later failure.
        /// </summary>
        private Dictionary<string, FoodServerConnectionData> FoodServersConnectionData = new Dictionary<string, FoodServerConnectionData>();
        //-----------timer for checking if you have internet connection --------------//
        private System.Timers.Timer InternetConnectionCheck = new System.Timers.Timer();
        /// <summary>
        /// Codes 1 to 5 are loaded from registry values in OnStart. Null or empty codes are skipped
        /// by both timers. Code 1 also names the relay endpoint and is sent as the relay owner for
        /// every code.
        /// </summary>
        private static string FoodServerUID;
        private static string FoodServerUID2;
        private static string FoodServerUID3;
        private static string FoodServerUID4;
        private static string FoodServerUID5;


        private static string _CurrentIP = "";
        /// <summary>
        /// Only the setter persists anything, and only when the value differs. Setting the same IP
        /// twice writes the registry once.
        /// </summary>
        private static string CurrentIP
        {
            get
            {
                return _CurrentIP;
            }
            set
            {
                if (_CurrentIP != value)
                {
                    _CurrentIP = value;
                    // Opened writable because the setter stores a value. If the key is missing, it
                    // is created on the next step before SetValue.
                    AppRegistryKey regKey =
                        AppRegistry
                        .GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut")
                        .OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);
                    if (regKey == null)
                        regKey =
                            AppRegistry
                            .GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut")
                            .CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
                    regKey.SetValue("CurrentIP", _CurrentIP);
                }
            }
        }
        public IPUpdater()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: the event source is made first so every later WriteEntry has a
        /// source. Then the timers start, the client proxy is built, the codes are read, and one
        /// update runs at once. The timers start before the codes are loaded, so a tick that fires
        /// first sees them unset.
        /// </summary>
        protected override void OnStart(string[] args)
        {

            string SourceName = "FoodServerIPUpdater";
            string logName = "Forward Printout";

            // create event source if it does not exist
            if (!EventLog.SourceExists(SourceName))
            {
                EventLog.CreateEventSource(SourceName, logName);
            }

            // create EventLog and configure it
            EventLog eventLog = new EventLog();
            eventLog.Source = SourceName;
            // Lets a full log overwrite old entries, so the many WriteEntry calls in this class
            // keep working instead of failing on a full log.
            if (eventLog.OverflowAction != OverflowAction.OverwriteAsNeeded)
            {
                eventLog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 1);
            }
            //------------------------//
            //timer to check service bus relay status on all foodservers
            ServiceBusRelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(ServiceBusRelayTimer_Elapsed);
            // No interval is set for this timer, so it fires at the default System.Timers.Timer
            // interval of 100 ms and re-checks the relay state that often.
            ServiceBusRelayTimer.Start();
            //----------------//
            //timer to update ip of foodserver every xx minutes
            timer.Interval = TimeSpan.FromMinutes(5).TotalMilliseconds;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(this.timer_Elapsed);
            // The first tick would come only after 5 minutes. For that reason, OnStart ends by
            // calling timer_Elapsed directly.
            timer.Start();
            //----------------//
            //timer for checking if you have internet connection
            InternetConnectionCheck.Interval = TimeSpan.FromSeconds(30).TotalMilliseconds;
            InternetConnectionCheck.Elapsed += new System.Timers.ElapsedEventHandler(this.InternetConnectionCheck_Elapsed);
            // Every 30 seconds this logs the connection state, and it speeds up the update timer
            // when offline.
            InternetConnectionCheck.Start();
            //-----------------------//
            try
            {
                // A failure here is only logged. ServiceAlriNo then stays null, and every
                // CheckFoodServer call fails into its own catch.
                ServiceAlriNo = new AlriNoService.AlriNoServiceClient("CustomBinding_AlriNoService", ServerURL);
            }
            catch (Exception ex)
            {
                string SourceName1 = "FoodServerIPUpdater";
                EventLog eventLog1 = new EventLog();
                eventLog1.Source = SourceName1;
                string logName1 = "Forward Printout";
                string str = "lorvizo connection failed "+ex.Message+" "+ex.StackTrace;

                // create event source if it does not exist
                if (!EventLog.SourceExists(SourceName1))
                {
                    EventLog.CreateEventSource(SourceName1, logName1);
                }
                try
                {
                    eventLog1.WriteEntry(str, EventLogEntryType.Error);
                }
                catch (Exception)
                {
                    eventLog1.Clear();
                }


            }
            // Opened read-only because only values are read. It is created if missing, so the
            // GetValue calls below have a key to read.
            AppRegistryKey regKey =
                AppRegistry
                .GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut")
                .OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", false);
            if (regKey == null)
                regKey =
                    AppRegistry
                    .GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut")
                    .CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            try
            {
                // Writes the backing field rather than CurrentIP, so the value loaded at start is
                // not written straight back to the registry. A later IP change then compares
                // against this value.
                if (regKey.GetValue("CurrentIP") != null)
                    _CurrentIP = regKey.GetValue("CurrentIP").ToString();
            }
            catch (Exception ex)
            {
            }
            try
            {
                // A missing or unreadable value makes this line throw. The catch logs the code as
                // empty and leaves FoodServerUID null, which turns off relay hosting and the
                // update for code 1.
                FoodServerUID = regKey.GetValue("FoodServerCode").ToString();

                //creating log entery 
                EventLog eventLog1 = new EventLog();
                string sourceName1 = "FoodServerIPUpdater";
                eventLog1.Source = sourceName1;
                string logName1 = "Forward Printout";
                string str = "Initialize with foodServerID " + FoodServerUID;
                eventLog1.Source = sourceName1;

                // create event source if it does not exist
                if (!EventLog.SourceExists(sourceName1))
                {
                    EventLog.CreateEventSource(sourceName1, logName1);
                }
                try
                {
                    eventLog1.WriteEntry(str, EventLogEntryType.Error);
                }
                catch (Exception)
                {
                    eventLog1.Clear();
                }
                //-------------------//

            }
            catch (Exception ex)
            {
                //creating log entery 
                EventLog eventLog1 = new EventLog();
                string sourceName1 = "FoodServerIPUpdater";
                eventLog1.Source = sourceName1;
                string logName1 = "Forward Printout";
                string str = "Initialize with foodServerID empty";

                // create event source if it does not exist
                if (!EventLog.SourceExists(sourceName1))
                {
                    EventLog.CreateEventSource(sourceName1, logName1);
                }
                try
                {
                    eventLog1.WriteEntry(str, EventLogEntryType.Error);
                }
                catch (Exception)
                {
                    eventLog1.Clear();
                }
                //-------------------//

            }
            try
            {
                // Codes 2 to 5 follow the same pattern as code 1. A throw leaves that code null,
                // so both timers skip it.
                FoodServerUID2 = regKey.GetValue("FoodServerCode2").ToString();

            }
            catch (Exception ex)
            {
                //creating log entery 
                EventLog eventLog1 = new EventLog();
                string sourceName1 = "FoodServerIPUpdater";
                eventLog1.Source = sourceName1;
                string logName1 = "Forward Printout";
                string str = "Initialize with foodServerID2 empty";

                // create event source if it does not exist
                if (!EventLog.SourceExists(sourceName1))
                {
                    EventLog.CreateEventSource(sourceName1, logName1);
                }
                try
                {
                    eventLog1.WriteEntry(str, EventLogEntryType.Error);
                }
                catch (Exception)
                {
                    eventLog1.Clear();
                }
                //-------------------//

            }
            try
            {
                FoodServerUID3 = regKey.GetValue("FoodServerCode3").ToString();

            }
            catch (Exception ex)
            {
                //creating log entery 
                EventLog eventLog1 = new EventLog();
                string sourceName1 = "FoodServerIPUpdater";
                eventLog1.Source = sourceName1;
                string logName1 = "Forward Printout";
                string str = "Initialize with foodServerID3 empty";

                // create event source if it does not exist
                if (!EventLog.SourceExists(sourceName1))
                {
                    EventLog.CreateEventSource(sourceName1, logName1);
                }
                try
                {
                    eventLog1.WriteEntry(str, EventLogEntryType.Error);
                }
                catch (Exception)
                {
                    eventLog1.Clear();
                }
                //-------------------//

            }
            try
            {
                FoodServerUID4 = regKey.GetValue("FoodServerCode4").ToString();

            }
            catch (Exception ex)
            {
                //creating log entery 
                EventLog eventLog1 = new EventLog();
                string sourceName1 = "FoodServerIPUpdater";
                eventLog1.Source = sourceName1;
                string logName1 = "Forward Printout";
                string str = "Initialize with foodServerID4 empty";

                // create event source if it does not exist
                if (!EventLog.SourceExists(sourceName1))
                {
                    EventLog.CreateEventSource(sourceName1, logName1);
                }
                eventLog1.WriteEntry(str, EventLogEntryType.Error);
                //-------------------//

            }
            try
            {
                FoodServerUID5 = regKey.GetValue("FoodServerCode5").ToString();

            }
            catch (Exception ex)
            {
                //creating log entery 
                EventLog eventLog1 = new EventLog();
                string sourceName1 = "FoodServerIPUpdater";
                eventLog1.Source = sourceName1;
                string logName1 = "Forward Printout";
                string str = "Initialize with foodServerID5 empty";

                // create event source if it does not exist
                if (!EventLog.SourceExists(sourceName1))
                {
                    EventLog.CreateEventSource(sourceName1, logName1);
                }
                try
                {
                    eventLog1.WriteEntry(str, EventLogEntryType.Error);
                }
                catch (Exception)
                {
                    eventLog1.Clear();
                }
                //-------------------//

            }
            // Runs one update right away. The ElapsedEventArgs is null, which is fine because
            // timer_Elapsed never reads it.
            timer_Elapsed(timer, null);
            EventLog evntLog = new EventLog();
            string sourceName = "FoodServerIPUpdater";
            evntLog.Source = sourceName;
            logName = "Forward Printout";
            string msg = "Started service with foodserverip - " + FoodServerUID;

            // create event source if it does not exist
            if (!EventLog.SourceExists(sourceName))
            {
                EventLog.CreateEventSource(sourceName, logName);
            }
            try
            {
                evntLog.WriteEntry(msg, EventLogEntryType.Information);

            }
            catch (Exception)
            {
                evntLog.Clear();
            }
        }

        /// <summary>
        /// Each tick logs the connected flag and the ConnectionState bits as a warning. For
        /// example, a LAN link prints "InternetConnected True internet status
        /// INTERNET_CONNECTION_LAN". When not connected, the update timer is retargeted.
        /// </summary>
        private void InternetConnectionCheck_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {


            ConnectionState flags = 0;
            bool connectedToInternet = InternetGetConnectedState(ref flags, 0);
            EventLog evntLog = new EventLog();
            string sourceName = "FoodServerIPUpdater";
            evntLog.Source = sourceName;
            string logName = "Forward Printout";
            string msg = string.Format("InternetConnected {0} internet status ", connectedToInternet.ToString()) + " " + flags.ToString();
            // create event source if it does not exist
            if (!EventLog.SourceExists(sourceName))
            {
                EventLog.CreateEventSource(sourceName, logName);
            }

            try
            {
                evntLog.WriteEntry(msg, EventLogEntryType.Warning);

            }
            catch (Exception)
            {
                evntLog.Clear();
            }
            if (!connectedToInternet)
            {
                // Stopping and starting the timer resets its countdown, so the next update runs 30
                // seconds from now instead of at the end of a 5-minute wait. That update sets the
                // interval back to 5 minutes.
                timer.Interval = TimeSpan.FromSeconds(30).TotalMilliseconds;
                timer.Stop();
                timer.Start();
            }
        }
        /// <summary>
        /// Timer function for checking subsciption on Alrino service on every food server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ServiceBusRelayTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Held for the whole tick. This means a slow CheckForRelayServiceSubscription or host
            // activation holds up CheckFoodServer's dictionary updates and later ticks on other
            // threads until it returns.
            lock (this)
            {
                try
                {
                    // relayServiceOn is the OR over all non-empty codes. Any one code in its hours
                    // keeps the host open.
                    string relayService = FoodServerUID;
                    bool relayServiceOn = false;
                    if (!string.IsNullOrEmpty(relayService))
                        relayServiceOn |= CheckForRelayServiceSubscription(relayService);
                    else
                    {
                        EventLog evntLog = new EventLog();
                        string sourceName = "FoodServerIPUpdater";
                        evntLog.Source = sourceName;
                        string logName = "Forward Printout";
                        string msg = "Empty  foodServerID";
                        // create event source if it does not exist
                        if (!EventLog.SourceExists(sourceName))
                        {
                            EventLog.CreateEventSource(sourceName, logName);
                        }

                        try
                        {
                            evntLog.WriteEntry(msg, EventLogEntryType.Error);
                        }
                        catch (Exception)
                        {
                            evntLog.Clear();
                        }
                        evntLog.Dispose();
                    }
                    // This log reflects only code 1, because codes 2 to 5 are folded in after it.
                    if (relayServiceOn)
                    {
                        EventLog evntLog = new EventLog();
                        string sourceName = "FoodServerIPUpdater";
                        evntLog.Source = sourceName;
                        string logName = "Forward Printout";
                        string msg = "relayServiceOn ";
                        // create event source if it does not exist
                        if (!EventLog.SourceExists(sourceName))
                        {
                            EventLog.CreateEventSource(sourceName, logName);
                        }

                        try
                        {
                            evntLog.WriteEntry(msg, EventLogEntryType.Information);
                        }
                        catch (Exception)
                        {
                            evntLog.Clear();
                        }
                        evntLog.Dispose();
                    }
                    else
                    {
                        EventLog evntLog = new EventLog();
                        string sourceName = "FoodServerIPUpdater";
                        evntLog.Source = sourceName;
                        string logName = "Forward Printout";
                        string msg = "relayServiceOFF " + relayService;
                        // create event source if it does not exist
                        if (!EventLog.SourceExists(sourceName))
                        {
                            EventLog.CreateEventSource(sourceName, logName);
                        }

                        try
                        {
                            evntLog.WriteEntry(msg, EventLogEntryType.Information);
                        }
                        catch (Exception)
                        {
                            evntLog.Clear();
                        }
                        evntLog.Dispose();
                    }
                    relayService = FoodServerUID2;
                    if (!string.IsNullOrEmpty(relayService))
                        relayServiceOn |= CheckForRelayServiceSubscription(relayService);
                    relayService = FoodServerUID3;
                    if (!string.IsNullOrEmpty(relayService))
                        relayServiceOn |= CheckForRelayServiceSubscription(relayService);
                    relayService = FoodServerUID4;
                    if (!string.IsNullOrEmpty(relayService))
                        relayServiceOn |= CheckForRelayServiceSubscription(relayService);
                    relayService = FoodServerUID5;
                    if (!string.IsNullOrEmpty(relayService))
                        relayServiceOn |= CheckForRelayServiceSubscription(relayService);
                    // The host is opened when some code is active and none is open yet, and closed
                    // when no code is active. Calls on a tick with no change do nothing.
                    if (relayServiceOn && sh == null)
                        ActivateServiceBusService();
                    if (!relayServiceOn && sh != null)
                        DeactivateServiceBusService();
                }
                catch (Exception ex)
                {
                    EventLog evntLog = new EventLog();
                    string sourceName = "FoodServerIPUpdater";
                    evntLog.Source = sourceName;
                    string logName = "Forward Printout";
                    string msg = "CheckForRelayService " + ex.Message;
                    // create event source if it does not exist
                    if (!EventLog.SourceExists(sourceName))
                    {
                        EventLog.CreateEventSource(sourceName, logName);
                    }
                    evntLog.WriteEntry(msg, EventLogEntryType.Error);
                    evntLog.Dispose();

                }
            }
        }
        /// <summary>
        /// Decides whether one code should have the relay open now. A true ConnectionWithServerTest
        /// wins outright. Otherwise cached schedule data is needed: without OutOfOperationTime the
        /// answer is true, and with it the answer is whether now lies in the operating hours. A
        /// code with no cached data counts as closed.
        /// </summary>
        private bool CheckForRelayServiceSubscription(string foodServerID)
        {
            if (FoodServersConnectionData.ContainsKey(foodServerID) &&
                FoodServersConnectionData[foodServerID].ConnectionWithServerTest)
                return true;
            if (FoodServersData.ContainsKey(foodServerID))
            {
                if (FoodServersData[foodServerID].OutOfOperationTime)
                {
                    // Only the clock parts of the stored start and stop are used. They are placed
                    // on today's date so they can be compared with DateTime.Now.
                    DateTime timeStart, timeStop;
                    timeStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                        FoodServersData[foodServerID].OperationTimeStart.Hour,
                        FoodServersData[foodServerID].OperationTimeStart.Minute,
                        FoodServersData[foodServerID].OperationTimeStart.Second);
                    timeStop = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                        FoodServersData[foodServerID].OperationTimeStop.Hour,
                        FoodServersData[foodServerID].OperationTimeStop.Minute,
                        FoodServersData[foodServerID].OperationTimeStop.Second);
                    // Hours that cross midnight hold after the start and before the stop. For
                    // example, a 22:00 start and 02:00 stop hold from 22:00 until midnight and
                    // from midnight until 02:00. Both ends are exclusive.
                    if (timeStop < timeStart)
                        return (DateTime.Now > timeStart) || (DateTime.Now < timeStop);
                    // This is the same-day window, exclusive at both ends. For example, with
                    // 08:00–20:00 the result at 12:00 is true, and at exactly 08:00 or 20:00 it is
                    // false.
                    if ((DateTime.Now > timeStart) && (DateTime.Now < timeStop))
                        return true;
                    else
                        return false;
                }
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Relay host for OrderManager. Non-null means a host was opened and not yet closed. Only
        /// the activate and deactivate methods assign it.
        /// </summary>
        ServiceHost sh;
        /// <summary>
        /// starts the service bus relay service
        /// </summary>
        private void ActivateServiceBusService()
        {
            // The endpoint is named by code 1 only. With code 1 empty, no host is opened even if
            // codes 2 to 5 are active, and the relay timer retries on every tick.
            if (sh == null && !string.IsNullOrEmpty(FoodServerUID))
            {
                lock (this)
                {
                    try
                    {
                        sh = new ServiceHost(typeof(OrderManager), new Uri[0]);
                        // The endpoint address is built from the namespace and code 1 under the sb
                        // scheme. The host has no base addresses because the relay binding uses
                        // this absolute URI.
                        var ep = sh.AddServiceEndpoint(typeof(IOrderManager), new NetTcpRelayBinding(), ServiceBusEnvironment.CreateServiceUri("sb", "YOUR_SERVICEBUS_NAMESPACE", FoodServerUID)).Behaviors;



                        // The shared-secret credential is added as an endpoint behavior before
                        // Open, so it is in place when the listener registers with the relay.
                        TransportClientEndpointBehavior sasCredential = new TransportClientEndpointBehavior();
                        sasCredential.TokenProvider =
                        TokenProvider.CreateSharedSecretTokenProvider("owner", "YOUR_SHARED_SECRET_KEY");
                        ep.Add(sasCredential);



                        sh.Open();

                        string sourceName = "FoodServerIPUpdater";
                        string logName = "Forward Printout";
                        string msg = "Service bus activated " + "";

                        // create event source if it does not exist
                        if (!EventLog.SourceExists(sourceName))
                        {
                            EventLog.CreateEventSource(sourceName, logName);
                        }

                        // Log a service start message to the Application log.
                        EventLog.WriteEntry(sourceName, msg, EventLogEntryType.Information);
                    }
                    catch (Exception ex)
                    {
                        EventLog evntLog = new EventLog();
                        string sourceName = "FoodServerIPUpdater";
                        evntLog.Source = sourceName;
                        string logName = "Forward Printout";
                        string msg = "Service bus activation failed " + ex.Message;
                        // create event source if it does not exist
                        if (!EventLog.SourceExists(sourceName))
                        {
                            EventLog.CreateEventSource(sourceName, logName);
                        }

                        evntLog.WriteEntry(msg, EventLogEntryType.Error);
                        // Cleared on failure so the next relay tick, still seeing sh as null,
                        // tries a fresh host.
                        sh = null;

                    }
                }
            }
        }
        /// <summary>
        /// sh is set to null even when Close throws. The next activation then builds a new host
        /// instead of reusing one in an unknown state.
        /// </summary>
        private void DeactivateServiceBusService()
        {
            lock (this)
            {
                try
                {
                    if (sh != null)
                    {
                        sh.Close();

                        sh = null;
                    }
                }
                catch (Exception ex)
                {
                    sh = null;
                }
            }
        }

        /// <summary>
        /// Bit values for the flags returned by InternetGetConnectedState. [Flags] makes ToString
        /// list each set bit, for example "INTERNET_CONNECTION_LAN, INTERNET_RAS_INSTALLED".
        /// </summary>
        [Flags]
        private enum ConnectionState : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }
        /// <summary>
        /// method fo updating all food server statuses
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
#region chech for food server 1
            //ako je potrebno nesto azurirati onda azuriraj food server informacije
            timer.Stop();
            // This restores the normal period after the 30-second offline retry. Stop and Start
            // restart the countdown, so the next tick is 5 minutes after this one begins.
            timer.Interval = TimeSpan.FromMinutes(5).TotalMilliseconds;
            timer.Start();
            string foodServerId = FoodServerUID;
            if (!string.IsNullOrEmpty(foodServerId))
                CheckFoodServer(foodServerId);
            foodServerId = FoodServerUID2;
            if (!string.IsNullOrEmpty(foodServerId))
                CheckFoodServer(foodServerId);
            foodServerId = FoodServerUID3;
            if (!string.IsNullOrEmpty(foodServerId))
                CheckFoodServer(foodServerId);
            foodServerId = FoodServerUID4;
            if (!string.IsNullOrEmpty(foodServerId))
                CheckFoodServer(foodServerId);
            foodServerId = FoodServerUID5;
            if (!string.IsNullOrEmpty(foodServerId))
                CheckFoodServer(foodServerId);
            // After the checks, the forwarding service is started if it is stopped or stopping.
            // Start is not awaited, and a call that throws here ends the tick.
            ServiceController controller = new ServiceController("Zaldavex Forward Printout");
            if (controller.Status.Equals(ServiceControllerStatus.Stopped) ||
                controller.Status.Equals(ServiceControllerStatus.StopPending))
            {
                controller.Start();
            }
            controller.Dispose();
#endregion
            return;

        }
        /// <summary>
        /// Stops the forwarding service, then starts it, within one 15-second budget. For example,
        /// if the stop takes 4000 ms, the start is given 11000 ms to reach Running. Timeouts and
        /// failures in either step are ignored.
        /// </summary>
        private void RestartForwardPrintout()
        {
            ServiceController forwardPrintOutService, ipUpdaterService;
            forwardPrintOutService = new ServiceController("Zaldavex Forward Printout");
            ipUpdaterService = new ServiceController("Zaldavex Food server ip updater");

            int millisec1 = Environment.TickCount;
            TimeSpan timeout = TimeSpan.FromMilliseconds(15000);
            try
            {
                forwardPrintOutService.Stop();
                forwardPrintOutService.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch (Exception ex)
            {
            }
            // count the rest of the timeout
            int millisec2 = Environment.TickCount;
            try
            {
                // The remaining budget is 15000 ms minus the time the stop took, measured with
                // TickCount.
                timeout = TimeSpan.FromMilliseconds(15000 - (millisec2 - millisec1));
                forwardPrintOutService.Start();
                forwardPrintOutService.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (Exception ex)
            {
            }
            forwardPrintOutService.Dispose();
            ipUpdaterService.Dispose();
        }
        /// <summary>
        /// method for updating food server information
        /// </summary>
        /// <param name="foodServerID"></param>
        private void CheckFoodServer(string foodServerID)
        {
            // The stale entry is removed first. If a platform call below throws, the relay check
            // finds no data and treats this code as closed, while the connection data keeps its
            // last value. The dictionaries change under the relay check's lock (this).
            try
            {
                lock (this)
                {
                    if (FoodServersData.ContainsKey(foodServerID))
                        FoodServersData.Remove(foodServerID);
                }
                // The calls to the remote service run outside the lock, so a slow call does not
                // block the relay timer. A throw in any of these three skips all later steps for
                // this code.
                FoodServerConnectionData foodServerConnectionData = ServiceAlriNo.GetFoodSreverConnectionData(foodServerID);

                FoodServerData foodServerData = ServiceAlriNo.GetFoodSreverData(foodServerID);

                // Code 1 is sent as the relay owner for every code checked, since only code 1
                // names the hosted endpoint.
                ServiceAlriNo.SetFoodServerRelayServiceData(foodServerID, FoodServerUID);

                lock (this)
                {
                    // Both entries are stored together under the lock, so the relay check sees a
                    // matching pair.
                    FoodServersData[foodServerID] = foodServerData;
                    FoodServersConnectionData[foodServerID] = foodServerConnectionData;
                }
                if (IpFinder.GetExternalIp() != null)
                {
                    string external_ip = IpFinder.GetExternalIp().ToString();
                    if (foodServerConnectionData.FoodServerIP != external_ip &&
                         !string.IsNullOrEmpty(foodServerConnectionData.FoodServerIP))
                    {//nova ip nastala trazi
                        // The CurrentIP setter persists the new address to the registry before it
                        // is sent to the remote service.
                        CurrentIP = external_ip;
                        foodServerConnectionData.FoodServerIP = CurrentIP;

                        ServiceAlriNo.SetFoodSreverConnectionData(foodServerID, foodServerConnectionData);

                    }
                }
                // A returned DisconnectionState of 2 triggers a stop and start of the forwarding
                // service. This happens on every check while the value stays 2.
                if (foodServerConnectionData.DisconnectionState == 2)
                {
                    RestartForwardPrintout();
                }


            }
            catch (Exception ex)
            {
                // Any failure for this code is logged with its stack trace, and the other codes
                // are still checked by the caller.
                string SourceName = "FoodServerIPUpdater";
                string logName = "Forward Printout";

                // create event source if it does not exist
                if (!EventLog.SourceExists(SourceName))
                {
                    EventLog.CreateEventSource(SourceName, logName);
                }
                EventLog.WriteEntry("FoodServerIPUpdater", ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        /// <summary>
        /// The timers stop first so that no new tick reopens the host after it is closed. A handler
        /// already running may still finish.
        /// </summary>
        protected override void OnStop()
        {
            timer.Stop();
            ServiceBusRelayTimer.Stop();
            InternetConnectionCheck.Stop();
            DeactivateServiceBusService();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
    }
}
