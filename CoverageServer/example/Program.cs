using System;
using System.Text;
using System.Threading;
using AlriNoAzure;
using CoverageServer;

// Starts a ServerSocket, sends it a message with ClientSocket and prints what the server received
// and the reply. The port is the first argument (default 9200).
static class Program
{
    static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 9200;
        ServerSocket server = new ServerSocket(true, false);
        server.Notify += (command, data) =>
        {
            if (command != NotifyCommand.ReceivedData) return;
            string message = Encoding.Unicode.GetString((byte[])data);
            Console.WriteLine("Server received: " + message);
            server.Responce("Got " + message.Length + " characters");
        };
        server.Start(port);
        Thread.Sleep(500);

        ClientSocket client = new ClientSocket();
        client.Connect("127.0.0.1", port);
        string text = "Hello from ClientSocket";
        Console.WriteLine("Client sent: " + text);
        client.Send(Encoding.Unicode.GetBytes(text + ServerSocket.Terminator));
        byte[] reply;
        client.Receive(out reply);
        Console.WriteLine("Reply: " + Encoding.Unicode.GetString(reply));
        client.Disconnect();
    }
}
