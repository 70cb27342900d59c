using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Rensato.Jaltetia.Api.Model;
using StwSec;
using System.IO;
using Rensato.Jaltetia.Api.Utility;
using System.Linq;
using RestSharp;

namespace Rensato.Jaltetia.Api
{
    /// <summary>
    /// JALTETIA SDK Facade class
    /// </summary>
    public static class JaltetiaSDK
    {
        /// <summary>
        /// Process-wide state shared by every caller; a second Login replaces the REST client but
        /// keeps existing providers and the queue connection.
        /// </summary>
        private static JaltetiaRestClient _restClient = null;
        /// <summary>
        /// Every event and status provider handed out is kept here so that Logout can dispose them
        /// all.
        /// </summary>
        private static List<JaltetiaEventProvider> _eventProviders = new List<JaltetiaEventProvider>();
        private static List<JaltetiaStatusProvider> _statusProviders = new List<JaltetiaStatusProvider>();
        private static JaltetiaControlProvider _controlProvider = null;
        private static bool _isInitialized = false;
        /// <summary>
        /// One queue connection is opened lazily and shared by all event, status and control
        /// providers until Logout.
        /// </summary>
        private static Common.Rabbitry.Topology.IConnection _mqConnection = null;

        /// <summary>
        /// Setting names looked up in the AdditionalSetting list returned by the server.
        /// </summary>
        public const string EnableGDPR = "EnableGDPR";
        public const string EnableFireGroups = "EnableFireGroups";
        private static readonly string ServerStatusUri = "server/status";
        private static readonly string CookieFileName = "jaltetia.cookie";
        /// <summary>
        /// Account name used by LoginAsSystem; its password comes from the cookie file rather than
        /// the caller.
        /// </summary>
        private static readonly string SystemLoginUser = "@System";

        /// <summary>
        /// Return an IJaltetiaDataProvider implementation for accessing data
        /// </summary>
        /// <returns>IJaltetiaDataProvider or null if no active connection</returns>
        public static IJaltetiaDataProvider GetDataProvider()
        {
            // Stays null until a Login has succeeded, and again after Logout.
            if(_isInitialized == true)
            {
                return _restClient;
            }
            return null;
        }

        /// <summary>
        /// Return an IJaltetiaEventProvider implementation for listening to events
        /// </summary>
        /// <returns>IJaltetiaEventProvider or null if no active connection</returns>
        public static IJaltetiaEventProvider GetEventProvider()
        {
            // Each call creates and tracks a new provider; callers that want one subscription
            // should keep the returned instance.
            if (_isInitialized)
            {
                InitializeMessagingServerConnection();
                JaltetiaEventProvider provider = new JaltetiaEventProvider(_mqConnection);
                _eventProviders.Add(provider);

                return provider;
            }

            return null;
        }

        /// <summary>
        /// A static method to intialize communication with the message queue if not already initialized
        /// </summary>
        private static void InitializeMessagingServerConnection()
        {
            if(_mqConnection == null)
            {
                // Host, port and credentials for the queue come from the logged-in REST client, so
                // this must only run after a successful Login.
                _mqConnection = Rensato.Jaltetia.Common.Rabbitry.ConnectionFactory.GetConnection(_restClient.MessagingServerHost, _restClient.MessagingServerPort, _restClient.MessagingServerUsername, _restClient.MessagingServerPassword);
                _mqConnection.Open();
            }
        }

        /// <summary>
        /// Return an IJaltetiaStatusProvider implementation for retrieving status data
        /// </summary>
        /// <returns>IJaltetiaStatusProvider or null if no active connection</returns>
        public static IJaltetiaStatusProvider GetStatusProvider()
        {
            if(_isInitialized)
            {
                InitializeMessagingServerConnection();
                JaltetiaStatusProvider provider = new JaltetiaStatusProvider(_mqConnection);
                _statusProviders.Add(provider);

                return provider;
            }

            return null;
        }

        /// <summary>
        /// Retrun an IJaltetiaControlProvider implementation for control commands
        /// </summary>
        /// <returns>IJaltetiaControlProvider or null if no active connection</returns>
        public static IJaltetiaControlProvider GetControlProvider()
        {
            if(_isInitialized)
            {
                // Unlike event and status providers, the control provider is a single shared
                // instance created on first request.
                if(_controlProvider == null)
                {
                    InitializeMessagingServerConnection();
                    _controlProvider = new JaltetiaControlProvider(_mqConnection, _restClient);
                }

                return _controlProvider;
            }

            return null;
        }

        /// <summary>
        /// Connect to the JALTETIA Server with the supplied credentials
        /// </summary>
        /// <param name="hostAddress">Hostname or IP address of the JALTETIA server</param>
        /// <param name="port">JALTETIA server REST port</param>
        /// <param name="userName">User name with which to log on</param>
        /// <param name="password">Password with which to log in to the server</param>
        /// <returns></returns>
        public static AuthResponse Login(string hostAddress, int port, string userName, string password)
        {
            // A fresh client is built for every login attempt, so a failed attempt leaves any
            // earlier session untouched.
            JaltetiaRestClient restClient = new JaltetiaRestClient(hostAddress, port, true);

            AuthResponse response = restClient.Login(userName, password);

            if (response == AuthResponse.Success)
            {
                // State is only switched over on success; every other AuthResponse is passed back
                // without changing the SDK. An earlier session's connection and providers end
                // here, so new providers use this login's server.
                Logout();
                _isInitialized = true;
                _restClient = restClient;
            }

            return response;
        }

        public static AuthResponse LoginAsSystem(string hostAddress, int port)
        {
            // If the cookie file is missing or unreadable the password is an empty string, and the
            // server decides the outcome.
            return Login(hostAddress, port, SystemLoginUser, GetSystemPassword());
        }

