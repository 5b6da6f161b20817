/*
 * Exercises the coverage server's sockets and the application registry file against real loopback
 * ports and the common application data folder. ServerSocket reports each state change through its
 * Notify event, and the tests record those events as text under a lock because they arrive on the
 * server's own threads. A message is complete only at the <data_end> marker, which the server
 * strips before notifying. A 'Listen' event marks the server ready for its next client, so the
 * tests count those events to know when they can connect again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using AlriNoAzure;
using CoverageServer;
using SoftwareLocker;
using Xunit;

public class CoverageServerTests
{
    /// <summary>
    /// Messages go over the wire as UTF-16 little-endian, the encoding the handlers decode with.
    /// </summary>
    static byte[] Unicode(string text)
    {
        return Encoding.Unicode.GetBytes(text);
    }

    [Fact]
    public void ServerSocket_GathersASplitMessageAnswersItAndServesTheNextClient_OnLoopbackOnly()
    {
        List<string> events = new List<string>();
        ServerSocket server = new ServerSocket(true, false);
        server.Notify += (command, data) =>
        {
            lock (events) events.Add(command + (data is byte[] ? ":" + Encoding.Unicode.GetString((byte[])data) : ""));
            // Answering from inside the handler sends the reply to the client whose data was just
            // gathered.
            if (command == NotifyCommand.ReceivedData) server.Responce("ok " + Encoding.Unicode.GetString((byte[])data));
        };
        server.Start(9301);
        Assert.True(Sandbox.Eventually(() => events.Contains("Listen")));
        Assert.Throws<SocketException>(() => new ClientSocket().Connect("127.0.0.2", 9301));

        ClientSocket client = new ClientSocket();
        client.Connect("127.0.0.1", 9301);
        // The three sends, with pauses between them, reach the server as separate reads; only the
        // last carries the marker, so the handler must see one joined message.
        client.Send(Unicode("first part, "));
        Thread.Sleep(200);
        client.Send(Unicode("second part<data_"));
        Thread.Sleep(200);
        client.Send(Unicode("end>"));
        byte[] reply;
        client.Receive(out reply);
        Assert.Equal("ok first part, second part", Encoding.Unicode.GetString(reply));
        client.Disconnect();
        // A second 'Listen' shows the server went back to listening after the client left;
        // connecting before it could find no listener.
        Assert.True(Sandbox.Eventually(() => { lock (events) return events.FindAll(e => e == "Listen").Count == 2; }));

        ClientSocket next = new ClientSocket();
        next.Connect("127.0.0.1", 9301);
        next.Send(Unicode("again<data_end>"));
        next.Receive(out reply);
        Assert.Equal("ok again", Encoding.Unicode.GetString(reply));
        next.Disconnect();
        lock (events)
            Assert.Equal(new[] { "Listen", "Connected", "ReceivedData:first part, second part", "Disconnected", "Listen", "Connected", "ReceivedData:again" },
                events.GetRange(0, 7));

        // A client that pauses past the receive wait mid-message is dropped, and what was read is not taken twice.
        Assert.True(Sandbox.Eventually(() => { lock (events) return events.FindAll(e => e == "Listen").Count == 3; }));
        ClientSocket paused = new ClientSocket();
        paused.Connect("127.0.0.1", 9301);
        paused.Send(Unicode("paused "));
        Thread.Sleep(4000);
        // The server may already have closed this connection, so a failing send is only recorded
        // and does not fail the test.
        Record.Exception(() => paused.Send(Unicode("message<data_end>")));
        bool listeningAgain = Sandbox.Eventually(() => { lock (events) return events.FindAll(e => e == "Listen").Count == 4; });
        // Had the half-read text been kept and read again, it would appear twice in one event.
        lock (events) Assert.DoesNotContain(events, e => e.Contains("paused paused"));
        Assert.True(listeningAgain);
        Record.Exception(() => paused.Disconnect());
    }

    [Fact]
    public void BroadcastServer_ReceivesAMessageOverUdp()
    {
        List<string> received = new List<string>();
        ServerSocket server = new ServerSocket(true, true);
        server.Notify += (command, data) =>
        {
            if (command == NotifyCommand.ReceivedData) lock (received) received.Add(Encoding.Unicode.GetString((byte[])data));
        };
        server.Start(9302);
        Thread.Sleep(500);
        using (UdpClient udp = new UdpClient())
        {
            byte[] message = Unicode("over udp<data_end>");
            udp.Send(message, message.Length, "127.0.0.1", 9302);
        }
        Assert.True(Sandbox.Eventually(() => { lock (received) return received.Contains("over udp"); }));
    }

    [Fact]
    public void ServerSocket_StaysStoppedAfterStopAndListensAgainAfterStart()
    {
        List<string> events = new List<string>();
        ServerSocket server = new ServerSocket(true, false);
        server.Notify += (command, data) =>
        {
            lock (events) events.Add(command + (data is byte[] ? ":" + Encoding.Unicode.GetString((byte[])data) : ""));
        };
        // Listen runs as Start runs it, on a thread where the test sees what leaves it
        // (the test host ignores exceptions that leave pool threads).
        typeof(ServerSocket).GetField("_port", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(server, 9304);
        // Listen is invoked by reflection, so any exception it throws arrives wrapped in
        // TargetInvocationException and is unwrapped here.
        Exception escaped = null;
        Thread listening = new Thread(() =>
        {
            try { typeof(ServerSocket).GetMethod("Listen", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(server, new object[] { null }); }
            catch (TargetInvocationException e) { escaped = e.InnerException; }
        });
        listening.Start();
        Assert.True(Sandbox.Eventually(() => { lock (events) return events.Contains("Listen"); }));
        Thread.Sleep(500);
        server.Stop();
        // Stop must make Listen return within five seconds and without an exception, and
        // afterwards nothing may accept on the port.
        Assert.True(listening.Join(5000));
        Assert.Null(escaped);
        Assert.Throws<SocketException>(() => new ClientSocket().Connect("127.0.0.1", 9304));

        // Start on the same server and port must listen again after the Stop.
        server.Start(9304);
        Assert.True(Sandbox.Eventually(() => { lock (events) return events.FindAll(e => e == "Listen").Count == 2; }));
        ClientSocket client = new ClientSocket();
        client.Connect("127.0.0.1", 9304);
        client.Send(Unicode("after restart<data_end>"));
        Assert.True(Sandbox.Eventually(() => { lock (events) return events.Contains("ReceivedData:after restart"); }));
        client.Disconnect();
    }

    [Fact]
    public void ClientSocket_ConnectThrowsWhenNothingListens()
    {
        Assert.Throws<SocketException>(() => new ClientSocket().Connect("127.0.0.1", 9303));
    }

    [Fact]
    public void AppRegistry_KeepsTypedValuesInItsFileAcrossReopening()
    {
        // A fresh company name per run gives the registry its own folder, which finally removes.
        string company = "ZaldavexTests" + Guid.NewGuid().ToString("N");
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), company);
        string workingFolder = Environment.CurrentDirectory;
        try
        {
            // Writing from the temporary folder and reopening from the root shows that the file's
            // place follows the company and application names, not the working directory.
            Environment.CurrentDirectory = Path.GetTempPath();
            AppRegistryKey key = AppRegistry.GetAppRegistryKey(company, "App").CreateSubKey(@"Software\Shop\Settings");
            key.SetValue("Name", "Corner shop");
            key.SetValue("Count", 3);
            // 5000000000 is above Int32.MaxValue, so it must come back as a long; each value must
            // keep its type, not just its text.
            key.SetValue("Big", 5000000000L);
            key.SetValue("On", true);

            Environment.CurrentDirectory = "/";
            AppRegistryKey reopened = AppRegistry.GetAppRegistryKey(company, "App").OpenSubKey(@"Software\Shop\Settings", true);
            Assert.Equal("Corner shop", reopened.GetValue("Name"));
            Assert.Equal(3, reopened.GetValue("Count"));
            Assert.Equal(5000000000L, reopened.GetValue("Big"));
            Assert.Equal(true, reopened.GetValue("On"));
            // A missing value and a missing subkey both read as null rather than throwing.
            Assert.Null(reopened.GetValue("Missing"));
            Assert.Null(AppRegistry.GetAppRegistryKey(company, "App").OpenSubKey(@"Software\Shop\Other"));
            Assert.True(File.Exists(Path.Combine(folder, "App.Config")));
        }
        finally
        {
            Environment.CurrentDirectory = workingFolder;
            Directory.Delete(folder, true);
        }
    }
}
