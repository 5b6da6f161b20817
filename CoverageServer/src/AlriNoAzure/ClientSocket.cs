using System.Net.Sockets;

namespace AlriNoAzure
{
    /// <summary>
    /// TCP client for a ServerSocket: the caller sends the message and the &lt;data_end&gt;
    /// terminator, and may read the server's reply.
    /// </summary>
    public class ClientSocket
    {
        private Socket _socket;

        /// <summary>
        /// Throws a SocketException when nothing listens on the port.
        /// </summary>
        public void Connect(string host, int port)
        {
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _socket.Connect(host, port);
        }

        public void Send(byte[] data)
        {
            _socket.Send(data);
        }

        /// <summary>
        /// Waits for the reply and gives the bytes of the first read.
        /// </summary>
        public void Receive(out byte[] data)
        {
            byte[] buffer = new byte[1024];
            int bytesRead = _socket.Receive(buffer);
            data = new byte[bytesRead];
            System.Array.Copy(buffer, data, bytesRead);
        }

        public void Disconnect()
        {
            if (_socket.Connected) _socket.Shutdown(SocketShutdown.Both);
            _socket.Close();
        }
    }
}
