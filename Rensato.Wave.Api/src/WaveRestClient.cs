/*
 * Talks to a WAVE server over HTTPS, holding one session token in shared state. Connect logs in by
 * posting the stored credentials to the sessions resource and keeps the returned token. Every
 * Execute first checks the session with a GET on that token, fetches a new token when the check
 * fails or under a minute remains, then sends the request with the token in the x-runtime-guid
 * header and deserializes the response body into the caller's type. Login and session failures are
 * logged and show up as a null token, never as exceptions.
 */
using RestSharp;
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Common.Logger;
using Rensato.Jaltetia.Api.Utility;
using Rensato.Wave.Api.Model;
using Newtonsoft.Json.Linq;
using System.Net.Security;

namespace Rensato.Wave.Api
{
    public class WaveRestClient : IWaveConnection
    {
        private readonly string _address;
        private readonly int _port;
        private readonly string _username;
        private readonly string _password;
        private readonly string _baseUrl;
        private readonly string _dateFormat;

        private readonly RestClient _client;
        private readonly ILogger _logger;
        /// <summary>
        /// Null means no session; set only by GetSessionToken on a 200 reply and cleared by Execute
        /// before a renewal.
        /// </summary>
        private string _authToken;

        public WaveRestClient(string hostAddress, int port, string username, string password, ILogger logger)
        {
            _logger = logger;

            _address = hostAddress;
            _port = port;
            _username = username;
            _password = password;

            _baseUrl = string.Format("https://{0}:{1}", hostAddress, port);
            _dateFormat = "yyyy-MM-dd HH:mm:ss.S";
            // 30.5 seconds applies to Execute's requests; the login and session check set their
            // own 2 second timeouts.
            _client = new RestClient
            {
                BaseUrl = new Uri(_baseUrl),
                Timeout = 30500
            };

            _client.AddDefaultHeader("accept", "application/json");
            _client.AddDefaultHeader("Content-Type", "application/json");

            //Custom RestSharp serializer
            _client.UseSerializer(() => new RestSharpCustomSerializer());

            // Configure TLS 1.2 support
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;                
            //The certificate is checked for this client alone; WAVE's self signed certificate must be trusted on this machine
            _client.RemoteCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Returns true only when a token was obtained; because GetSessionToken catches its own
        /// exceptions, a network error or wrong password both show as false.
        /// </summary>
        public bool Connect()
        {
            GetSessionToken();
            return _authToken != null;
        }

        /// <summary>
        /// Example: a token with 45 seconds left fails IsSessionAlive, is cleared, and a new login
        /// runs; if that login fails the token stays null, a message goes to the console and
        /// default(T) is returned, which is null for reference types. The response body is
        /// deserialized without checking the status code.
        /// </summary>
        public T Execute<T>(string resource, object JSON, WaveRestAPIConstant.Method method)
        {
            if (!IsSessionAlive())
            {
                _logger.Debug("Wave session was invalid. get a new token");
                //Wave session is invalid, get a new one; the old token is not used again
                _authToken = null;
                GetSessionToken();
            }
            if (_authToken != null)
            {
                // The numeric cast relies on WaveRestAPIConstant.Method matching RestSharp's
                // Method member for member.
                var request = new RestRequest(resource, (Method)method);
                request.AddHeader("accept", "application/json");
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("x-runtime-guid", _authToken);
                request.RequestFormat = DataFormat.Json;
                // The payload is serialized for every verb with nulls dropped, but only POST and
                // PUT attach it as the body; GET or DELETE send the resource path alone.
                string jsonString = JsonConvert.SerializeObject(JSON, Newtonsoft.Json.Formatting.None, new JsonSerializerSettings
                {
                    NullValueHandling = NullValueHandling.Ignore
                });
              
                if (method == WaveRestAPIConstant.Method.POST || method == WaveRestAPIConstant.Method.PUT)
                {
                    request.AddParameter("application/json", jsonString, ParameterType.RequestBody);                  
                }

                var response = _client.Execute(request);
                return JsonConvert.DeserializeObject<T>(response.Content);
            }
            else
            {
                Console.WriteLine("Cannot get new session");
                return default;
            }
        }

        /// <summary>
        /// Posts username, password and setCookie with a 2 second timeout. Only a 200 reply
        /// replaces the token; any other status leaves it unchanged, and exceptions are logged and
        /// swallowed, so callers must test the token afterwards.
        /// </summary>
        private void GetSessionToken()
        {
            _logger.Debug(string.Format("Trying to get wave session token {0}@{1}:{2}", _username,_address, _port));
            try
            {
                var request = new RestRequest(WaveRestAPIConstant.Resource.TokenResource, Method.POST)
                {
                    Timeout = 2000
                };
                var body = new { username = _username, password = _password, setCookie = true };
                request.RequestFormat = DataFormat.Json;
                request.AddJsonBody(body);
                var response = _client.Execute(request);
                _logger.Debug(string.Format("Wave response code {0}", response.StatusCode));
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    var token = JsonConvert.DeserializeObject<ResponseToken>(response.Content);
                    _authToken = token.token;
                }
            }
            catch (Exception e)
            {
                _logger.Error("Error trying to get session token");
                _logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Returns true only when a token exists, the GET on sessions/{token} answers 200 and at
        /// least 60 seconds remain; expiresInS 59, any other status or any exception gives false,
        /// which makes Execute log in again.
        /// </summary>
        private bool IsSessionAlive()
        {
            _logger.Debug("Checking if WAVE session is alive");

            if (_authToken == null)
            {
                _logger.Debug("Wave was not connected initially");
                return false;
            }
            else
            {
                _logger.Debug("Wave token is valid.. checking session");
                try
                {
                    var sessionRequest = new RestRequest($"{WaveRestAPIConstant.Resource.TokenResource}/{_authToken}", Method.GET)
                    {
                        Timeout = 2000
                    };

                    // Sets TLS 1.2 again, process-wide, before each check.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    var sessionResponse = _client.Execute(sessionRequest);
                    if (sessionResponse.StatusCode == HttpStatusCode.OK)
                    {
                        var response = JsonConvert.DeserializeObject<ResponseToken>(sessionResponse.Content);
                        _logger.Debug(string.Format("Wave token expires in {0} seconds", response.expiresInS));
                        return response.expiresInS >= 60;
                    }
                }
                catch (Exception e)
                {
                    _logger.Error("Error checking wave session");
                    _logger.Error(e.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Shape of the session JSON from login and from the session check; only token and
        /// expiresInS are read.
        /// </summary>
        private class ResponseToken
        {
            public string username { get; set; }
            public string token { get; set; }
            public int ageS { get; set; }
            public int expiresInS { get; set; }
        }
    }
}
