using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Rensato.Jaltetia.Common.Lib.Network.Tcp
{
    /// <summary>
    /// Allows the main server to connect clients via TCP/IP. This class manages the server socket and keeps the sockets
    /// of the connected clients.<br/>This <see cref="TCPListener"/>
    /// works in an asynchronous manner; it accepts connections in the background and raises a special event
    /// when a new client has connected. The client's <see cref="TCPConnection"/> has to be handled by the application.<br/>
    /// This <see cref="TCPListener"/> saves the <see cref="Socket"/> belonging to a specific client address in a dictionary.
    /// </summary>
    public class TCPListener : IDisposable
    {
        /// <summary>
        /// The server socket is created once per instance, so each TCPListener can bind and listen
        /// only once.
        /// </summary>
        private Socket _serverSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        private IDictionary<string, Socket> _clientSocketMap = new Dictionary<string, Socket>();
        /// <summary>The accept callback and Dispose change the map under this lock.</summary>
        private readonly object _clientSocketMapLock = new object();
        private bool m_bIsDisposed = false;
        /// <summary>Indicates if multiple connections from same ip should be allowed</summary>
        public bool AllowDuplicatedControllerIP { get; set; }
        /// <summary>Event which triggers when a new client has connected.</summary>
        public event EventHandler<TCPClientConnectedEventArgs> OnClientConnected;
        /// <summary>
        /// Begins listening on the port to accept incoming TCP connection requests.
        /// </summary>
        /// <param name="ipaddress">IP address (can be the IP address of a physical NIC or 0.0.0.0 for all devices).</param>
        /// <param name="port">Port number to be used. Invalid port numbers result in exceptions (irrelevant of the used port).</param>
        public void StartListening(string ipaddress, int port)
        {
            Console.WriteLine("starting server..");

            IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Parse(ipaddress), port);
            _serverSocket.Bind(localEndPoint);

            // The backlog of 10 limits how many connections can wait for acceptance before the
            // system refuses new ones.
            _serverSocket.Listen(10);

            _serverSocket.BeginAccept(new AsyncCallback(AcceptCallback), null);

        }

        /// <summary>
        /// Begins listening on the port to accept incoming TCP connection requests.
        /// </summary>
        /// <param name="port">Port number to be used. Invalid port numbers result in exceptions (irrelevant of the used port).</param>
        public void StartListening(int port)
        {
            Console.WriteLine("starting server..");

            IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Any, port);
            _serverSocket.Bind(localEndPoint);

            _serverSocket.Listen(10);

            //Accept connection in the background.
            _serverSocket.BeginAccept(new AsyncCallback(AcceptCallback), null);
        }
        /// <summary>
        /// Runs on a thread-pool thread. Every exception is swallowed, and the finally block queues
        /// the next accept, so one failed client does not stop the listener.
        /// </summary>
        private void AcceptCallback(IAsyncResult ar)
        {
            try
            {
                //accept the connection
                Socket appSocket = _serverSocket.EndAccept(ar);
                IPEndPoint endPoint = appSocket.RemoteEndPoint as IPEndPoint;
                string remoteIP = endPoint.Address.ToString();
                string key = AllowDuplicatedControllerIP ? endPoint.ToString() : remoteIP;
                lock (_clientSocketMapLock)
                {
                    // Sockets that their owners have closed since leave the map.
                    foreach (string closedKey in _clientSocketMap.Where(pair => !pair.Value.Connected).Select(pair => pair.Key).ToList())
                        _clientSocketMap.Remove(closedKey);
                    // The replaced socket is removed from the map but not closed; it stays open until
                    // its owner closes it.
                    if (_clientSocketMap.ContainsKey(key))
                    {
                        //remove existing socket for this client
                        _clientSocketMap.Remove(key);
                    }
                    //add the accepted socket for this client
                    _clientSocketMap.Add(key, appSocket);
                }
                // Address is always the bare IP, even when the map key includes the port.
                TCPClientConnectedEventArgs eventArgs = new TCPClientConnectedEventArgs()
                {
                    Address = remoteIP,
                    ClientSocket = appSocket
                };
                // Ownership of the socket's session passes to the handler, usually through
                // TCPConnection.SetSocket. The listener only keeps the socket so it can close it
                // on Dispose.
                if (OnClientConnected != null)
                {
                    OnClientConnected(this, eventArgs);
                }
            }
            catch (ObjectDisposedException)
            {
                //ignore
            }
            catch (Exception)
            {
            }
            finally
            {
                //start accepting the next connection.
                if (_serverSocket != null)
                {
                    // Dispose sets _serverSocket to null before it closes the socket, so the
                    // callback that the close completes issues no new accept.
                    _serverSocket.BeginAccept(new AsyncCallback(AcceptCallback), null);
                }
            }


        }

        #region dispose pattern
        ~TCPListener()
        {
            InternalDispose(false);
        }

        public void Dispose()
        {
            InternalDispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void InternalDispose(bool bdisposing)
        {
            if (!m_bIsDisposed)
            {
                if (bdisposing)
                {
                    if (_serverSocket != null)
                    {
                        Socket serverSocket = _serverSocket;
                        _serverSocket = null;
                        try
                        {
                            serverSocket.Close();
                            serverSocket.Dispose();
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex.Message);
                        }
                    }
                    // Every socket still in the map is closed, including those handed to
                    // OnClientConnected handlers, so their connections fail from then on.
                    lock (_clientSocketMapLock)
                    {
                        if (_clientSocketMap != null)
                        {
                            foreach (Socket sock in _clientSocketMap.Values)
                            {
                                try
                                {
                                    sock.Close();
                                    sock.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    System.Console.WriteLine(ex.Message);
                                }
                            }
                            _clientSocketMap.Clear();
                            _clientSocketMap = null;
                        }
                    }
                    if (OnClientConnected != null)
                    {
                        OnClientConnected = null;
                    }
                }
                m_bIsDisposed = true;
            }
        }
        #endregion
    }
}
