using Rensato.Jaltetia.Common.Lib.Threading;
using System;
using System.Net.Sockets;

namespace Rensato.Jaltetia.Common.Lib.Network.Tcp
{
    /// <summary>
    /// Handles simple sending and receiving operations over a TCP/IP connection. The <see cref="TCPConnection"/> is not
    /// used to <i>listen</i> for incoming TCP connections; rather it's used for the session once the connection has been
    /// made using the <see cref="TCPListener"/> class. Applications should provide their own event handlers to properly
    /// handle the reception of data.
    /// </summary>
    public class TCPConnection : IDisposable
    {
        private Socket _socket = null;
        private byte[] _buffer;
        private GenericQueueProcessorThread<byte[]> _receivedMessagesProcessor;
        private GenericQueueProcessorThread<byte[]> _toBeSentMessagesProcessor;
        private bool m_bIsDisposed = false;
        /// <summary>Event handler called when data was received over this TCP connection.</summary>
        public event EventHandler<byte[]> OnReceived;
        /// <summary>Event handler called when the TCP has been faulted (for instance when the remote host terminated).</summary>
        public event EventHandler<SocketException> OnConnectionFaulted;
        /// <summary>Event handler called when any exception that is not a <see cref="SocketException"/> occured.</summary>
        public event EventHandler<Exception> OnExceptionOccured;
        /// <summary>Connects to the specified remote host.</summary>
        public void Connect(string serverIpAddress, int serverPort)
        {
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _socket.Connect(serverIpAddress, serverPort);
        }

        /// <summary>Connects to the specified remote host in an asynchronous manner.</summary>
        public void BeginConnect(string serverIpAddress, int serverPort)
        {
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _socket.BeginConnect(serverIpAddress, serverPort, new AsyncCallback(ConnectCallback), _socket);
        }

        /// <summary>
        /// Adopts a socket that is already connected, such as one accepted by TCPListener; call
        /// this before StartReceiving, which reads from _socket.
        /// </summary>
        public void SetSocket(Socket socket)
        {
            _socket = socket;
        }

