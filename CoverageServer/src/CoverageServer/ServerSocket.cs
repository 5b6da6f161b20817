/*
 * Receives framed messages from one client over TCP or UDP and passes each one to subscribers of
 * the Notify event. Start records the port and an optional address, stops any previous session and
 * queues Listen on the thread pool. Listen binds, then accepts one TCP connection or uses the UDP
 * socket directly, and gathers chunks until the UTF-16 terminator ends the data. It then raises
 * ReceivedData with the bytes before the terminator. Listen and OneReceiveMessage share BytesRead
 * under a lock on this object, and Stop signals Listen by clearing _listen. Silence, a closed peer
 * or an error makes Listen restart itself on the same port.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CoverageServer
{
    public class ServerSocket
    {
        public delegate void NotifyEventHandler(NotifyCommand command, object data);

        private int _port;
        private Socket _listen;

        /// <summary>
        /// True binds to the loopback address; false looks up this machine's host name instead.
        /// </summary>
        bool LoopBack=true;

        /// <summary>
        /// The socket that data is read from and that Responce writes to: the accepted TCP
        /// connection, or the bound UDP socket itself.
        /// </summary>
        private Socket _socket;
        private NotifyEventHandler _notifyEventHandler;
        string StartOnIPAddress;
        /// <summary>
        /// Set to the message of the last exception caught while listening, receiving or
        /// processing; nothing in this class resets it.
        /// </summary>
        public string ErrorMessage;
        /// <summary>
        /// True uses a UDP datagram socket with no connect step; false uses a TCP listener.
        /// </summary>
        bool BroadCastServer;
        public event NotifyEventHandler Notify
        {
            add { _notifyEventHandler += value; }
            remove { _notifyEventHandler -= value; }
        }

        public ServerSocket(bool loopBack,bool broadCastServer)
        {
            LoopBack = loopBack;
            BroadCastServer=broadCastServer;
        }

        /// <summary>
        /// Sends the text as UTF-16 bytes on the current connection, with no terminator added;
        /// _socket is null before Listen sets it and after Stop.
        /// </summary>
        public void Responce(string Responce)
        {
            byte[] data = System.Text.Encoding.Unicode.GetBytes(Responce);
            _socket.Send(data);
        }

        /// <summary>
        /// Both overloads stop the current session before queueing a new Listen, so only the newest
        /// session keeps reading. This one also sets the address to bind to; the other keeps the
        /// address set before, which is how Restart reuses it.
        /// </summary>
        public void Start(int portNumber,string ipAddress)
        {
            StartOnIPAddress=ipAddress;
            _port = portNumber;
            Stop();
            ThreadPool.QueueUserWorkItem(new WaitCallback(Listen));
        }

        public void Start(int portNumber)
        {
            _port = portNumber;
            Stop();
            ThreadPool.QueueUserWorkItem(new WaitCallback(Listen));
        }

        public void Stop()
        {
            // Cleared first: a Listen that wakes while the sockets close sees that it was stopped.
            Socket listen = _listen;
            _listen = null;
            if (_socket != null)
            {
                if (_socket.Connected) _socket.Shutdown(SocketShutdown.Both);
                _socket.Close();
                _socket = null;
                // Disconnected is raised only when a data socket existed, so stopping a server
                // that is still waiting for a client raises nothing.
                RaiseNotifyEvent(NotifyCommand.Disconnected, null);
            }
            if (listen != null)
            {
                listen.Close();
            }
        }

        /// <summary>
        /// Also called from the listening thread itself after a timeout, a closed peer, an error or
        /// each UDP message; it queues a fresh Listen, and the current one then returns.
        /// </summary>
        public void Restart()
        {
            Stop();
            Start(_port);
        }

        public static string Terminator
        {
            get { return "<data_end>"; }
        }

        public static byte[] TerminatorBytes
        {
            get
            {
                return Encoding.ASCII.GetBytes(Terminator);
            }
        }


        private void Listen(object state)
        {
            // Each receive reads at most this many bytes, so longer messages arrive in several
            // chunks that are gathered in the stream.
            const int bufferSize_ = 1024;

            bool KeepGoing=false;
            Socket listen = null;

            IPHostEntry localhost = null;
            if (LoopBack)
            {
              localhost = Dns.GetHostByAddress("127.0.0.1");
            }
            else
            {
              localhost = Dns.Resolve(Dns.GetHostName());
            }

            // The first looked-up address becomes the bind address for a loopback server when no
            // requested address matches.
            IPAddress localaddr = localhost.AddressList[0];

            bool StartOnIPAddressFound = false;
            if (!String.IsNullOrEmpty(StartOnIPAddress))
            {
              foreach (IPAddress address in localhost.AddressList)
              {
                if (address.ToString() == StartOnIPAddress)
                {
                  StartOnIPAddressFound = true;
                  break;
                }
              }
            }

            // The requested address when it is one of the looked-up ones, else the loopback
            // address for a loopback server, else every interface.
            IPAddress bindAddress = StartOnIPAddressFound ? IPAddress.Parse(StartOnIPAddress) : LoopBack ? localaddr : IPAddress.Any;
            IPEndPoint localEndPoint = new IPEndPoint(bindAddress, _port);
            
            try
            {
                if (BroadCastServer)
                {
                    _listen = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                }
                else
                {
                    _listen = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                }
                listen = _listen;

                _listen.Blocking = true;
                _listen.Bind(localEndPoint);

                if (!BroadCastServer) _listen.Listen(0);

                RaiseNotifyEvent(NotifyCommand.Listen, localEndPoint.Address.ToString());



                if (BroadCastServer)
                {
                    _socket = _listen;
                }
                else
                {
                    // Blocks this thread-pool thread until a client connects; when Stop closes the
                    // listener, the wait ends with an exception that the catch ignores because
                    // _listen no longer matches.
                    _socket = _listen.Accept();
                }

                if (!BroadCastServer) RaiseNotifyEvent(NotifyCommand.Connected, _socket.RemoteEndPoint.ToString());


                while (true)
                {
                    bool notterminated = true;
                    int bytesRead = 0;
                    byte[] buffer = new byte[bufferSize_];
                    MemoryStream stream = new MemoryStream();

                    while (notterminated)
                    {
                        ep = localEndPoint;
                        // -1 marks that no receive has finished yet; the callback replaces it with
                        // the byte count, or with 0 for a closed peer or a failure.
                        BytesRead = -1;
                        // A wait that times out reads as nothing received, not as the last chunk again.
                        bytesRead = 0;
                        _socket.BeginReceiveFrom(buffer, 0, buffer.Length, SocketFlags.None, ref ep, OneReceiveMessage, this);

                        // 300 waits of 10 ms give about 3 seconds for each chunk; nothing pulses
                        // the monitor, so each wait runs to its timeout unless a result is already
                        // there.
                        int intTime = 300;
                        while(intTime>0)
                        {
                            intTime--;
                            lock (this)
                            {
                                
                                // When _listen differs from the local copy, Stop or another Start
                                // has replaced this session, so the wait ends at once.
                                if (BytesRead >= 0 || _listen != listen)
                                {
                                    bytesRead = BytesRead;
                                    break;
                                }
                                else
                                {
                                    // Waiting releases the lock, so the receive callback can store BytesRead.
                                    Monitor.Wait(this, 10);
                                }

                            }
                        }

                        if (bytesRead > 0)
                        {
                            stream.Write(buffer, 0, bytesRead);
                            // A chunk holding at least the 20-byte UTF-16 terminator ends where
                            // the stream ends, so checking the chunk is enough; a shorter chunk,
                            // say 6 bytes that finish a terminator split across reads, needs the
                            // whole stream checked.
                            if (bytesRead >= Terminator.Length * 2)
                            {
                                notterminated = !CheckForTerminator(buffer, bytesRead);
                            }
                            else
                            {
                                notterminated = !CheckForTerminator(stream.ToArray(), stream.Length);
                            }
                        }
                        else
                        {
                            if (_listen != listen) return; // Stopped by the caller: it stays stopped.
                            // A timeout with no data, a closed peer and a failed receive all end
                            // here: the session is closed and a new one is started on the same
                            // port.
                            _listen.Close();
                            Restart();
                            KeepGoing = true;
                            return;
                        }
                    }
                    ProcessCommand(stream);
                    
                    if(BroadCastServer)
                    {
                        // KeepGoing keeps the catch below from restarting a second time; the throw
                        // only ends this call, since Restart has already queued the next Listen,
                        // so each UDP message gets a fresh socket.
                        KeepGoing = true;
                        Restart();
                        throw new Exception("Client disconnected.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from a session that Stop or Start has replaced are ignored, so a stopped
                // server stays stopped.
                if(!KeepGoing && _listen == listen)
                {
                    _listen.Close();
                    Restart();
                    ErrorMessage = ex.Message;
                }
            }
        }




        /// <summary>
        /// Shared with OneReceiveMessage and read only under the lock on this object.
        /// </summary>
        private int BytesRead = -1;
        EndPoint ep;

        private void OneReceiveMessage(IAsyncResult ar)
        {
            try
            {
            lock (this)
            {
                BytesRead = _socket.EndReceiveFrom(ar, ref ep);
            }
            }
            catch (Exception ex)
            {
                // A failed receive ends the wait at once, as a closed connection does.
                lock (this)
                {
                    ErrorMessage = ex.Message;
                    BytesRead = 0;
                }
            }
        }



        /// <summary>
        /// Decodes the last 20 bytes of the first length bytes as UTF-16 and compares them with the
        /// 10-character terminator; null input or input shorter than 20 bytes returns false.
        /// </summary>
        public static bool CheckForTerminator(byte[] data, long length)
        {
            if (data == null || length < Terminator.Length * 2)
                return false;

            String str = Encoding.Unicode.GetString(data, (int)(length - (Terminator.Length * 2)),
                                                    Terminator.Length * 2);
            return Terminator.Equals(str);
        }

        private void ProcessCommand(MemoryStream streamRead)
        {
            try
            {
            // Drops the 20 terminator bytes; they were found at the end of the stream, so the
            // stream holds at least that many.
            streamRead.SetLength(streamRead.Length - (Terminator.Length * 2));
            streamRead.Position = 0;
            byte[] data = streamRead.ToArray();
                // Handlers run on the listening thread, and no more data is read until they
                // return; an exception from a handler is caught here and stored in ErrorMessage.
                RaiseNotifyEvent(NotifyCommand.ReceivedData, data);
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
            }
        }

        private void RaiseNotifyEvent(NotifyCommand command, object data)
        {
            if (_notifyEventHandler != null) _notifyEventHandler(command, data);
        }
    }
}
