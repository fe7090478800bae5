/*
 * Decides whether an app key and token pair is authorized, and caches the outcomes in static
 * collections that all instances share. Authenticate consults InvalidTokens and Tokens first, and
 * only on a miss calls CheckTokenSecretFromServiceAzure. That method posts the pair to the token
 * validation URL and accepts a true result only when the reply's signed data verifies against the
 * embedded public key; the returned secret then goes into AppKeySecrets. ValidateToken is the
 * per-request check: it requires a token that Authenticate recorded under the same app key,
 * rejects it once it falls outside its JWT validity window, and counts calls per API name in
 * ApiTracking. The next remote check sends those counts and then resets them.
 */
using MessagesPCL;
using Newtonsoft.Json;
using PAClientShared;
using ServiceReference1;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Net.Http;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace lorveno.Services
{
    public class CustomAuthenticationManager : ICustomAuthenticationManager
    {
        /// <summary>
        /// Public key in XML form, used both to encrypt the SOAP request data and to verify the
        /// signatures on replies.
        /// </summary>
        private const string TokenServicePublicKey = "<RSAKeyValue><Modulus>uACdaJ9ODsQNk5aJ1NHJQ+CRcxQhjVAylguBS6SmF4HUeGpuXZdUbock2BnzCpP1kWXyROT8rn7J5El1rqWfzZejeRTI8ha7TeaiVk1iCblYkNls0StRlIX/E1xBYk/bLFTHWwte8dYAw1NKRl8yDYj8/8U1hSHMQhBlARbqO8Fng0JnWKeqRgDeBqcpD0sQreQxy1mqKbbfqGvs7oPkD7yWvMUnldiiuUl8gBA777EmsMGPOptr88UGY9nrW/Lb3CM768hSekaXTd6V4tV3/PpOaLkJhiDY/rCH5CVhLM4C7h/zXamgILTCVA8G6RthcM4foowZf+YPaQOh1FsPLtAGlrUjGOA606U5jxcz+4KlAbMw1ZMuBNzXAv5VANLtmgQWBG8bjA3IfUZqaAzXWJEtmguTzyNYnJf9C4KXuW47Eqt2TE7XmqeJcMAdts3OmVecDAJHV6z7u9v1BKRj8EWhuSlpA2K2JG57D4KjLf0iqahD0LxrHx/Zv3Wd+HIwbMpcWYecZZ8hpzk4jQzHC401yMlXo5SWZysMPwaAHx57g4Ll8UBFfxYHVYkXM4nX0Ef1n0LuldDAoWe5PYLwmjtPrKhS+VF50JkgLR9zCohe8R7itJTAt7umJmMTeSP4DvRylo0hDdnxph7FnCxYM+ykD1MjNqN08Htg90lGIQk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        static private IPALog m_log = null;
        static private IPALog log
        {
            get
            {
                if (m_log == null)
                {
                    m_log = Logging.GetClassLogger("");
                }
                return m_log;
            }
        }

        /// <summary>
        /// Tokens rejected by the remote check or by expiry. Both entry points refuse these before
        /// any other test, so a listed token is not accepted again for any app key while the
        /// process runs.
        /// </summary>
        static public HashSet<string> InvalidTokens = new HashSet<string>();
        /// <summary>
        /// Maps each app key to the tokens accepted for it; Authenticate adds to it and
        /// ValidateToken removes expired ones.
        /// </summary>
        static public Dictionary<string, HashSet<string>> Tokens = new Dictionary<string, HashSet<string>>();
        /// <summary>
        /// Last secret returned by a verified remote check for each app key, paired with the token
        /// that obtained it; a later success overwrites it.
        /// </summary>
        static public Dictionary<string, TokenReturn> AppKeySecrets = new Dictionary<string, TokenReturn>();
        /// <summary>
        /// Parsed JWTs of tokens that passed ValidateToken's time check; this is the only
        /// collection here accessed under a lock.
        /// </summary>
        static public Dictionary<string, JwtSecurityToken> TokenObjects = new Dictionary<string, JwtSecurityToken>();
        /// <summary>
        /// Per app key, per API name call counts; both levels ignore case, so "Abc" and "abc" share
        /// one entry. ValidateToken trims the app key before using it here.
        /// </summary>
        static public Dictionary<string, Dictionary<string, uint>> ApiTracking = new Dictionary<string, Dictionary<string, uint>>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Answers from the caches when it can: a previously rejected token returns false and a
        /// token already known for this app key returns true, with no network call in either case.
        /// Otherwise the remote result decides, and the token goes either into the app key's set or
        /// into InvalidTokens. Each new token is therefore checked remotely at most once per app
        /// key.
        /// </summary>
        public bool Authenticate(string appKey, string token)
        {
            using (MethodLoggerX.Log("ICustomAuthenticationManager.Authenticate"))
            {
                if (InvalidTokens.Contains(token))
                {
                    return false;
                }

                if (Tokens.TryGetValue(appKey, out var knownTokens) && knownTokens.Contains(token))
                {
                    return true;
                }

                var passed = CheckTokenSecretFromServiceAzure(appKey, token);
                if (passed)
                {
                    log.Error("CheckTokenSecretFromService passed.");
                    // The set is created on the first success for this app key.
                    if (!Tokens.ContainsKey(appKey))
                    {
                        Tokens[appKey] = new HashSet<string>();
                    }
                    var tokenSet = Tokens[appKey];
                    tokenSet.Add(token);
                    return true;
                }

                log.Error("CheckTokenSecretFromService returned false.");
                InvalidTokens.Add(token);
                return false;
            }
        }

        /// <summary>
        /// Signals every rejection by throwing AuthenticationException, so the only value it
        /// returns is true. A token passes the first checks only if Authenticate accepted it
        /// earlier for this same app key and it is not in InvalidTokens.
        /// </summary>
        public static bool ValidateToken(string appKey, string token, string apiName = "")
        {
            using (MethodLoggerX.Log("CustomAuthenticationManager.ValidateToken"))
            {
                if (InvalidTokens.Contains(token))
                {
                    throw new AuthenticationException("Unauthorized. Marked as an invalid token");
                }

                if (Tokens.TryGetValue(appKey, out var set))
                {
                    if (!set.Contains(token))
                    {
                        throw new AuthenticationException("Unauthorized.  Appkey doesn't have this token.");
                    }
                }
                else
                {
                    throw new AuthenticationException("Unauthorized.  Appkey not found.");
                }
                // Only the parsed ValidFrom and ValidTo are used for the decision.
                var jst = new JwtSecurityToken(token);
                // Starts from the cached server time and asks for a fresh one in the background,
                // waiting up to 3 seconds; on timeout the cached value is read again.
                var now = ClientShared.ServerTime;
                var task = Task.Run(() => {
                    now = ClientShared.Instance.m_clientBackgroundTasks.GetServerTime();
                });
                var ok = task.Wait(TimeSpan.FromSeconds(3));
                if (ok == false)
                {
                    now = ClientShared.ServerTime;
                }

                // For example, ValidTo at 10:00 checked at 10:05 fails. The token then moves from
                // the app key's set into InvalidTokens and is dropped from TokenObjects, so
                // Authenticate also rejects it from then on.
                if (jst.ValidTo < now || jst.ValidFrom > now)
                {
                    if (Tokens.TryGetValue(appKey, out var oldTokenSet))
                    {
                        InvalidTokens.Add(token);
                        oldTokenSet.Remove(token);
                    }
                    lock(TokenObjects)
                    {
                        // We don't want to remember the time out and expired tokens.
                        TokenObjects.Remove(token);                        
                    }
                    log.Error("Expired token.");
                    throw new AuthenticationException("Expired");
                }

                lock(TokenObjects)
                {
                    // TryAdd keeps the first parsed object when the same token is validated again.
                    TokenObjects.TryAdd(token, jst);
                }

                // Counting happens only after every check has passed. apiName defaults to the
                // empty string, which is counted like any other name, and a counting failure is
                // only logged, so the call still returns true.
                if (!ApiTracking.ContainsKey(appKey.Trim()))
                {
                    ApiTracking[appKey.Trim()] = new Dictionary<string, uint>(StringComparer.InvariantCultureIgnoreCase);
                }

                try
                {
                    var d = ApiTracking[appKey.Trim()];
                    if (!d.ContainsKey(apiName))
                    {
                        d[apiName] = 1;
                    }
                    else
                    {
                        d[apiName]++;
                    }
                }
                catch(Exception e)
                {
                    log.Error(e.Message);
                }
                return true;
            }
        }

        /// <summary>
        /// SOAP route for the same check. It serializes the app key and token to JSON, encrypts
        /// that with the public key, and sends it through the SOAP client. It then applies the same
        /// signature test and AppKeySecrets update as the HTTP route, but leaves ApiTracking as it
        /// is.
        /// </summary>
        private bool CheckTokenSecretFromService(string appKey, string token)
        {
            using (MethodLoggerX.Log("CheckTokenSecretFromService"))
            {
                var api = new Dictionary<string, uint>(StringComparer.InvariantCultureIgnoreCase);
                if (ApiTracking.ContainsKey(appKey))
                {
                    api = ApiTracking[appKey];
                }

                var val = new dtoValidateToken();

                var vtp = new ValidateTokenParts();
                vtp.AppKey = appKey;
                vtp.Token = token;

                var enc = new EncyptPFS();
                enc.XMLPublicKey = TokenServicePublicKey;

                var protectedData = enc.EncryptString(Newtonsoft.Json.JsonConvert.SerializeObject(vtp));

                val.EncryptedValidateTokenParts = protectedData;

                var client = new CircleSupportSoapClient(CircleSupportSoapClient.EndpointConfiguration.CircleSupportSoap12);

                var reply = client.DoWebStuff("", Newtonsoft.Json.JsonConvert.SerializeObject(val));


                var ret = Newtonsoft.Json.JsonConvert.DeserializeObject <dtoResult> (reply);

                if (ret.Result == true)
                {
                    string xmlPublicKey = TokenServicePublicKey;

                    using (var rsa = new RSACryptoServiceProvider(2048) )
                    {
                        // StringData2 is the signed text and StringData3 its base64 SHA-512
                        // signature. A failed verification returns false even though the service
                        // reported success.
                        var contentBytes = Encoding.UTF8.GetBytes(ret.StringData2);

                        rsa.FromXmlString(xmlPublicKey);
                        var ok = rsa.VerifyData(contentBytes, CryptoConfig.MapNameToOID("SHA512"), Convert.FromBase64String(ret.StringData3));
                        if(ok == false)
                        {
                            return false;
                        }
                    }

                    AppKeySecrets[appKey] = new TokenReturn() { secret = ret.StringData1, token = token };
      
                }
                return ret.Result;
            }
        }

        /// <summary>
        /// Posts JSON with the app key, token, device profile ID, current API counts, machine name
        /// and logon ID (the user ID, or the device profile ID while the user ID is the empty GUID)
        /// to TokenService.ValidateTokenURL.
        /// </summary>
        private bool CheckTokenSecretFromServiceAzure(string appKey, string token)
        {
            using (MethodLoggerX.Log("CheckTokenSecretFromServiceAzure"))
            {
                // Sends the app key's current ApiTracking counts, or an empty dictionary when it
                // has none. After a verified success they are replaced with an empty dictionary,
                // so each count is reported once.
                var api = new Dictionary<string, uint>(StringComparer.InvariantCultureIgnoreCase);
                if (ApiTracking.ContainsKey(appKey))
                {
                    api = ApiTracking[appKey];
                }

                var logonID = PrivAppConfig.Settings.UserID;
                if (logonID == Guid.Empty.ToString())
                {
                    logonID = PrivAppConfig.Settings.DeviceProfileID;
                }

                var d = new h<string, string, string, Dictionary<string, uint>, string, string>(appKey, token, PrivAppConfig.DeviceProfileID, api, Environment.MachineName, logonID);
                using var client = new HttpClient();

                HttpContent content = new StringContent(JsonConvert.SerializeObject(d), Encoding.UTF8, "application/json");//CONTENT-TYPE header

                HttpResponseMessage response;
                try
                {
                    // Blocks on the post. Any exception, such as an unreachable URL, is logged and
                    // treated as a failed check, which Authenticate then records in InvalidTokens.
                    response = client.PostAsync(
                        TokenService.ValidateTokenURL,
                        content).Result;

                }
                catch(Exception)
                {
                    log.Error("no likely: " + TokenService.ValidateTokenURL);
                    return false;
                }
                // The body is read whatever the status code; an empty body counts as failure.
                var reply = response.Content.ReadAsStringAsync().Result; 
                response.Dispose();

                if (string.IsNullOrEmpty((reply)))
                {
                    return false;
                }

                var ret = Newtonsoft.Json.JsonConvert.DeserializeObject<dtoResult>(reply);

                if (ret.Result == true)
                {
                    string xmlPublicKey = TokenServicePublicKey;

                    using (var rsa = new RSACryptoServiceProvider(2048))
                    {
                        var contentBytes = Encoding.UTF8.GetBytes(ret.StringData2);

                        rsa.FromXmlString(xmlPublicKey);
                        // Same signature test as the SOAP route: a reply with Result true but a
                        // bad signature gives false.
                        var ok = rsa.VerifyData(contentBytes, CryptoConfig.MapNameToOID("SHA512"), Convert.FromBase64String(ret.StringData3));
                        if (ok == false)
                        {
                            return false;
                        }
                    }

                    AppKeySecrets[appKey] = new TokenReturn() { secret = ret.StringData1, token = token };
                    ApiTracking[appKey] = new Dictionary<string, uint>(StringComparer.InvariantCultureIgnoreCase);
                }
                return ret.Result;
            }
        }
    }
}
