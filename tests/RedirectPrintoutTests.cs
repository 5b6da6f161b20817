/*
 * Drives the real main window through its private fields and handlers so that each test can check
 * what the window stores and starts. OpenWindow shows a Form1 inside a Sandbox, reads its controls
 * and calls its handlers by name, and answers modal dialogs from a polling timer. The tests write
 * order files into the sandbox folder and then assert on settings, service statuses, control
 * values and what reaches PrintPorts. Each test opens its own Sandbox before its window and
 * disposes the window first, so the window is closed while the sandbox still exists.
 */
extern alias Window;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Form1 = Window::RedirectPrintout.Form1;

/// <summary>
/// Form1 as the program opens it, its controls and handlers reached by name.
/// </summary>
public sealed class OpenWindow : IDisposable
{
    /// <summary>
    /// The two names under which Sandbox records installed services; tests pass them to SetStatus
    /// and Status.
    /// </summary>
    public const string Updater = "Zaldavex Food server ip updater", PrintService = "Zaldavex Forward Printout";
    public readonly Form1 Form = new Form1();

    /// <summary>
    /// Runs once, before the first window is built. Every data folder path that Form1 builds
    /// depends on the trailing slash added here, for example the base directory plus "data" in the
    /// start test.
    /// </summary>
    static OpenWindow()
    {
        // xunit names the test domain's base folder without the trailing separator that a
        // program's has, and Form1 appends the installers' names to it.
        AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(AppDomain.CurrentDomain);
        setup.ApplicationBase = setup.ApplicationBase.TrimEnd('/') + "/";
    }

    /// <summary>
    /// With installed true, both services are already present and stopped before the form opens.
    /// With installed false, they are absent, so the start test can see the form install them.
    /// </summary>
    public OpenWindow(Sandbox sandbox, bool installed = true)
    {
        if (installed)
        {
            sandbox.SetStatus(Updater, "Stopped");
            sandbox.SetStatus(PrintService, "Stopped");
        }
        Form.Show();
        // Pumps the messages queued by showing the window before any test reads its controls.
        Application.DoEvents();
    }

    /// <summary>
    /// Reads a private instance field of Form1. A wrong name makes GetField return null and the
    /// GetValue call throw. A wrong T makes the cast throw InvalidCastException.
    /// </summary>
    public T Control<T>(string name)
    {
        return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    /// <summary>
    /// Calls a private handler directly. A parameterless method gets no arguments. Otherwise it
    /// gets sender and e, and a missing e becomes EventArgs.Empty. An unknown handler name leaves
    /// method null, so Invoke throws.
    /// </summary>
    public void Call(string handler, object sender = null, object e = null)
    {
        MethodInfo method = typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
        method.Invoke(Form, method.GetParameters().Length == 0 ? null : new[] { sender, e ?? EventArgs.Empty });
    }

    /// <summary>
    /// Sets the text and then calls the matching _Leave handler, which stands in for focus leaving
    /// the box without any real focus change.
    /// </summary>
    public void Leave(string textBox, string text)
    {
        Control<TextBox>(textBox).Text = text;
        Call(textBox + "_Leave");
    }

    /// <summary>
    /// Runs the action, which opens a modal dialog; the dialog is handled by the given step and
    /// closed with its button of that text. Gives the dialog.
    /// </summary>
    public Form InDialog(Action action, string button, Action<Form> step = null)
    {
        Form dialog = null;
        // The timer ticks on the UI thread. It keeps firing while action sits inside the dialog's
        // modal message loop, so it can find and answer the dialog from within that loop.
        Timer timer = new Timer { Interval = 300 };
        timer.Tick += (sender, e) =>
        {
            // The dialog is the first visible open form other than the main window.
            dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form != Form && form.Visible);
            if (dialog == null) return;
            // The timer stops before step and the click so that later ticks cannot find the same
            // dialog again while it is still closing.
            timer.Stop();
            step?.Invoke(dialog);
            // Clicking the button closes the modal dialog, which lets action return. If no button
            // has that text, First throws inside the tick.
            Controls(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
        };
        timer.Start();
        // If action opens no dialog, it returns normally and the result stays null; the print test
        // relies on this when checking for a message box.
        action();
        timer.Dispose();
        return dialog;
    }

    /// <summary>
    /// Walks the control tree lazily in depth-first pre-order, so each parent comes before its
    /// children. Tests use it to find controls that no field names.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
    {
        foreach (Control child in parent.Controls)
        {
            yield return child;
            foreach (Control grandChild in Controls(child)) yield return grandChild;
        }
    }

    public void Dispose()
    {
        // Close runs the form's closing logic before Dispose. The restart test relies on this when
        // it checks that the code page was stored.
        Form.Close();
        Form.Dispose();
    }
}

public class RedirectPrintoutTests
{
    /// <summary>
    /// Writes a one-order file and backdates it. The address is "Street " plus the file name, and
    /// the phone is "210" plus the client's length: "newest.xml" with a six-letter client gives
    /// "Street newest.xml" and "2106". The write time is what the date filter sees.
    /// </summary>
    static string Order(string folder, string name, string client, DateTime written)
    {
        string file = Path.Combine(folder, name);
        File.WriteAllText(file, "<Orders><Order ClientName='" + client + "' Address='Street " + name + "' Phone='210" + client.Length + "'/></Orders>");
        File.SetLastWriteTime(file, written);
        return file;
    }

