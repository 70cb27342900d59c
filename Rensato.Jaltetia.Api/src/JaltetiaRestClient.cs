/*
 * Wraps a RestSharp client for a JSON REST API: the constructor fixes the base address, headers
 * and serializer, and Login fetches a JWT whose claims fill the session properties (user, company,
 * role, messaging settings, license, door limit). Setting AuthToken swaps the client's JWT
 * authenticator, so every later request carries the token Login stored. Most public methods only
 * build a RestRequest, naming a resource from a model's Uri, SearchUri or BatchUri or from a fixed
 * path, and pass it to one of the Execute variants. The synchronous generic Execute turns error
 * statuses into events or exceptions. The async variants only rewrite the error body before it is
 * deserialized.
 */
using Rensato.Jaltetia.Api.Model;
using Rensato.Jaltetia.Api.Model.EventRule;
using Rensato.Jaltetia.Api.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using RestSharp.Extensions;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Cache;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Rensato.Jaltetia.Api
{
    /// <summary>
    /// Holds one authenticated session per instance. Every request goes through the single shared
    /// _client, so the token, base address and default headers set here apply to every call.
    /// </summary>
    internal class JaltetiaRestClient : IJaltetiaDataProvider
    {
        /// <summary>
        /// Path version segment built into BaseUrl by the constructor.
        /// </summary>
        protected string ApiVersion { get; private set; }
        /// <summary>
        /// Shared RestSharp client. AuthToken swaps its Authenticator, so calls made after login
        /// carry the bearer token.
        /// </summary>
        protected RestClient _client;
        protected string BaseUrl { get; private set; }
        /// <summary>
        /// Applied to requests by the async generic executors before they are sent.
        /// </summary>
        protected string DateFormat { get; set; }
        private string _authToken;
        /// <summary>
        /// Holds the password passed to the last successful Login. Login clears it before each
        /// attempt.
        /// </summary>
        protected string password { get; set; }
        /// <summary>
        /// Overwritten twice on a successful login: first by the "loginId" claim, then by the name
        /// passed to Login.
        /// </summary>
        public string UserName { get; protected set; }
        public int UserRole { get; protected set; }
        /// <summary>
        /// The constructor and each Login attempt reset this to -1. The "companyId" claim replaces
        /// it.
        /// </summary>
        public int UserCompanyId { get; protected set; }

        /// <summary>
        /// True for any id other than 0, which includes the -1 placeholder that stays in place
        /// until a "companyId" claim is read.
        /// </summary>
        public bool IsCompanyAdmin { get { return UserCompanyId != 0; } }
        public bool IsAdminGroup
        {
            get;
            set;
        }

        private string _messagingServerHost = string.Empty;
        /// <summary>
        /// Read-only view of the "mqHost" token claim, with fallback to the API server address.
        /// </summary>
        public string MessagingServerHost
        {
            get
            {
                // a missing or loopback messaging host is replaced by the server host
                if (_messagingServerHost.ToLower().Equals("localhost") || string.IsNullOrWhiteSpace(_messagingServerHost) || _messagingServerHost.Equals("127.0.0.1"))
                {
                    return ServerHost;
                }
                else
                {
                    return _messagingServerHost;
                }
            }
        }
        public int MessagingServerPort { get; protected set; }

        public string MessagingServerUsername { get; protected set; }

        public string MessagingServerPassword { get; protected set; }

        public string ServerHost { get; protected set; }

        public int ServerPort { get; protected set; }

        public string JaltetiaLicense { get; protected set; }

        /// <summary>
        /// Derived on every read from the "license" claim text.
        /// </summary>
        public JaltetiaLicenseType JaltetiaLicenseType
        {
            get
            {
                JaltetiaLicenseType licenseType = JaltetiaLicenseType.FreeLicense;
                // Enum.TryParse matches member names case-sensitively and also accepts numeric
                // strings. A null, empty or unmatched string leaves the result at FreeLicense.
                if (Enum.TryParse<JaltetiaLicenseType>(JaltetiaLicense, out licenseType))
                {
                    return licenseType;
                }
                else
                {
                    return JaltetiaLicenseType.FreeLicense;
                }
            }
        }

        public int MaxDoorCount { get; protected set; }

        /// <summary>
        /// Assigning the token also reconfigures the client's authenticator, so clearing it (null
        /// or whitespace) makes later requests go out without an Authorization header.
        /// </summary>
        public string AuthToken
        {
            get { return _authToken; }

            set
            {
                _authToken = value;
                if (_client != null)
                {
                    if (!string.IsNullOrWhiteSpace(_authToken))
                    {
                        _client.Authenticator = new RestSharp.Authenticators.JwtAuthenticator(_authToken);
                    }
                    else
                    {
                        _client.Authenticator = null;
                    }
                }
            }
        }

        public JaltetiaRestClient(string hostAddress, int port, bool useSecure = true)
        {
            IsAdminGroup = false;
            // -1 marks that no company claim has been read yet.
            UserCompanyId = -1;
            UserRole = 0;
            ServerHost = hostAddress;
            ServerPort = port;
            string protocol = useSecure ? "https" : "http";
            ApiVersion = "v1";
            BaseUrl = $"{protocol}://{hostAddress}:{port}/api/{ApiVersion}";
            DateFormat = "yyyy-MM-dd HH:mm:ss.S";
            AssemblyName assemblyName = new AssemblyName(Assembly.GetExecutingAssembly().FullName);
            var version = assemblyName.Version;

            _client = new RestClient();
            _client.UserAgent = $"jaltetia-net/{version} (.NET {Environment.Version.ToString()})";
            _client.AddDefaultHeader("Accept-charset", "utf-8");
            _client.AddDefaultHeader("Accept", "Application/json");
            _client.AddDefaultHeader("Content-Type", "Application/json");
            // Replaces RestSharp's default JSON serializer for request bodies and responses with
            // the project's custom serializer.
            _client.UseSerializer(() => new RestSharpCustomSerializer());

            if (useSecure)
            {
                // ServicePointManager is process-wide, so this pins every HttpWebRequest in the
                // process to TLS 1.2, not only this client's requests.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }

            _client.BaseUrl = new Uri(BaseUrl);
            if (_authToken != null)
            {
                _client.Authenticator = new RestSharp.Authenticators.JwtAuthenticator(_authToken.ToString());
            }
            // 30 500 ms per request unless a request sets its own Timeout, as CreateBulk does.
            _client.Timeout = 30000 + 500;
        }

        /// <summary>
        /// POSTs the credentials to the user resource and expects the raw JWT as the response body.
        /// Session state is cleared before sending, so a failed attempt leaves the instance logged
        /// out rather than holding the previous user.
        /// </summary>
        public virtual AuthResponse Login(string username, string password)
        {
            AuthResponse authResponse = AuthResponse.FailedWithUnknowResult;

            var request = new RestRequest();
            request.Method = Method.POST;
            JaltetiaUser user = new JaltetiaUser();
            user.loginId = username;
            // A null or whitespace password is sent as an empty string so the body always has the
            // field.
            user.password = string.IsNullOrWhiteSpace(password) ? string.Empty : password;
            request.Resource = user.Uri; // this resource respoinse has token!
            request.RequestFormat = DataFormat.Json;
            request.AddBody(user);
            // Clearing the token through the property also removes the authenticator, so the login
            // call itself is sent without a stale bearer header.
            AuthToken = null;
            UserName = string.Empty;
            this.password = string.Empty;
            UserRole = 0;
            UserCompanyId = -1;
            // Uses the non-generic Execute, which has no status hooks, so a 401 here does not
            // raise InvalidSession and a 402 does not throw. The status is mapped to an
            // AuthResponse below instead.
            IRestResponse response = Execute(request);

            if (response != null)
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // verify jwt token and check roles
                    authResponse = VerifyAndSetToken(response);
                }
                else
                {
                    // error, not ok
                    authResponse = ParseLoginError(response);
                }
            }
            // The credentials are kept only on Success. RequirePasswordChange and other outcomes
            // leave UserName empty.
            if (authResponse == AuthResponse.Success)
            {
                UserName = username;
                this.password = password;
            }
            return authResponse;
        }

        /// <summary>
        /// Sends a PUT to the user resource with the new password and the old one. Success means
        /// exactly 200. Any other status, or a null response, gives false without detail.
        /// </summary>
        public virtual bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            var request = new RestRequest();
            request.Method = Method.PUT;
            JaltetiaUser user = new JaltetiaUser();
            user.loginId = username;
            user.password = newPassword;
            user.oldPassword = string.IsNullOrWhiteSpace(oldPassword) ? string.Empty : oldPassword;
            request.Resource = user.Uri;
            request.RequestFormat = DataFormat.Json;
            request.AddBody(user);

            IRestResponse response = Execute(request);

            if (response != null)
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return true;
                }
                else
                {
                    // error, not ok
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Turns a non-200 login status into a reason. For example, 403 means the server requires a
        /// password change, and status 0 (no HTTP response at all, such as a connection failure) is
        /// reported like a 408 timeout. Any unlisted code stays FailedWithUnknowResult.
        /// </summary>
        private AuthResponse ParseLoginError(IRestResponse response)
        {
            AuthResponse authResponse = AuthResponse.FailedWithUnknowResult;
            if (response != null)
            {
                switch (response.StatusCode)
                {
                    case HttpStatusCode.Unauthorized:
                        authResponse = AuthResponse.UnAuthorized;
                        break;
                    case HttpStatusCode.Forbidden:
                        authResponse = AuthResponse.RequirePasswordChange;
                        break;
                    case HttpStatusCode.RequestTimeout:
                        authResponse = AuthResponse.RequestTimedOut;
                        break;
                    case HttpStatusCode.PaymentRequired:
                        authResponse = AuthResponse.LicenseError;
                        break;
                    case (HttpStatusCode)0:
                        authResponse = AuthResponse.RequestTimedOut;
                        break;
                }
            }

            return authResponse;
        }

        /// <summary>
        /// Parses the response body as a JWT and, if its issuer equals the expected fixed string,
        /// stores it as AuthToken and copies known claims into the session properties. A body that
        /// is not a JWT makes ReadToken throw, which is caught, so InvalidToken is returned.
        /// </summary>
        private AuthResponse VerifyAndSetToken(IRestResponse response)
        {
            AuthResponse authResponse = AuthResponse.InvalidToken;
            if (response != null)
            {
                try
                {
                    string jwtToken = response.Content;
                    var handler = new JwtSecurityTokenHandler();
                    // ReadToken only decodes the token. The only checks applied here are the
                    // issuer comparison and the non-null claims.
                    var token = handler.ReadToken(jwtToken) as JwtSecurityToken;
                    if (token != null && token.Issuer == "Example Issuer" && token.Claims != null)
                    {
                        AuthToken = jwtToken;
                        authResponse = AuthResponse.Success;
                        // Unknown claim types are ignored. A claim that appears twice leaves the
                        // value of the last one read.
                        foreach (var claim in token.Claims)
                        {
                            switch (claim.Type)
                            {
                                case "loginId":
                                    UserName = claim.Value;
                                    break;
                                case "companyId":
                                    // Numeric claims go through Convert.ToInt32, so a non-numeric
                                    // value throws and lands in the catch below.
                                    UserCompanyId = Convert.ToInt32(claim.Value);
                                    break;
                                case "role":
                                    UserRole = Convert.ToInt32(claim.Value);
                                    break;
                                case "isAdminGroup":
                                    IsAdminGroup = Convert.ToBoolean(claim.Value); ;
                                    break;
                                case "mqHost":
                                    // Written to the backing field directly; MessagingServerHost
                                    // applies the loopback fallback on read.
                                    _messagingServerHost = claim.Value;
                                    break;
                                case "mqPort":
                                    MessagingServerPort = Convert.ToInt32(claim.Value);
                                    break;
                                case "mqUsername":
                                    MessagingServerUsername = claim.Value;
                                    break;
                                case "mqPassword":
                                    MessagingServerPassword = claim.Value;
                                    break;
                                case "license":
                                    JaltetiaLicense = claim.Value;
                                    break;
                                case "maxDoorCount":
                                    MaxDoorCount = Convert.ToInt32(claim.Value);
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
            }
            return authResponse;
        }

        /// <summary>
        /// Synchronous typed call. An error response (status 400 or higher) is first routed through
        /// the hook below, then deserialized into T. Only the license and alert exceptions reach
        /// the caller. Any other failure returns whatever Data RestSharp produced, often default(T)
        /// or an empty object.
        /// </summary>
        public virtual T Execute<T>(IRestRequest request) where T : new()
        {
            // The hook runs before deserialization, so this is the one point where the error
            // status and raw body can still be inspected and replaced.
            request.OnBeforeDeserialization = resp => { if ((int)resp.StatusCode >= 400)
                {
                    // A 401 notifies subscribers that the session is no longer valid. Processing
                    // then continues to the generic wrap below.
                    if (resp.StatusCode == HttpStatusCode.Unauthorized && InvalidSession != null)
                    {
                        InvalidSession(this, null);
                    }

                    if (resp.StatusCode == HttpStatusCode.PaymentRequired)
                    {
                        throw new JaltetiaLicenseException(((int)resp.StatusCode).ToString(), resp.Content);
                    }

                    if (resp.StatusCode == HttpStatusCode.Conflict)
                    {
                        // A 409 body must be a JSON object with "type" naming a
                        // JaltetiaExceptionType member and a "message" field. If the body is not
                        // like that, Parse or Enum.Parse throws its own exception instead of the
                        // alert.
                        JObject o = JObject.Parse(resp.Content);
                        throw new JaltetiaAlertException((JaltetiaExceptionType)Enum.Parse(typeof(JaltetiaExceptionType), o.GetValue("type").ToString()), o.GetValue("message").ToString());
                    }
                    
                    // The doubled braces escape string.Format, so an error body {"code":5} becomes
                    // { "JaltetiaException" : {"code":5} } and is deserialized into T under that
                    // wrapper key.
                    var exString = "{{ \"JaltetiaException\" : {0} }}";
                    var errString = resp.RawBytes.AsString();
                    var newResponse = string.Format(exString, errString);
                    resp.Content = null;
                    resp.RawBytes = Encoding.UTF8.GetBytes(newResponse);
                }
            };
            var serverResponse = _client.Execute<T>(request);

            // Exceptions thrown inside the hook are recorded by RestSharp on ErrorException rather
            // than propagating. That is why the two domain exception types are rethrown here by
            // exact type. Other recorded errors are dropped.
            if (serverResponse.ErrorException != null)
            {
                if (serverResponse.ErrorException.GetType() == typeof(JaltetiaLicenseException)
                    || serverResponse.ErrorException.GetType() == typeof(JaltetiaAlertException))
                {
                    throw serverResponse.ErrorException;
                }
            }

            return serverResponse.Data;
        }

        /// <summary>
        /// Raw call with no hook: the caller inspects StatusCode and Content itself. No status is
        /// turned into an event or exception.
        /// </summary>
        public virtual IRestResponse Execute(IRestRequest request)
        {
            var serverResponse = _client.Execute(request);

            return serverResponse;
        }

        /// <summary>
        /// Raised from the Execute&lt;T&gt; hook when the server answers 401, so the application
        /// can ask the user to log in again.
        /// </summary>
        public event EventHandler InvalidSession;
        public event EventHandler ReloadData;

        /// <summary>
        /// Callback form of the typed call. Error bodies are wrapped under "RestException" instead
        /// of "JaltetiaException", and no event or exception is produced. The callback always runs
        /// with response.Data, which for an error may be default or empty.
        /// </summary>
        public virtual void ExecuteAsync<T>(IRestRequest request, Action<T> callback) where T : new()
        {
            request.OnBeforeDeserialization = resp => {
                if ((int)resp.StatusCode >= 400)
                {
                    var exString = "{{ \"RestException\" : {0} }}";
                    var errString = resp.RawBytes.AsString();
                    var newResponse = string.Format(exString, errString);
                    resp.Content = null;
                    resp.RawBytes = Encoding.UTF8.GetBytes(newResponse);
                }
            };
            // Date strings in the response are parsed with DateFormat, for example "2020-01-31
            // 13:05:07.4".
            request.DateFormat = DateFormat;
            _client.ExecuteAsync<T>(request, (IRestResponse<T> response) =>
            {
                callback(response.Data);
            });
        }

        public virtual void ExecuteAsync(IRestRequest request, Action<IRestResponse> callback)
        {
            _client.ExecuteAsync(request, callback);
        }

        /// <summary>
        /// Awaitable form with the same "RestException" wrapping as ExecuteAsync&lt;T&gt;. Failures
        /// come back as Data, not as thrown domain exceptions.
        /// </summary>
        public virtual async Task<T> ExecuteTaskAsync<T>(IRestRequest request) where T : new()
        {
            request.OnBeforeDeserialization = resp => {
                if ((int)resp.StatusCode >= 400)
                {
                    var exString = "{{ \"RestException\" : {0} }}";
                    var errString = resp.RawBytes.AsString();
                    var newResponse = string.Format(exString, errString);
                    resp.Content = null;
                    resp.RawBytes = Encoding.UTF8.GetBytes(newResponse);
                }
            };
            request.DateFormat = DateFormat;
            var response = await _client.ExecuteTaskAsync<T>(request);
            return response.Data;
        }

        /// <summary>
        /// Same as the overload above, but the token is passed to RestSharp so the request can be
        /// cancelled while in flight.
        /// </summary>
        public virtual async Task<T> ExecuteTaskAsync<T>(IRestRequest request, CancellationToken token) where T : new()
        {
            request.OnBeforeDeserialization = resp =>
            {
                if ((int)resp.StatusCode >= 400)
                {
                    var exString = "{{ \"RestException\" : {0} }}";
                    var errString = resp.RawBytes.AsString();
                    var newResponse = string.Format(exString, errString);
                    resp.Content = null;
                    resp.RawBytes = Encoding.UTF8.GetBytes(newResponse);
                }
            };
            request.DateFormat = DateFormat;
            var response = await _client.ExecuteTaskAsync<T>(request, token);
            return response.Data;
        }

        /// <summary>
        /// Untyped awaitable call with no hook. It returns RestSharp's task directly, without an
        /// async state machine.
        /// </summary>
        public virtual Task<IRestResponse> ExecuteTaskAsync(IRestRequest request)
        {
            var response = _client.ExecuteTaskAsync(request);
            return response;
        }

        /// <summary>
        /// Fetches the resource as bytes and writes them to path, replacing any existing file.
        /// </summary>
        public virtual void DownloadFile(IRestRequest request, string path)
        {
            request.OnBeforeDeserialization = resp =>
            {
                // Any status other than 200 raises JaltetiaException with the numeric code and the
                // status name, for example "404" and "NotFound".
                if (resp.StatusCode != HttpStatusCode.OK)
                {
                    throw new JaltetiaException(((int)resp.StatusCode).ToString(), resp.StatusCode.ToString());
                }
            };
            var bytes = _client.DownloadData(request);
            bytes.SaveAs(path);
        }

        /// <summary>
        /// Resolves the request against BaseUrl and its parameters. DownloadDatabaseBackupFile uses
        /// this to build its URL.
        /// </summary>
        public virtual Uri BuildUri(IRestRequest request)
        {
            return _client.BuildUri(request);
        }

        /// <summary>
        /// Gets the full collection for T. A throwaway instance is created only to read its Uri,
        /// which is why T needs a parameterless constructor.
        /// </summary>
        public virtual async Task<List<T>> GetAllTaskAsync<T>() where T : JaltetiaBase, new()
        {
            var request = new RestRequest();
            T d = new T();
            request.Resource = d.Uri;
            var result = await ExecuteTaskAsync<List<T>>(request);
            return result;
        }

        public virtual async Task<List<T>> GetAllTaskAsync<T>(CancellationToken token) where T : JaltetiaBase, new()
        {
            var request = new RestRequest();
            T d = new T();
            request.Resource = d.Uri;
            var result = await ExecuteTaskAsync<List<T>>(request, token);
            return result;
        }

        public virtual void GetAll<T>(Action<List<T>> callback) where T : JaltetiaBase, new()
        {
            var request = new RestRequest();
            T d = new T();
            request.Resource = d.Uri;
            ExecuteAsync<List<T>>(request, (List<T> response) =>
            {
                callback(response);
            });
        }

        /// <summary>
        /// The id is appended to Uri with no separator, so Uri is expected to end in '/'. For
        /// example, "doors/" with id 12 gives "doors/12".
        /// </summary>
        public virtual void GetById<T>(int id, Action<T> callback) where T : JaltetiaBase, new()
        {
            var request = new RestRequest();
            T d = new T();
            request.Resource = string.Format("{0}{1}", d.Uri, id);
            ExecuteAsync<T>(request, (T response) =>
            {
                callback(response);
            });
        }

        /// <summary>
        /// POSTs the object to its collection Uri and passes the server's returned copy to the
        /// callback.
        /// </summary>
        public virtual void Create<T>(T obj, Action<T> callback) where T : JaltetiaBase, new()
        {
            var request = new RestRequest(Method.POST);
            request.Resource = obj.Uri;
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(obj);
            ExecuteAsync<T>(request, (T response) =>
            {
                callback(response);
            });
        }

        /// <summary>
        /// PUTs to Uri plus the object's Key, the same concatenation as GetById.
        /// </summary>
        public virtual void Update<T>(T obj, Action<T> callback) where T : JaltetiaBase, new()
        {
            var request = new RestRequest(Method.PUT);
            request.Resource = string.Format("{0}{1}", obj.Uri, obj.Key);
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(obj);
            ExecuteAsync<T>(request, (T response) =>
            {
                callback(response);
            });
        }

        /// <summary>
        /// Only 204 No Content counts as success. A 200 with a body, or any error, is reported as
        /// Failed.
        /// </summary>
        public virtual void Delete<T>(int id, Action<DeleteStatus> callback) where T : JaltetiaBase, new()
        {
            var request = new RestRequest(Method.DELETE);
            T obj = new T();
            request.Resource = string.Format("{0}{1}", obj.Uri, id);
            ExecuteAsync(request, (response) =>
            {
                callback(response.StatusCode == HttpStatusCode.NoContent
                        ? DeleteStatus.Success
                        : DeleteStatus.Failed);
            });
        }

        public virtual List<T> GetAll<T>(bool useCache = true) where T : JaltetiaBase, new()
        {
            var request = new RestRequest();
            T d = new T();
            request.Resource = d.Uri;

            // The synchronous Execute<T> is used, so 402 and 409 responses throw to the caller and
            // 401 raises InvalidSession.
            return Execute<List<T>>(request);
        }

        public virtual T GetById<T>(int id) where T : JaltetiaBase, new()
        {
            var request = new RestRequest();
            T d = new T();
            request.Resource = string.Format("{0}{1}", d.Uri, id);
            return Execute<T>(request);
        }

        public virtual T Create<T>(T obj) where T : JaltetiaBase, new()
        {
            var request = new RestRequest(Method.POST);
            request.Resource = obj.Uri;
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(obj);
            return Execute<T>(request);
        }

        public virtual T Update<T>(T obj) where T : JaltetiaBase, new()
        {
            var request = new RestRequest(Method.PUT);
            request.Resource = string.Format("{0}{1}", obj.Uri, obj.Key);
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(obj);
            return Execute<T>(request);
        }

        /// <summary>
        /// Same status rule as the callback Delete: only 204 is Success.
        /// </summary>
        public virtual DeleteStatus Delete<T>(int id) where T : JaltetiaBase, new()
        {
            var request = new RestRequest(Method.DELETE);
            T obj = new T();
            request.Resource = string.Format("{0}{1}", obj.Uri, id);
            var response = Execute(request);
            if (response.StatusCode == HttpStatusCode.NoContent)
            {
                return DeleteStatus.Success;
            }
            else
            {
                return DeleteStatus.Failed;
            }
        }
        /// <summary>
        /// POSTs the conditions to T's SearchUri and returns the matches.
        /// </summary>
        public List<T> Search<T>(Dictionary<string, object> searchConditions) where T : JaltetiaBase, new()
        {
            var request = new RestRequest(Method.POST);
            T d = new T();
            request.Resource = d.SearchUri;
            request.AddJsonBody(searchConditions);

            // The body parameter that AddJsonBody created is removed and re-added with a Json.NET
            // string of the dictionary, so the conditions are serialized by Newtonsoft rather than
            // by the client's serializer. First throws if AddJsonBody did not add a RequestBody
            // parameter.
            var first = request.Parameters.First(p => p.Type == ParameterType.RequestBody);
            request.Parameters.Remove(first);
            first.Value = JsonConvert.SerializeObject(searchConditions);
            request.Parameters.Add(first);

            return Execute<List<T>>(request);

        }

        /// <summary>
        /// Sends the whole list in one POST to BatchUri. Success means 201 Created only.
        /// </summary>
        public bool CreateBulk<T>(List<T> objects) where T : JaltetiaBase, ISupportBatchOperations, new()
        {
            var request = new RestRequest(Method.POST);
            T d = new T();
            request.Resource = $"{d.BatchUri}";
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(objects);
            // Batch requests get 120 000 ms, overriding the client's 30 500 ms.
            request.Timeout = 120 * 1000;
            return (Execute(request).StatusCode == System.Net.HttpStatusCode.Created);
        }

        /// <summary>
        /// Sends the list in one PUT and carries the fields to update as encoded query-string
        /// parameters. For example, {"enabled": true} adds ?enabled=True. Entries with a blank key
        /// are skipped. Success is 200 only.
        /// </summary>
        public bool UpdateBulk<T>(List<T> objects, Dictionary<string, object> updateFieldsAndValues) where T : JaltetiaBase, ISupportBatchOperations, new()
        {
            var request = new RestRequest(Method.PUT);
            T d = new T();
            request.Resource = $"{d.BatchUri}";
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(objects);
            foreach (var keyValuePair in updateFieldsAndValues)
            {
                if (!string.IsNullOrWhiteSpace(keyValuePair.Key))
                {
                    var param = new Parameter(keyValuePair.Key, keyValuePair.Value, ParameterType.QueryString, true);
                    request.Parameters.Add(param);
                }
            }

            return (Execute(request).StatusCode == System.Net.HttpStatusCode.OK);
        }

        /// <summary>
        /// Same query-string pattern as UpdateBulk, but sent to T's Uri plus "update/" and without
        /// requiring batch support on T.
        /// </summary>
        public bool UpdateAllAck<T>(List<T> objects, Dictionary<string, object> updateFieldsAndValues) where T : JaltetiaBase, new()
        {
            var request = new RestRequest(Method.PUT);
            T d = new T();
            request.Resource = d.Uri + "update/";
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(objects);
            foreach (var keyValuePair in updateFieldsAndValues)
            {
                if (!string.IsNullOrWhiteSpace(keyValuePair.Key))
                {
                    var param = new Parameter(keyValuePair.Key, keyValuePair.Value, ParameterType.QueryString, true);
                    request.Parameters.Add(param);
                }
            }

            return (Execute(request).StatusCode == System.Net.HttpStatusCode.OK);
        }

        /// <summary>
        /// Streams a backup from the server into path, bypassing RestSharp. The server-side file
        /// name is the part after the last backslash, so "C:\\bak\\db.bak" requests
        /// "system/files/backup/db.bak". A path with no backslash is used whole.
        /// </summary>
        public bool DownloadDatabaseBackupFile(string path)
        {
            var request = new RestRequest(Method.GET);

            int index = path.LastIndexOf("\\");
            string fileName = path.Substring(index + 1);

            request.Resource = $"system/files/backup/{fileName}";
            WebRequest r = WebRequest.Create(this.BuildUri(request).ToString());
            r.Method = "GET";
            // A raw WebRequest does not pass through _client's authenticator, so the bearer header
            // is added by hand.
            r.Headers.Add("Authorization", $"Bearer {AuthToken}");
            r.ContentType = "application/json; charset=utf-8";
            int bufferSize = 8192 * 2;
            // The local file is created, or truncated, before the request is sent, so it exists
            // even if GetResponse throws. Exceptions from the request or the disk propagate to the
            // caller.
            using (FileStream file = File.Create(path, bufferSize))
            {
                using (HttpWebResponse httpResp = r.GetResponse() as HttpWebResponse)
                {
                    using (Stream responseStream = httpResp.GetResponseStream())
                    {
                        byte[] buffer = new byte[bufferSize];
                        int read;
                        // Copies 16 KB chunks until Read returns 0. The final zero-length Write
                        // has no effect.
                        do
                        {
                            read = responseStream.Read(buffer, 0, bufferSize);
                            file.Write(buffer, 0, read);
                        } while (read > 0);

                        return true;
                    }
                }
            }
        }
        /// <summary>
        /// Uploads the file at path as multipart form field "file" for a restore. Success is 200
        /// only.
        /// </summary>
        public bool UploadDatabaseBackupFile(string path)
        {
            var request = new RestRequest(Method.POST);
            request.Resource = "system/files/restore";
            request.AddFile("file", path);
            request.AddHeader("Content-Type", "multipart/form-data");
            var response = this.Execute(request);

            if (response == null || response.StatusCode != HttpStatusCode.OK)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// POSTs the deletion settings. Success requires 204 No Content. A 200, any other status or
        /// a null response gives false.
        /// </summary>
        public bool DeleteEventLogManually(EventAutoDelete conf)
        {
            var request = new RestRequest(Method.POST);
            request.Resource = "infra/eventlog/manualdelete";
            request.AddJsonBody(conf);
            var response = this.Execute(request);

            if (response == null || response.StatusCode != HttpStatusCode.NoContent)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        
        /// <summary>
        /// The visitor id fills the {id} URL segment and is also sent as the JSON body. Success is
        /// 200 only.
        /// </summary>
        public bool DeleteVisitHistory(int visitorId)
        {
            var request = new RestRequest();
            
            request.Method = Method.DELETE;
            request.Resource = "apps/vm/visitors/{id}/visits";
            request.AddParameter("id", visitorId, ParameterType.UrlSegment);
            request.AddJsonBody(visitorId);
            var response = this.Execute(request);

            if (response == null || response.StatusCode != HttpStatusCode.OK)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// GETs the same visits resource that DeleteVisitHistory deletes and deserializes the
        /// result as a single Visitor.
        /// </summary>
        public Visitor GetVisitorByPsnId(int psnId)
        {
            var request = new RestRequest();
            request.Method = Method.GET;
            request.Resource = "apps/vm/visitors/{id}/visits";
            request.AddParameter("id", psnId, ParameterType.UrlSegment);

            return this.Execute<Visitor>(request);
        }

        public List<GuardTourHistory> GetAllGuardTourHistory()
        {
            var request = new RestRequest();
            request.Method = Method.GET;
            request.Resource = "advanced/guardtourhistory/all";

            return this.Execute<List<GuardTourHistory>>(request);
        }

        /// <summary>
        /// Posts the LDAP settings to their StatusUri and returns the status the server reports. A
        /// null argument or any exception, including the license and alert exceptions from
        /// Execute&lt;T&gt;, yields InternalServerError.
        /// </summary>
        public HttpStatusCode CheckLDAPStatus(LDAP ldap)
        {
            try
            {
                if (ldap != null)
                {
                    var request = new RestRequest(Method.POST);
                    request.Resource = ldap.StatusUri;
                    request.RequestFormat = RestSharp.DataFormat.Json;
                    request.AddBody(ldap);
                    return Execute<HttpStatusCode>(request);
                }
            }
            catch (Exception)
            {
                return HttpStatusCode.InternalServerError;
            }
            return HttpStatusCode.InternalServerError;
        }

        /// <summary>
        /// Returns an empty list if the call throws. On a normal return it gives whatever Execute
        /// produced, which may be null.
        /// </summary>
        public List<LDAPGroup> GetGroupsByLDAPServer()
        {
            List<LDAPGroup> ldapGroups = new List<LDAPGroup>();
            try
            {
                var request = new RestRequest(Method.GET);
                request.Resource = "operations/ldap/group";
                request.RequestFormat = RestSharp.DataFormat.Json;
                ldapGroups = Execute<List<LDAPGroup>>(request);
            }
            catch (Exception)
            {
                return ldapGroups;
            }
            return ldapGroups;
        }

        /// <summary>
        /// Asks the server to sync with LDAP and returns the resulting settings, or null if
        /// anything throws.
        /// </summary>
        public LDAP SyncLDAP()
        {
            try
            {
                var request = new RestRequest(Method.GET);
                request.Resource = "operations/ldap/sync";
                request.RequestFormat = RestSharp.DataFormat.Json;
                return Execute<LDAP>(request);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<GenericEventRule> GetGenericEventSelect()
        {
            List<GenericEventRule> genEventRules = new List<GenericEventRule>();
            try
            {
                var request = new RestRequest(Method.GET);
                request.Resource = "wave/genericevent/simple";
                request.RequestFormat = RestSharp.DataFormat.Json;
                genEventRules = Execute<List<GenericEventRule>>(request);
            }
            catch (Exception)
            {
                return genEventRules;
            }
            return genEventRules;
        }

        /// <summary>
        /// The server's boolean reply is returned. Any exception maps to false.
        /// </summary>
        public bool UpdateWaveId(List<GenericEventRule> genEventRules)
        {
            bool result = false;
            try
            {
                var request = new RestRequest(Method.PUT);
                request.Resource = "wave/genericevent/mutiplewaruleid";
                request.RequestFormat = RestSharp.DataFormat.Json;
                request.AddBody(genEventRules);
                result = Execute<bool>(request);
            }
            catch (Exception)
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Sends the ids as the body of a DELETE request. Exceptions map to false.
        /// </summary>
        public bool DeleteForceByWaveIds(List<string> ids)
        {
            bool result = false;
            try
            {
                var request = new RestRequest(Method.DELETE);
                request.Resource = "wave/genericevent/deleterulesbywaveruleids";
                request.RequestFormat = RestSharp.DataFormat.Json;
                request.AddBody(ids);
                result = Execute<bool>(request);
            }
            catch (Exception)
            {
                return false;
            }
            return result;
        }

        public List<GenericEventCode> GetGenericEventCodeSynced(string id)
        {
            List<GenericEventCode> genEventCodes = new List<GenericEventCode>();
            try
            {
                var request = new RestRequest(Method.GET);
                request.Resource = "wave/genericevent/event/synced/";
                // With GET, a plain AddParameter goes into the query string as serverWAVEId.
                request.AddParameter("serverWAVEId", id);
                request.RequestFormat = RestSharp.DataFormat.Json;
                genEventCodes = Execute<List<GenericEventCode>>(request);
            }
            catch (Exception)
            {
                return genEventCodes;
            }
            return genEventCodes;
        }

        /// <summary>
        /// Delegates to the overload that takes only the permission type.
        /// </summary>
        public List<Door> GetAuthorizedDoors(UserDoorPermissionType permissionType, bool useCache = true)
        {
            return GetAuthorizedDoors(permissionType);
        }

        public void ReloadCachedData()
        {

        }

        public virtual List<SoftTriggerEventRule> GetAllSoftTriggerDetail()
        {
            List<SoftTriggerEventRule> softTriggerEventRuleList = new List<SoftTriggerEventRule>();
            var request = new RestRequest(Method.GET);
            request.Resource = "wave/softtrigger/all";
            request.RequestFormat = RestSharp.DataFormat.Json;
            return  Execute<List<SoftTriggerEventRule>>(request);

        }

        /// <summary>
        /// Deletes the given rules with the ids in the request body. Here both 200 and 204 count as
        /// success.
        /// </summary>
        public virtual bool DeleteEventRules(Object ids)
        {
            var request = new RestRequest(Method.DELETE);
            request.Resource = "/wave/softtrigger";
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(ids);
            var response = Execute(request);
            if (response == null || (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent))
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        public SoftTriggerEventRule CreateSoftTrigger(SoftTriggerEventRule obj)
        {
            var request = new RestRequest(Method.POST);
            request.Resource = obj.Uri;
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(obj);
            return Execute<SoftTriggerEventRule>(request);
        }

        /// <summary>
        /// Sends the given content as the body of a bulk update. As with DeleteEventRules, 200 or
        /// 204 is success.
        /// </summary>
        public virtual bool UpdateMapperEventRules(Object jsonContent)
        {
            var request = new RestRequest(Method.PUT);
            request.Resource = "/wave/softtrigger/updateAll";
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(jsonContent);
            var response = Execute(request);
            if (response == null || (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.NoContent))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public List<SoftTriggerEventRule> GetAllSoftTrigger()
        {
            var request = new RestRequest(Method.GET);
            request.Resource = "/wave/softtrigger";
            return Execute<List<SoftTriggerEventRule>>(request);
        }

        /// <summary>
        /// paramKey is appended to the path as-is, without URL encoding.
        /// </summary>
        public virtual List<WAVESourceControllerJaltetia> GetEventRuleByParam(string paramKey)
        {
            var request = new RestRequest(Method.GET);
            string apiUrl = "/wave/softtrigger/getRuleByParam/" + paramKey;
            request.Resource = apiUrl;
            return Execute<List<WAVESourceControllerJaltetia>>(request);
        }

        /// <summary>
        /// Sends the bare boolean as the JSON body and returns the server's boolean reply.
        /// </summary>
        public bool UpdateWAVETSConnectionStatus(bool status)
        {
            var request = new RestRequest(Method.PUT);
            request.Resource = "/wave/configuration/updateStatus";
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(status);
            return Execute<bool>(request);
        }

        public List<AdditionalSetting> UpdateAdditionalSettings(List<AdditionalSetting> additionalSettings)
        {
            var request = new RestRequest(Method.PUT);
            request.Resource = "tools/additionalsetting/";
            request.RequestFormat = RestSharp.DataFormat.Json;
            request.AddBody(additionalSettings);
            return Execute<List<AdditionalSetting>>(request);
        }

        public virtual List<Controller> GetControllersBySite(int siteId)
        {
            var request = new RestRequest();
            request.Resource = "system/sites/{id}/controllers";
            request.AddParameter("id", siteId, ParameterType.UrlSegment);
            return this.Execute<List<Controller>>(request);
        }

        public virtual List<Controller> GetPTPControllersByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/ptpcontrollers";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Controller>>(request);
        }

        public virtual List<Board> GetBoardsByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/boards";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Board>>(request);
        }

        public virtual List<Door> GetGlobalDoorsByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/globaldoors";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Door>>(request);
        }

        public virtual List<Door> GetDoorsByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/doors";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Door>>(request);
        }

        public virtual List<Lift> GetLiftsByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/lifts";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Lift>>(request);
        }

        /// <summary>
        /// Has no controller id in its path: the same resource is returned every time it is called.
        /// </summary>
        public virtual DegradedModeOption GetDegradedModeByController()
        {
            var request = new RestRequest();
            request.Resource = "system/degradedoptions";
            return this.Execute<DegradedModeOption>(request);
        }

        /// <summary>
        /// Builds the door list for the logged-in user. It finds the account whose loginId equals
        /// UserName, fetches that account's asset control, then keeps each door that has an asset
        /// entry whose permission bits overlap permissionType. For example, permission 3 &amp; type
        /// 2 = 2 keeps the door, and permission 1 &amp; type 2 = 0 drops it.
        /// </summary>
        public virtual List<Door> GetAuthorizedDoors(UserDoorPermissionType permissionType)
        {
            // Downloads every user account just to find the current one.
            var users = GetAll<UserAccount>().Find(user => user.loginId.Equals(UserName));
            if (users != null)
            {
                var assets = GetUserAssets(users.id);
                if (assets != null)
                {
                    return GetAll<Door>().Where(door =>
                    {
                        return assets.doors.Exists(asset => asset.doorId == door.id && ((asset.permission & (int)permissionType) != 0));
                    }).ToList();
                }
            }

            // null, not an empty list, when the account or its asset control is not found.
            return null;
        }

        public virtual List<Input> GetInputsByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/inputs";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Input>>(request);
        }

        public virtual List<Output> GetOutputsByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/outputs";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Output>>(request);
        }
        
        public virtual List<IOLink> GetIOLinksByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/iolinks";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<IOLink>>(request);
        }
                
        public virtual List<CardHolderCard> GetCardsByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/cards";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<CardHolderCard>>(request);
        }
                
        public virtual List<Board> GetBioReadersByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/bioreaders";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Board>>(request);
        }
        public virtual List<FireGroup> GetFireGroupsByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/iolinks/firegroups";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<FireGroup>>(request);
        }
        
        public virtual List<Interlock> GetInterlocksByController(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/controllers/{id}/iolinks/interlocks";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Interlock>>(request);
        }
        
        /// <summary>
        /// The argument is placed in the boards segment, so it is treated as a board id.
        /// </summary>
        public virtual List<Input> GetInputsByBoard(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/boards/{id}/inputs";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Input>>(request);
        }

        public virtual List<Output> GetOutputsByBoard(int controllerId)
        {
            var request = new RestRequest();
            request.Resource = "system/boards/{id}/outputs";
            request.AddParameter("id", controllerId, ParameterType.UrlSegment);
            return this.Execute<List<Output>>(request);
        }

        public virtual CompanyAssets GetCompanyAssets(int companyId)
        {
            var request = new RestRequest();
            request.Resource = "operations/companies/{id}/assets";
            request.AddParameter("id", companyId, ParameterType.UrlSegment);
            return this.Execute<CompanyAssets>(request);
        }

        /// <summary>
        /// The company id inside the assets object chooses the URL. The whole object is then sent
        /// as the body.
        /// </summary>
        public virtual CompanyAssets SetCompanyAssets(CompanyAssets assets)
        {
            var request = new RestRequest();
            request.Method = Method.PUT;
            request.Resource = "operations/companies/{id}/assets";
            request.AddParameter("id", assets.companyId, ParameterType.UrlSegment);
            request.AddJsonBody(assets);
            return this.Execute<CompanyAssets>(request);
        }

        public virtual UserAssetControl GetUserAssets(int userId)
        {
            var request = new RestRequest();
            request.Resource = "system/users/{id}/assetcontrol";
            request.AddParameter("id", userId, ParameterType.UrlSegment);
            return this.Execute<UserAssetControl>(request);
        }

        /// <summary>
        /// Uses the object's id for the {id} segment of the user asset-control resource.
        /// </summary>
        public virtual UserAssetControl SetUserAssets(UserAssetControl assets)
        {
            var request = new RestRequest();
            request.Method = Method.PUT;
            request.Resource = "system/users/{id}/assetcontrol";
            request.AddParameter("id", assets.id, ParameterType.UrlSegment);
            request.AddJsonBody(assets);
            return this.Execute<UserAssetControl>(request);
        }
        /// <summary>
        /// Both the parent board id and the output's own id come from the object and fill the two
        /// URL segments.
        /// </summary>
        public virtual Output UpdateOutput (Output op) {
            var request = new RestRequest();
            request.Method = Method.PUT;
            request.Resource = "system/boards/{boardId}/outputs/{id}";
            request.AddParameter("boardId", op.boardId, ParameterType.UrlSegment);
            request.AddParameter("id", op.id, ParameterType.UrlSegment);
            request.AddJsonBody(op);
            return this.Execute<Output>(request);
        }
        public virtual Input UpdateInput (Input ip) {
            var request = new RestRequest();
            request.Method = Method.PUT;
            request.Resource = "system/boards/{boardId}/inputs/{id}";
            request.AddParameter("boardId", ip.boardId, ParameterType.UrlSegment);
            request.AddParameter("id", ip.id, ParameterType.UrlSegment);
            request.AddJsonBody(ip);
            return this.Execute<Input>(request);
        }

        /// <summary>
        /// Applies the same status handling as the Execute&lt;T&gt; hook: 401 raises
        /// InvalidSession, 402 and 409 throw domain exceptions, and other error bodies are wrapped
        /// under "JaltetiaException".
        /// </summary>
        private void HandleErrorResponse<T>(IRestResponse resp) where T : new() {
            if ((int)resp.StatusCode >= 400)
            {
                if (resp.StatusCode == HttpStatusCode.Unauthorized && InvalidSession != null)
                {
                    InvalidSession(this, null);
                }

                if (resp.StatusCode == HttpStatusCode.PaymentRequired)
                {
                    throw new JaltetiaLicenseException(((int)resp.StatusCode).ToString(), resp.Content);
                }

                if (resp.StatusCode == HttpStatusCode.Conflict)
                {
                    JObject o = JObject.Parse(resp.Content);
                    throw new JaltetiaAlertException((JaltetiaExceptionType)Enum.Parse(typeof(JaltetiaExceptionType), o.GetValue("type").ToString()), o.GetValue("message").ToString());
                }
                
                var exString = "{{ \"JaltetiaException\" : {0} }}";
                var errString = resp.RawBytes.AsString();
                var newResponse = string.Format(exString, errString);
                resp.Content = null;
                resp.RawBytes = Encoding.UTF8.GetBytes(newResponse);
            }
        }
    }
}