        /// <summary>
        /// Change a user's JALTETIA password
        /// </summary>
        /// <param name="hostAddress">Hostname or IP address of the JALTETIA server</param>
        /// <param name="port">JALTETIA server REST port</param>
        /// <param name="userName">User name with which to log on</param>
        /// <param name="oldPassword">Old password</param>
        /// <param name="newPassword">New password</param>
        /// <returns></returns>
        public static bool ChangePassword(string hostAddress, int port, string userName, string oldPassword, string newPassword)
        {
            // Uses its own short-lived client and needs no prior Login.
            return new JaltetiaRestClient(hostAddress, port, true).ChangePassword(userName, oldPassword, newPassword);
        }

        /// <summary>
        /// Ping the server to check if it is running and get connection status
        /// </summary>
        /// <param name="hostAddress">Hostname or IP address of the JALTETIA server</param>
        /// <param name="port">JALTETIA server REST port</param>
        /// <returns>True if server is online, False if not</returns>
        public static bool IsServerOnline(string hostAddress, int port)
        {
            // Any exception, such as an unreachable host, is reported as offline rather than
            // thrown.
            try
            {
                JaltetiaRestClient restClient = new JaltetiaRestClient(hostAddress, port, true);
                var request = new RestRequest();
                request.Resource = ServerStatusUri;

                IRestResponse response = restClient.Execute(request);

                // Only an HTTP 200 from the status resource counts as online; any other status
                // code returns false.
                return response != null && response.StatusCode == System.Net.HttpStatusCode.OK ? true : false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Disconnect from the server and teardown any connections
        /// </summary>
        public static void Logout()
        {
            // Calling Logout without an active session does nothing.
            if(_isInitialized)
            {
                try
                {
                    if (_restClient != null)
                    {
                        _restClient.AuthToken = string.Empty;
                        _restClient = null;
                    }

                    // Providers are disposed before the shared queue connection is closed, because
                    // they were built on that connection.
                    if (_controlProvider != null)
                    {
                        _controlProvider.Dispose();
                        _controlProvider = null;
                    }

                    if (_statusProviders != null)
                    {
                        _statusProviders.ForEach(provider => { provider.Dispose(); });
                        _statusProviders.Clear();
                    }

                    if (_eventProviders != null)
                    {
                        _eventProviders.ForEach(provider => { provider.Dispose(); });
                        _eventProviders.Clear();
                    }

                    if (_mqConnection != null)
                    {
                        // Close is only called on an open connection, but Dispose always runs.
                        if (_mqConnection.IsOpen)
                        {
                            _mqConnection.Close();
                        }
                        (_mqConnection as IDisposable).Dispose();
                        _mqConnection = null;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Exception in JaltetiaSDK Logout");
                    Console.WriteLine(ex.Message);                   
                }
                finally
                {
                    // Set in finally so that the SDK reads as logged out even if a teardown step
                    // threw.
                    _isInitialized = false;
                }
            }
        }

        /// <summary>
        /// Api to check whether GDPR is enabled
        /// </summary>
        /// <returns>bool</returns>
        public static bool isEnableGDPR()
        {
            string sEnableGDPR = GetGDPRValue();

            // Only the exact lowercase string "true" enables GDPR; a missing setting or a failed
            // query means disabled.
            if (sEnableGDPR == "true") return true;
            else return false;
        }

        /// <summary>
        /// Api to query GDPR setting from JALTETIA server
        /// </summary>
        /// <returns>Value of GDPR</returns>
        public static string GetGDPRValue()
        {
            try
            {
                // Without an active login GetDataProvider returns null, the call throws, and the
                // catch turns this into a null result.
                List<AdditionalSetting> metadata = JaltetiaSDK.GetDataProvider().GetAll<AdditionalSetting>(true);
                AdditionalSetting enableGDPR =  metadata.Where(x => x.name.Equals(EnableGDPR))
                                                        .FirstOrDefault();

                // Null when no setting with that exact, case-sensitive name exists.
                return enableGDPR?.value;
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Api to get Enable FireGroups setting
        /// </summary>
        /// <returns>Whether Enable FireGroups or not</returns>
        public static bool isEnableFireGroups()
        {
            string sEnableFireGroups = GetEnableFireGroups();

            // The opposite default to GDPR: anything except the exact string "false", including
            // null from a failed query, counts as enabled.
            if (sEnableFireGroups == "false") return false;
            else return true;
        }

        /// <summary>
        /// Api to query FireGroups setting from JALTETIA server
        /// </summary>
        /// <returns>FireGroups setting value</returns>
        public static string GetEnableFireGroups()
        {
            try
            {
                List<AdditionalSetting> metadata = JaltetiaSDK.GetDataProvider().GetAll<AdditionalSetting>(true);
                AdditionalSetting enableGDPR = metadata.Where(x => x.name.Equals(EnableFireGroups))
                                                        .FirstOrDefault();

                return enableGDPR?.value;
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Api to read the cookie and decrypt
        /// </summary>
        /// <returns>the password of the system user</returns>
        private static string GetSystemPassword()
        {
            string encoded = string.Empty;
            try
            {
                // The cookie is read from the process working directory, not from the assembly
                // folder.
                encoded = File.ReadAllText(CookieFileName);
            }
            catch (Exception)
            {
                //Swallow the exception
            }

            //Decode from base64
            if (!string.IsNullOrWhiteSpace(encoded))
            {
                encoded = CryptoService.DecryptAES(Convert.FromBase64String(encoded));
            }

            return encoded;
        }
    }
}