    [Fact]
    public void Start_FillsTheFieldsCreatesTheDataFolderInstallsAndStartsBothServices()
    {
        using (Sandbox sandbox = new Sandbox())
        {
            // Both values are stored before the window opens, so they must appear in the fields
            // straight from startup.
            sandbox.Store("FoodServerCode3", "3003");
            sandbox.Store("margins", "1,2,3,4");
            string dataFolder = AppDomain.CurrentDomain.BaseDirectory + "data";
            using (OpenWindow window = new OpenWindow(sandbox, installed: false))
            {
                Assert.Equal("3003", window.Control<TextBox>("FoodServerCode3").Text);
                Assert.Equal("1,2,3,4", window.Control<TextBox>("Margins").Text);
                // No code page was stored, so "1253" is the form's own default.
                Assert.Equal("1253", window.Control<TextBox>("CodePage").Text);
                Assert.Equal(dataFolder, sandbox.Setting("DataFolder"));
                Assert.Equal(dataFolder, window.Control<TextBox>("FolderPath").Text);
                Assert.True(Directory.Exists(dataFolder));
                Assert.Equal("Running", sandbox.Status(OpenWindow.Updater));
                Assert.Equal("Running", sandbox.Status(OpenWindow.PrintService));
                Assert.True(window.Control<Timer>("timer").Enabled);
            }
        }
    }

    [Fact]
    public void PrinterButton_StoresThePrinterChosenInThePrintDialog()
    {
        using (Sandbox sandbox = new Sandbox())
        using (OpenWindow window = new OpenWindow(sandbox))
        {
            // OK is clicked in the print dialog, and the chosen printer must be both stored and
            // shown.
            Form dialog = window.InDialog(() => window.Call("SelectPrinterBtn_Click"), "OK");
            Assert.NotNull(dialog);
            Assert.NotNull(sandbox.Setting("ForwardToPrinter"));
            Assert.Equal(sandbox.Setting("ForwardToPrinter"), window.Control<TextBox>("PrinterName").Text);
        }
    }

    [Fact]
    public void Fields_AreStoredWhenLeftOrTicked_CodesTrimmed_AndTheChosenFolderShown()
    {
        using (Sandbox sandbox = new Sandbox())
        using (OpenWindow window = new OpenWindow(sandbox))
        {
            window.Leave("StartDoc", "27 64");
            // EndDoc keeps its trailing space exactly, while the server codes below lose
            // surrounding spaces and line breaks.
            window.Leave("EndDoc", "29 86 0 ");
            window.Leave("FoodServerCode", " 1001 ");
            window.Leave("FoodServerCode5", "5005\r\n");
            // Setting Checked alone stores the setting, because assigning it raises the box's
            // change event.
            window.Control<CheckBox>("XMLData").Checked = true;
            Assert.Equal("27 64", sandbox.Setting("StartDoc"));
            Assert.Equal("29 86 0 ", sandbox.Setting("EndDoc"));
            Assert.Equal("1001", sandbox.Setting("FoodServerCode"));
            Assert.Equal("5005", sandbox.Setting("FoodServerCode5"));
            Assert.Equal("True", sandbox.Setting("XMLData"));

            window.InDialog(() => window.Call("BrowseFolderBtn_Click"), "OK", dialog =>
            {
                TreeView tree = OpenWindow.Controls(dialog).OfType<TreeView>().First();
                // Picks the second-level tree node titled "Personal"; confirming it must store and
                // show that special folder's path.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(node => node.Nodes.Cast<TreeNode>()).First(node => node.Text == "Personal");
            });
            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Assert.Equal(home, sandbox.Setting("DataFolder"));
            Assert.Equal(home, window.Control<TextBox>("FolderPath").Text);
        }
    }

