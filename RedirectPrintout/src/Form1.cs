/*
 * Edits settings for two Windows services, kept in an application registry key, and lists saved
 * XML orders so one can be sent again for printing. On load the form reads every setting into its
 * controls, installs the services from the application folder when the updater service is missing,
 * starts both, fills the order list and starts a timer that reloads it every ten seconds. Most
 * settings are written back by their own control handlers. The code page, and a printer name typed
 * by hand, are written only by RestartServices, which also runs when the form closes. Reprinting
 * sends the selected order's XML to port 9100 on the local machine.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;
using SoftwareLocker;
using System.IO;
using System.Reflection;
using System.Xml;
using AlriNoAzure;
namespace RedirectPrintout
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Folder scanned for *.xml orders. It is set on load from the registry or a default, and
        /// replaced when a folder is browsed to.
        /// </summary>
        string DataFolder = "";
        /// <summary>
        /// Latest LastWriteTime seen by LoadList, kept between passes.
        /// </summary>
        DateTime MaxDateAlreadyLoaded;

        public Form1()
        {
            InitializeComponent();
        }

        private void SelectPrinterBtn_Click(object sender, EventArgs e)
        {
            // Each handler that writes settings opens the key for writing and creates it when
            // opening returns null, so the first write on a new machine still has a key.
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }


            PrintDialog pd = new PrintDialog();
            // A new PrinterSettings starts on the default printer, so the dialog opens with it
            // selected.
            pd.PrinterSettings = new System.Drawing.Printing.PrinterSettings();

            System.Windows.Forms.DialogResult result = pd.ShowDialog(this);

            if (System.Windows.Forms.DialogResult.OK == result)
            {
                // The name is stored at once on OK. Cancel leaves both the registry and the text
                // box as they were.
                Reg.SetValue("ForwardToPrinter", pd.PrinterSettings.PrinterName);
                PrinterName.Text = pd.PrinterSettings.PrinterName;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware","ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            // Each value is read in its own try, so one value that fails falls back to its default
            // without stopping the rest. For example, a failed code page read gives "1253" while
            // the printer name read can still succeed.
            try
            {
                PrinterName.Text = Reg.GetValue("ForwardToPrinter").ToString();
            }
            catch (Exception ex)
            {
                PrinterName.Text = "";
            }
            try
            {
                CodePage.Text = Reg.GetValue("PrinterCodePage").ToString();
            }
            catch (Exception ex)
            {
                CodePage.Text = "1253";
            }
            try
            {
                StartDoc.Text = Reg.GetValue("StartDoc").ToString();
            }
            catch (Exception ex)
            {
                StartDoc.Text = "";
            }
            try
            {
                EndDoc.Text = Reg.GetValue("EndDoc").ToString();
            }
            catch (Exception ex)
            {
                EndDoc.Text = "";
            }
            try
            {
                FoodServerCode.Text = Reg.GetValue("FoodServerCode").ToString();
            }
            catch (Exception ex)
            {
                FoodServerCode.Text = "";
            }
            try
            {
                FoodServerCode2.Text = Reg.GetValue("FoodServerCode2").ToString();
            }
            catch (Exception ex)
            {
                FoodServerCode2.Text = "";
            }
            try
            {
                FoodServerCode3.Text = Reg.GetValue("FoodServerCode3").ToString();
            }
            catch (Exception ex)
            {
                FoodServerCode3.Text = "";
            }
            try
            {
                FoodServerCode4.Text = Reg.GetValue("FoodServerCode4").ToString();
            }
            catch (Exception ex)
            {
                FoodServerCode4.Text = "";
            }
            try
            {
                FoodServerCode5.Text = Reg.GetValue("FoodServerCode5").ToString();
            }
            catch (Exception ex)
            {
                FoodServerCode5.Text = "";
            }
            try
            {
                Margins.Text = Reg.GetValue("margins").ToString();
            }
            catch (Exception ex)
            {
                Margins.Text = "";
            }
            try
            {
                bool bValue = false;
                // If the stored text does not parse as a boolean, TryParse leaves bValue false, so
                // the box is unchecked.
                bool.TryParse(Reg.GetValue("XMLData").ToString(), out bValue);
                this.XMLData.Checked = bValue;
            }
            catch (Exception ex)
            {
                XMLData.Checked = false;
            }

            try
            {
                DataFolder = FolderPath.Text = Reg.GetValue("DataFolder").ToString();
            }
            catch (Exception ex)
            {
                // The default folder is saved to the registry right away, so later loads read it
                // back instead of landing here again.
                DataFolder = FolderPath.Text = AppDomain.CurrentDomain.BaseDirectory + @"data";
                FolderForData(DataFolder);
            }

            // Makes sure the folder exists before LoadList enumerates it, since GetFiles on a
            // missing directory throws.
            if (!Directory.Exists(DataFolder))
            {
                Directory.CreateDirectory(DataFolder);
            }
            DirectoryInfo directoryInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

            // Only the updater service is checked; when it is absent, both executables are
            // installed with -i from the application folder. Each WaitForExit keeps the installs
            // in order, and a failure to run them is shown.
            if (!DoesServiceExist("Zaldavex Food server ip updater"))
            {
                try
                {
                    Process process = new Process();
                    process.StartInfo = new ProcessStartInfo(directoryInfo.ToString() + "\\ForwardPrinting.exe", "-i");
                    process.Start();
                    process.WaitForExit();

                    Process process2 = new Process();
                    process2.StartInfo = new ProcessStartInfo(directoryInfo.ToString() + "\\FoodServerIPUpdater.exe", "-i");
                    process2.Start();
                    process2.WaitForExit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Installing the services failed: " + ex.Message);
                }
            }
            // Both services are started even when they already run. The exception Start throws in
            // that case is swallowed by StartService.
            StartService("Zaldavex Forward Printout");
            StartService("Zaldavex Food server ip updater");
            // The list is filled before the timer starts, so orders show without waiting for the
            // first ten-second tick.
            LoadList();
            timer.Start();
        }

        private bool DoesServiceExist(string serviceName)
        {
            // Matches on the service name, not the display name, with case-sensitive string
            // equality.
            return ServiceController.GetServices().Any(serviceController => serviceController.ServiceName.Equals(serviceName));
        }

        /// <summary>
        /// Rebuilds the list on every call, re-parsing each XML file in the date range. One item
        /// stays selected across passes, found again by its file name.
        /// </summary>
        private void LoadList()
        {

            DirectoryInfo directoryInfo = new DirectoryInfo(DataFolder);
            FileInfo[] fileinfos = directoryInfo.GetFiles("*.xml");
            // The selected item's text is its file name, recorded here before Clear drops the
            // items.
            string selectedFile = OrderList.SelectedItems.Count > 0 ? OrderList.SelectedItems[0].Text : null;
            OrderList.Items.Clear();
            // While the selected order's file is still there, the selection moves only to a file
            // written later than any listed before; otherwise it ends on the newest file.
            if (!fileinfos.Any(file => file.Name == selectedFile))
                MaxDateAlreadyLoaded = FromDate.Value.Date;
            
            foreach(FileInfo fl in fileinfos)
            {
                DateTime dt = fl.LastWriteTime;
                // Only the date parts are compared, so the range is inclusive at both ends. With
                // FromDate on one day and ToDate the next, files written at any time of either day
                // are listed.
                if(dt.Date >= FromDate.Value.Date)
                {
                    if(dt.Date <= ToDate.Value.Date)
                    {
                        System.Xml.XmlDocument doc = new XmlDocument();
                        doc.Load(fl.FullName);
                        ListViewItem item = new ListViewItem();
                        item.Text = fl.Name;
                        // Columns are Code (file name), Client (the order's ClientName) and Date
                        // (write time in the current culture).
                        XmlNode clientName = doc.DocumentElement.SelectSingleNode("Order/@ClientName");
                        item.SubItems.Add(clientName == null ? "" : clientName.Value);
                        item.SubItems.Add(dt.ToString());
                        // The parsed document is kept in the item's Tag. The selection handler
                        // reads it and PrintBtn_Click sends it, so both use the file as it was at
                        // this pass.
                        item.Tag = doc;
                        OrderList.Items.Add(item);
                        // Example: files a at 10:00 and b at 11:00 exist, a is selected, and
                        // MaxDateAlreadyLoaded is 11:00 from the last pass; then a new file c at
                        // 12:00 appears. If the files come in the order a, b, c, a is reselected
                        // by the else branch and b changes nothing. Because c is later than 11:00,
                        // a is deselected, c is selected and the maximum becomes 12:00.
                        if (fl.LastWriteTime > MaxDateAlreadyLoaded)
                        {
                            MaxDateAlreadyLoaded = fl.LastWriteTime;
                            if (OrderList.SelectedItems.Count > 0)
                            {
                                OrderList.SelectedItems[0].Selected = false;
                            }
                            OrderList.Items[OrderList.Items.Count - 1].Selected = true;
                        }
                        else if (fl.Name == selectedFile && OrderList.SelectedItems.Count == 0)
                        {
                            item.Selected = true;
                        }
                    }
                }
            }
            // Column widths follow the longest cell after every reload.
            OrderList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

        /// <summary>
        /// Loads both assemblies from their paths and compares their version strings. Any
        /// exception, such as a missing file or one that is not an assembly, yields false.
        /// </summary>
        public bool IsSameVersion(string fileName, string fileName2)
        {
            bool same = false;
            try
            {
                if (Assembly.LoadFile(fileName).GetName().Version.ToString() ==
                    Assembly.LoadFile(fileName2).GetName().Version.ToString())
                {
                    same = true;
                }
            }
            catch (Exception ex)
            {
                same = false;
            }

            return same;
        }

        /// <summary>
        /// Turns space-separated decimal character codes into a string; for example, "65 66" gives
        /// "AB". Each number before a space is converted in the loop, and the text after the last
        /// space is converted after it. An empty string, doubled spaces or a trailing space leave
        /// an empty piece, which Convert.ToInt32 rejects with a FormatException. Codes outside 0 to
        /// 65535 make Convert.ToChar throw.
        /// </summary>
        private string GetAsciiString(string DecimalChars)
        {
            string r = "";
            int n = DecimalChars.IndexOf(" ");
            int startPos = 0;
            string x = "";
            while (n != -1)
            {
                x = DecimalChars.Substring(startPos, n - startPos);
                char cR = Convert.ToChar(Convert.ToInt32(x));
                startPos = n + 1;
                n = DecimalChars.IndexOf(" ", startPos);
                r += cR;
            }
            x = DecimalChars.Substring(startPos, DecimalChars.Length - startPos);
            char cRn = Convert.ToChar(Convert.ToInt32(x));

            r += cRn;
            return r;
        }

        private void Form1_Leave(object sender, EventArgs e)
        {

        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing always saves the printer name and code page and restarts both services,
            // waiting on each stop and start before the form goes.
            RestartServices();
        }

        /// <summary>
        /// Stop and start each wait up to 15 seconds, so one restart can block the UI for up to 30
        /// seconds. Errors in either step are ignored, so a service that was not running is simply
        /// started.
        /// </summary>
        private void RestartService(string ServiceName)
        {
            StopService(ServiceName);
            StartService(ServiceName);
        }

        private void StartService(string ServiceName)
        {
            // A service name that is not installed makes Start throw. That exception is ignored
            // here, so callers get no sign of failure.
            ServiceController ctrl = new ServiceController(ServiceName);
            try
            {
                ctrl.Start();
                // Waits at most 15 seconds for Running. On timeout, WaitForStatus throws a
                // TimeoutException, which is swallowed as well.
                ctrl.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(15000));
            }
            catch (Exception ex)
            {
            }
        }

        private void StopService(string ServiceName)
        {
            ServiceController ctrl = new ServiceController(ServiceName);
            try
            {
                ctrl.Stop();
                ctrl.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(15000));

            }
            catch (Exception ex)
            {
            }
        }

        private void RestartServices()
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            // Only these two settings are saved here; the others are saved by their own control
            // handlers.
            Reg.SetValue("ForwardToPrinter", PrinterName.Text);
            Reg.SetValue("PrinterCodePage", CodePage.Text);
            RestartService("Zaldavex Forward Printout");
            RestartService("Zaldavex Food server ip updater");
        }

        private void TestPrinterBtn_Click(object sender, EventArgs e)
        {
        }

        private void RestartService_Click(object sender, EventArgs e)
        {
            RestartServices();
        }

        private void StartDoc_Leave(object sender, EventArgs e)
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            Reg.SetValue("StartDoc", StartDoc.Text);
        }


        private void EndDoc_Leave(object sender, EventArgs e)
        {

            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            Reg.SetValue("EndDoc", EndDoc.Text);
        }

        private void XMLData_CheckedChanged(object sender, EventArgs e)
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            // Stores the checked state at each change, and Form1_Load reads it back through
            // ToString and bool.TryParse. Setting Checked to true in Form1_Load also fires this
            // handler, which writes the same value back.
            Reg.SetValue("XMLData", this.XMLData.Checked);

        }

        private void FoodServerCode_Leave(object sender, EventArgs e)
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            // The codes are stored trimmed, while StartDoc and EndDoc are stored exactly as typed.
            Reg.SetValue("FoodServerCode", this.FoodServerCode.Text.Trim());
        }

        private void FoodServerCode2_Leave(object sender, EventArgs e)
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            Reg.SetValue("FoodServerCode2", this.FoodServerCode2.Text.Trim());
        }

        private void FoodServerCode3_Leave(object sender, EventArgs e)
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            Reg.SetValue("FoodServerCode3", this.FoodServerCode3.Text.Trim());
        }

        private void FoodServerCode4_Leave(object sender, EventArgs e)
        {

            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            Reg.SetValue("FoodServerCode4", this.FoodServerCode4.Text.Trim());
        }

        private void FoodServerCode5_Leave(object sender, EventArgs e)
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            Reg.SetValue("FoodServerCode5", this.FoodServerCode5.Text.Trim());
        }

        private void BrowseFolderBtn_Click(object sender, EventArgs e)
        {
            BrowseForFolder.ShowNewFolderButton = true;
            // The dialog always opens at Program Files, not at the current data folder.
            BrowseForFolder.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            if(BrowseForFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The new folder is saved before DataFolder changes. Its files appear at the next
                // LoadList call, on the next timer tick.
                FolderForData(BrowseForFolder.SelectedPath);
                DataFolder = FolderPath.Text = BrowseForFolder.SelectedPath;
            }
        }

        /// <summary>
        /// Stores the trimmed path, while callers keep the untrimmed one in DataFolder until the
        /// next load.
        /// </summary>
        void FolderForData(string dataFolder)
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);

            if (Reg is null)
            {
                Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").CreateSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut");
            }
            Reg.SetValue("DataFolder", dataFolder.Trim());
        }
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                MinimizeIcon.Visible = true;
                // The balloon is asked to show for 3000 ms. Double-clicking the icon restores the
                // form and hides the icon again.
                MinimizeIcon.ShowBalloonTip(3000, "Redirect to printer", "Application is still running", System.Windows.Forms.ToolTipIcon.Info);         
            }
        }

        private void MinimizeIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Show and resetting WindowState bring the form back from the minimized state. Hiding
            // the icon undoes what Form1_Resize made visible.
            Show();
            this.WindowState = FormWindowState.Normal;
            MinimizeIcon.Visible = false;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // ToDate's text is its default long-date display, compared with today's long date in
            // the current culture. When the day changes, or a user picks another end date, the
            // next tick resets the range to yesterday through today.
            if (ToDate.Text != DateTime.Now.Date.ToLongDateString())
            {
                ToDate.Value = DateTime.Now.Date;
                FromDate.Value = DateTime.Now.Date - TimeSpan.FromDays(1);
            }
            // Reloading every tick picks up new order files and moves the selection as LoadList
            // decides.
            LoadList();
        }

        private void printMenuItem_Click(object sender, EventArgs e)
        {
            // The tray menu reuses the print button's handler, so the same selection check
            // applies.
            PrintBtn_Click(sender, e);
        }

        private void OrderList_MouseUp(object sender, MouseEventArgs e)
        {
            
        }

        private void PrintBtn_Click(object sender, EventArgs e)
        {
            if (OrderList.SelectedItems.Count == 0)
            {
                MessageBox.Show("Select order to print");
                return;
            }
            // The order goes to port 9100 on the local machine as UTF-16 little-endian text. A
            // separate "<data_end>" marker in the same encoding follows it.
            ClientSocket objClientSocket = new ClientSocket();
            objClientSocket.Connect("127.0.0.1", 9100);
            XmlDocument xml = OrderList.SelectedItems[0].Tag as XmlDocument;
            // This sets RePrint on the cached document in the item's Tag. It stays set until the
            // next LoadList re-reads the file.
            xml.DocumentElement.SetAttribute("RePrint", "true");
            byte[] msg = System.Text.Encoding.Unicode.GetBytes(xml.OuterXml);
            objClientSocket.Send(msg);
            objClientSocket.Send(System.Text.Encoding.Unicode.GetBytes("<data_end>"));
            objClientSocket.Disconnect();
        }

        private void Margins_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void Margins_KeyUp(object sender, KeyEventArgs e)
        {
            AppRegistryKey Reg = AppRegistry.GetAppRegistryKey("ZaldavexSoftware", "ForwardPrintOut").OpenSubKey(@"Software\ZaldavexSoftware\ForwardPrintOut", true);
            int cnt = 0;
             string  t;
             string l , b ,r;
             int j; int k;
            // Margins are saved only when the trimmed text has exactly three commas and a
            // non-empty last part. Trace of "10,20,30,40": j=2 gives l as "10"; k=5 gives r from
            // ",20" as "20"; p=8 gives b from ",30" as "30"; t from ",40" is "40"; so the text is
            // saved. "10,20,30," is not saved, because t is empty. The other parts are not
            // checked, so ",,,5" is saved, and no part is checked to be a number.
            Margins.Text = Margins.Text.Trim();
            string Margins1 = Margins.Text.Trim();
            for( int i = 0; i <Margins1.Length; i++ )
            {
             char ch = Margins1[i];
                if( ch == ',')
                cnt++;
            }
            if( cnt != 3 )
                return;
           j =  Margins.Text.IndexOf(",");
           l = Margins.Text.Substring(0,j );
           l = l.Replace(",","");
          k = Margins.Text.IndexOf(",", j +1);
          r = Margins.Text.Substring(j, k - j);
          r = r.Replace(",","");
           int p = Margins.Text.IndexOf(",",k +1);
           b = Margins.Text.Substring(k, p - k);
           b = b.Replace(",","");
            t = Margins.Text.Substring(p);
            t = t.Replace(",","");
            if(string.IsNullOrEmpty(t))
                return;
            Reg.SetValue("margins", Margins.Text);

        }

        private void OrderList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the client fields from the Order element's ClientName, Address and Phone
            // attributes. GetAttribute returns an empty string for any attribute that is missing.
            // When the selection becomes empty, the fields keep their last values.
            if (OrderList.SelectedItems.Count > 0)
            {
                XmlDocument xml = OrderList.SelectedItems[0].Tag as XmlDocument;
                XmlElement ele = xml.DocumentElement.SelectSingleNode("Order") as XmlElement;

                Client.Text = ele.GetAttribute("ClientName");
                Address.Text= ele.GetAttribute("Address");
                Telephone.Text = ele.GetAttribute("Phone");
            }
        }

        private void RemoveBtn_Click(object sender, EventArgs e)
        {
            // Both services are stopped before their executables run with -u, one after the other.
            // Unlike the install in Form1_Load, a failure to start either process is not caught
            // here.
            StopService("Zaldavex Forward Printout");
            StopService("Zaldavex Food server ip updater");
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory + "\\ForwardPrinting.exe", "-u");
            process.Start();
            process.WaitForExit();


            Process process2 = new Process();
            process2.StartInfo = new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory + "\\FoodServerIPUpdater.exe", "-u");
            process2.Start();
            process2.WaitForExit();
        }
    }
}