        /// <summary>Starts the reception of incoming data</summary>
        public void StartReceiving()
        {
            try
            {
                // Both queue threads must exist before Send is called, because Send queues to
                // _toBeSentMessagesProcessor without a null check.
                _receivedMessagesProcessor = new GenericQueueProcessorThread<byte[]>(ProcessReceivedMessage, "_receivedMessagesProcessor");
                _receivedMessagesProcessor.StartThread();
                _toBeSentMessagesProcessor = new GenericQueueProcessorThread<byte[]>(ProcessToBeSentMessage, "_toBeSentMessagesProcessor");
                _toBeSentMessagesProcessor.StartThread();

                // reception buffer
                _buffer = new Byte[8192];
                // Only one receive is outstanding at a time; ReceiveCallback starts the next one,
                // so received chunks are queued in arrival order.
                _socket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), _socket);
            }
            catch (SocketException sex)
            {
                RaiseFaultedEvent(sex);
            }
            catch (Exception ex)
            {
                RaiseExceptionOccuredEvent(ex);
            }
        }

        /// <summary>
        /// Runs on the send queue thread; a null packet is skipped. BeginSend returns before the
        /// data is written, so a send error is raised later from SendCallback.
        /// </summary>
        private void ProcessToBeSentMessage(byte[] packet)
        {
            if (packet != null)
            {
                try
                {
                    _socket.BeginSend(packet, 0, packet.Length, SocketFlags.None, new AsyncCallback(SendCallback), _socket);
                }
                catch (SocketException sex)
                {
                    RaiseFaultedEvent(sex);
                }
                catch (Exception ex)
                {
                    RaiseExceptionOccuredEvent(ex);
                }
            }
        }

        /// <summary>
        /// Only queues the packet; delivery and errors are reported through the events, never
        /// thrown here.
        /// </summary>
        public void Send(byte[] packet)
        {
            _toBeSentMessagesProcessor.AddToQueueForProcessing(packet);
        }

        private void RaiseFaultedEvent(SocketException exception)
        {
            if (OnConnectionFaulted != null)
            {
                OnConnectionFaulted(this, exception);
            }
        }

        private void RaiseExceptionOccuredEvent(Exception exception)
        {
            if (OnExceptionOccured != null)
            {
                OnExceptionOccured(this, exception);
            }
        }
        /// <summary>
        /// Runs on the receive queue thread, so OnReceived handlers never block the socket
        /// callback. Handler exceptions are written to the console so they do not stop the queue.
        /// </summary>
        private void ProcessReceivedMessage(byte[] QueueItem)
        {
            if (OnReceived != null)
            {
                try
                {
                    OnReceived(this, QueueItem);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
            }
        }

        #region Async callback

        /// <summary>
        /// ObjectDisposedException means the connection was disposed while the operation was
        /// pending, so it raises no event.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                ((Socket)ar.AsyncState).EndConnect(ar);
            }
            catch (ObjectDisposedException)
            {
                //ignore
            }
            catch (SocketException sex)
            {
                RaiseFaultedEvent(sex);
            }
            catch (Exception ex)
            {
                RaiseExceptionOccuredEvent(ex);
            }

        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                ((Socket)ar.AsyncState).EndSend(ar);
            }
            catch (ObjectDisposedException)
            {
                //ignore
            }
            catch (SocketException sex)
            {
                RaiseFaultedEvent(sex);
            }
            catch (Exception ex)
            {
                RaiseExceptionOccuredEvent(ex);
            }
        }

        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                // A chunk is a fragment of the TCP stream, not a message; one Send on the remote
                // side may arrive split across several chunks or merged with others.
                // The socket comes with the call, as Dispose may have cleared the field since.
                Socket socket = (Socket)ar.AsyncState;
                int received = socket.EndReceive(ar);

                // Zero bytes means the remote side closed the connection gracefully. No new
                // receive is started and no event is raised, so the session ends silently.
                if (received > 0)
                {
                    //copy the packet.
                    byte[] data = new byte[received];
                    // The data is copied into its own array because _buffer is reused by the next
                    // BeginReceive while handlers may still be reading.
                    lock (_buffer)
                    {
                        System.Buffer.BlockCopy(_buffer, 0, data, 0, received);
                    }

                    _receivedMessagesProcessor.AddToQueueForProcessing(data);

                    // receive again !
                    socket.BeginReceive(_buffer, 0, _buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), socket);
                }
            }
            catch (ObjectDisposedException)
            {
                //ignore
            }
            catch (SocketException sex)
            {
                RaiseFaultedEvent(sex);
            }
            catch (Exception ex)
            {
                RaiseExceptionOccuredEvent(ex);
            }
        }
        #endregion

        #region dispose pattern
        ~TCPConnection()
        {
            InternalDispose(false);
        }

        public void Dispose()
        {
            InternalDispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The send queue is stopped before the socket is closed. Closing the socket ends the
        /// pending receive with ObjectDisposedException, which is ignored. The receive queue is
        /// disposed last.
        /// </summary>
        protected virtual void InternalDispose(bool bdisposing)
        {
            if (!m_bIsDisposed)
            {
                if (bdisposing)
                {
                    if (_toBeSentMessagesProcessor != null)
                    {
                        _toBeSentMessagesProcessor.Dispose();
                        _toBeSentMessagesProcessor = null;
                    }
                    if (_socket != null)
                    {
                        try
                        {
                            _socket.Close();
                            _socket.Dispose();
                        }
                        catch (Exception ex)
                        {
                            System.Console.WriteLine(ex.Message);
                        }
                        _socket = null;
                    }
                    if (_receivedMessagesProcessor != null)
                    {
                        _receivedMessagesProcessor.Dispose();
                        _receivedMessagesProcessor = null;
                    }
                }
                m_bIsDisposed = true;
            }
        }
        #endregion
    }
}