    [Fact]
    public void Margins_AreStoredOnlyAsFourCommaSeparatedValues()
    {
        using (Sandbox sandbox = new Sandbox())
        using (OpenWindow window = new OpenWindow(sandbox))
        {
            TextBox margins = window.Control<TextBox>("Margins");
            // A two-value entry, an entry whose fourth value is empty, and a five-value entry must
            // each leave the setting unset.
            foreach (string partial in new[] { "5,5", "5,5,10,", "5,5,10,10,1" })
            {
                margins.Text = partial;
                window.Call("Margins_KeyUp", null, new KeyEventArgs(Keys.D0));
                Assert.Null(sandbox.Setting("margins"));
            }
            // The surrounding spaces are trimmed before the four values are stored.
            margins.Text = " 5,5,10,10 ";
            window.Call("Margins_KeyUp", null, new KeyEventArgs(Keys.D0));
            Assert.Equal("5,5,10,10", sandbox.Setting("margins"));
        }
    }

    [Fact]
    public void OrderList_ShowsTheOrdersWrittenFromToInclusive_NewestSelectedWithItsClient_UntilTheUserSelects()
    {
        using (Sandbox sandbox = new Sandbox())
        {
            sandbox.Store("DataFolder", sandbox.Folder);
            DateTime today = DateTime.Now.Date;
            // With FromDate set to yesterday, this file, written at 23:00 two days back, falls
            // before the range, and the file written at tomorrow's midnight falls after it. Only
            // the files written at yesterday's midnight and one minute past today's midnight are
            // listed.
            Order(sandbox.Folder, "old.xml", "Too old", today.AddDays(-2).AddHours(23));
            Order(sandbox.Folder, "first.xml", "Anna", today.AddDays(-1));
            Order(sandbox.Folder, "newest.xml", "Kostas", today.AddMinutes(1));
            Order(sandbox.Folder, "later.xml", "Too new", today.AddDays(1));
            using (OpenWindow window = new OpenWindow(sandbox))
            {
                window.Control<DateTimePicker>("FromDate").Value = today.AddDays(-1);
                window.Call("LoadList");
                ListView list = window.Control<ListView>("OrderList");
                Assert.Equal(new[] { "Anna", "Kostas" },
                    list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).OrderBy(name => name));
                Assert.Equal("newest.xml", list.SelectedItems[0].Text);
                Assert.Equal("Kostas", window.Control<TextBox>("Client").Text);
                Assert.Equal("Street newest.xml", window.Control<TextBox>("Address").Text);
                Assert.Equal("2106", window.Control<TextBox>("Telephone").Text);

                // The user's choice stays through the next reload; only a later order takes the selection.
                list.SelectedItems.Clear();
                list.Items.Cast<ListViewItem>().First(item => item.Text == "first.xml").Selected = true;
                // A tick reloads the list. With no newer file, the user's selection must survive.
                window.Call("timer_Tick");
                Assert.Equal(new[] { "first.xml" }, list.SelectedItems.Cast<ListViewItem>().Select(item => item.Text));
                Order(sandbox.Folder, "arrived.xml", "Maria", today.AddMinutes(2));
                window.Call("timer_Tick");
                Assert.Equal(new[] { "arrived.xml" }, list.SelectedItems.Cast<ListViewItem>().Select(item => item.Text));
            }
        }
    }

    [Fact]
    public void DayChange_MovesTheDatesToYesterdayAndToday()
    {
        using (Sandbox sandbox = new Sandbox())
        using (OpenWindow window = new OpenWindow(sandbox))
        {
            // A ToDate three days old looks like a day change, so the next tick must move the
            // range to yesterday through today.
            window.Control<DateTimePicker>("ToDate").Value = DateTime.Now.AddDays(-3);
            window.Call("timer_Tick");
            Assert.Equal(DateTime.Now.Date, window.Control<DateTimePicker>("ToDate").Value.Date);
            Assert.Equal(DateTime.Now.Date.AddDays(-1), window.Control<DateTimePicker>("FromDate").Value.Date);
        }
    }

    [Fact]
    public void PrintOrder_SendsTheSelectedOrderMarkedAsReprint_OrAsksForOne()
    {
        using (Sandbox sandbox = new Sandbox())
        {
            sandbox.Store("DataFolder", sandbox.Folder);
            Order(sandbox.Folder, "reprint.xml", "Giorgos", DateTime.Now);
            using (OpenWindow window = new OpenWindow(sandbox))
            {
                PrintPorts.WaitListening();
                // The one order is selected at load, so clicking prints it marked as a reprint.
                // The sent orders are read under a lock on PrintPorts.Orders.
                window.Control<Button>("PrintBtn").PerformClick();
                Assert.True(Sandbox.Eventually(() => { lock (PrintPorts.Orders) return PrintPorts.Orders.Any(o => o.Contains("RePrint=\"true\"") && o.Contains("Giorgos")); }));

                window.Control<ListView>("OrderList").SelectedItems.Clear();
                int sent = PrintPorts.Orders.Count;
                // With nothing selected, the click must open a message box, closed here with OK,
                // and send nothing.
                Form message = window.InDialog(() => window.Control<Button>("PrintBtn").PerformClick(), "OK");
                Assert.NotNull(message);
                Assert.Equal(sent, PrintPorts.Orders.Count);
            }
        }
    }

