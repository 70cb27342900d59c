/*
 * Wraps a lazily opened RabbitMQ client connection that is set up for TLS and automatic recovery,
 * and exposes it through IConnection. Open creates the client connection and an ExchangeFactory
 * with its own channel. It also hooks the client's shutdown and recovery events and re-raises them
 * as the parameterless OnConnectionShutdown and OnConnectionRecovered. Close unhooks those events
 * and closes the connection so that it can be opened again, while Dispose also disposes the
 * exchange factory and clears subscribers.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using RabbitMQ.Client;

namespace Rensato.Jaltetia.Common.Rabbitry.Topology
{
    class Connection : IConnection, IDisposable
    {
        protected bool m_bIsDisposed;

        #region Constructors
        /// <summary>
        /// Only stores the settings; no network work happens until Open.
        /// </summary>
        public Connection(string hostName, int port, string userName, string password)
        {
            _hostName = hostName;
            _port = port;
            _userName = userName;
            _password = password;

        }
        #endregion

        #region Methods

        public bool Open()
        {
            // _isConnected makes Open idempotent: a second call skips creation and just reports
            // the state of the existing connection.
            if (!_isConnected)
            {
                _connection = CreateConnection();
                _connection.ConnectionShutdown += _connection_ConnectionShutdown;
                // The factory is created only after the connection exists, because its Initialize
                // opens a channel on it.
                _exchangeFactory = new ExchangeFactory(_connection);
                _exchangeFactory.Initialize();
                _isConnected = true;

                // The cast yields null when the connection lacks auto-recovery, and then no
                // recovery handler is attached.
                _recoverableConnection = _connection as IAutorecoveringConnection;
                if (_recoverableConnection != null)
                    _recoverableConnection.RecoverySucceeded += _recoverableConnection_Recovery;

            }

            // Reports the live IsOpen flag, which can be false after a shutdown even while
            // _isConnected is still true.
            if (_connection == null) return false;

            return _connection.IsOpen;

        }

        private void _recoverableConnection_Recovery(object sender, EventArgs e)
        {
            /**
             * And the good part here is that if consumers exist on the queue it will resume the status
             * as it was right before the failure
             * 
             * This will make the communication resilent
             * 
             * In this method i'm just checking if the connection is open after recovery
             */

            if (_connection.IsOpen)
                if (OnConnectionRecovered != null)
                    OnConnectionRecovered();


        }

        
        /// <summary>
        /// The shutdown reason is dropped; subscribers only learn that the connection went down.
        /// </summary>
        private void _connection_ConnectionShutdown(object sender, ShutdownEventArgs e)
        {
            if (OnConnectionShutdown != null)
                OnConnectionShutdown();
        }

        private RabbitMQ.Client.IConnection CreateConnection()
        {
            // Automatic and topology recovery reconnect and redeclare exchanges, queues, bindings
            // and consumers after a network failure; an unreachable broker fails within 5 seconds.
            var connectionFactory = new RabbitMQ.Client.ConnectionFactory
            {
                HostName = _hostName,
                Port = _port,
                UserName = _userName,
                Password = _password,
                AutomaticRecoveryEnabled = true,
                TopologyRecoveryEnabled = true,
                RequestedConnectionTimeout = TimeSpan.FromSeconds(5)
            };

            //Enable SSL (Need to enable this on the client)
            connectionFactory.Ssl = new SslOption
            {
                Enabled = true,
                ServerName = _hostName,
                AcceptablePolicyErrors = SslPolicyErrors.None
            };

            // With AcceptablePolicyErrors set to None, the TLS handshake fails unless the broker
            // certificate is valid and matches the host name, which is also sent as the server
            // name.
            return connectionFactory.CreateConnection();
           
        }

        public void Close()
        {
            if (_connection != null)
            {
                // Unhooking first keeps this deliberate close from raising OnConnectionShutdown.
                _connection.ConnectionShutdown -= _connection_ConnectionShutdown;
                _connection.Close();
                _connection.Dispose();
                _connection = null;

                if (_recoverableConnection != null)
                    _recoverableConnection.RecoverySucceeded -= _recoverableConnection_Recovery;

                _recoverableConnection = null;
                // Resetting the flag lets a later Open build a fresh connection and exchange
                // factory.
                _isConnected = false;

            }

        } 
        #endregion

        #region Events
        public event ConnectionShutdownHandler OnConnectionShutdown;

        public event ConnectionRecoveredHandler OnConnectionRecovered;

        #endregion

        #region Destructor
        ~Connection()
        {
            InternalDispose(false);
        }

        public void Dispose()
        {
            InternalDispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The exchange factory is disposed before the connection is closed. The finally block
        /// clears the field even if Close throws, and the event lists are cleared so that nothing
        /// is raised afterwards.
        /// </summary>
        protected virtual void InternalDispose(bool bdisposing)
        {
            if (!m_bIsDisposed)
            {
                if (bdisposing)
                {
                    //Free other owned objects using same rule (do not touch if not owned)

                    if (_exchangeFactory != null)
                    {
                        _exchangeFactory.Dispose();
                        _exchangeFactory = null;
                    }

                    if (_connection != null)
                    {
                        try
                        {
                            _connection.Close();
                            _connection.Dispose();
                        }
                        finally
                        {
                            _connection = null;
                        }
                    }

                    if (OnConnectionShutdown != null)
                        OnConnectionShutdown = null;

                    if (OnConnectionRecovered != null)
                        OnConnectionRecovered = null;
                }

                m_bIsDisposed = true;
            }
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Null until the first successful Open.
        /// </summary>
        public ExchangeFactory ExchangeFactory
        {
            get { return _exchangeFactory; }
        }

        public bool IsOpen
        {
            get { return _connection != null && _connection.IsOpen; }
        }
        #endregion

        #region Private members

        private RabbitMQ.Client.IConnection _connection;
        private string _hostName = String.Empty;
        private int _port;
        private string _userName = String.Empty;
        private string _password = String.Empty;
        private bool _isConnected;
        private ExchangeFactory _exchangeFactory;
        private IAutorecoveringConnection _recoverableConnection; 


        #endregion
    }
}