    [Fact]
    public void RestartServicesAndClosing_StoreThePrinterAndCodePageAndRestartBoth()
    {
        using (Sandbox sandbox = new Sandbox())
        {
            // The window is not in a using block because its disposal is one of the steps under
            // test.
            OpenWindow window = new OpenWindow(sandbox);
            Assert.Equal("Running", sandbox.Status(OpenWindow.PrintService));
            string statusFile = Path.Combine(sandbox.Folder, "scm", OpenWindow.Updater + ".status");
            // The status file is backdated a day, so a restart shows up as a write time within the
            // last hour.
            File.SetLastWriteTime(statusFile, DateTime.Now.AddDays(-1));
            window.Control<TextBox>("PrinterName").Text = "Kitchen";
            window.Control<Button>("RestartServiceBtn").PerformClick();
            Assert.Equal("Kitchen", sandbox.Setting("ForwardToPrinter"));
            Assert.Equal("1253", sandbox.Setting("PrinterCodePage"));
            Assert.True(File.GetLastWriteTime(statusFile) > DateTime.Now.AddHours(-1));
            Assert.Equal("Running", sandbox.Status(OpenWindow.Updater));

            // This value is never confirmed with a button; only closing the window can store it.
            window.Control<TextBox>("CodePage").Text = "737";
            window.Dispose();
            Assert.Equal("737", sandbox.Setting("PrinterCodePage"));
            Assert.Equal("Running", sandbox.Status(OpenWindow.PrintService));
        }
    }

    [Fact]
    public void RemoveServices_StopsAndUninstallsBoth()
    {
        using (Sandbox sandbox = new Sandbox())
        using (OpenWindow window = new OpenWindow(sandbox))
        {
            // The button is found by its caption, because the test does not reach it through a
            // named field.
            Button remove = OpenWindow.Controls(window.Form).OfType<Button>().Single(button => button.Text == "Remove services");
            remove.PerformClick();
            Assert.Null(sandbox.Status(OpenWindow.Updater));
            Assert.Null(sandbox.Status(OpenWindow.PrintService));
        }
    }

    [Fact]
    public void Tray_ShowsTheIconWithItsMenu_RestoresOnDoubleClick_AndPrintsFromTheMenu()
    {
        using (Sandbox sandbox = new Sandbox())
        {
            sandbox.Store("DataFolder", sandbox.Folder);
            Order(sandbox.Folder, "tray.xml", "Sofia", DateTime.Now);
            using (OpenWindow window = new OpenWindow(sandbox))
            {
                NotifyIcon icon = window.Control<NotifyIcon>("MinimizeIcon");
                // Minimizing must show the tray icon, with an image and the tray menu attached.
                window.Form.WindowState = FormWindowState.Minimized;
                Assert.True(icon.Visible);
                Assert.NotNull(icon.Icon);
                Assert.Same(window.Control<ContextMenuStrip>("MenuInTray"), icon.ContextMenuStrip);
                // A left double-click must restore the window and hide the icon again.
                window.Call("MinimizeIcon_MouseDoubleClick", icon, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Equal(FormWindowState.Normal, window.Form.WindowState);
                Assert.False(icon.Visible);

                PrintPorts.WaitListening();
                // The tray menu's print item must send the order that was selected at load, just
                // as the button does.
                window.Control<ToolStripMenuItem>("printMenuItem").PerformClick();
                Assert.True(Sandbox.Eventually(() => { lock (PrintPorts.Orders) return PrintPorts.Orders.Any(o => o.Contains("Sofia")); }));
            }
        }
    }

    [Fact]
    public void IsSameVersion_IsTrueOnlyForTheSameVersion()
    {
        using (Sandbox sandbox = new Sandbox())
        using (OpenWindow window = new OpenWindow(sandbox))
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The first pair must share a version and the second must not. A path to a nonexistent
            // file must give false rather than throw.
            Assert.True(window.Form.IsSameVersion(folder + "GalveVex.dll", folder + "CoverageServer.dll"));
            Assert.False(window.Form.IsSameVersion(folder + "GalveVex.dll", folder + "xunit.core.dll"));
            Assert.False(window.Form.IsSameVersion(folder + "GalveVex.dll", folder + "missing.dll"));
        }
    }
}
