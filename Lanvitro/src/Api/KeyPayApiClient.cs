/*
 * Reads the service's base URL and API key from the INI when constructed, then makes each call as
 * one blocking HTTP request with Basic authentication and JSON in both directions. Get and Post
 * both go through Send, which first clears LastStatus and LastError. A reply with a 2xx status is
 * parsed into a JToken. Any other status, or no reply at all, returns null, with the status code
 * and a message left behind for the caller to inspect.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Lanvitro.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lanvitro.Api
{
    /// <summary>
    /// Synchronous JSON client of the payroll service's REST API. The base URL and API key come from the
    /// INI's [KeyPay] section; the key is sent as the Basic user name with an empty password.
    /// No call throws: a failure returns null and is described by LastStatus and LastError.
    /// </summary>
    public class KeyPayApiClient
    {
        /// <summary>
        /// The 100000 ms (100 seconds) is set as request.Timeout, which applies to getting the
        /// request stream and to GetResponse.
        /// </summary>
        private const int ciTimeoutMilliseconds = 100000;

        private readonly string msBaseUrl;
        private readonly string msApiKey;

        public KeyPayApiClient()
        {
            // Both values are read at construction, so IniFileMethods.INIFile must already be set;
            // if it is not, they are "" and every call fails with the BaseUrl message.
            msBaseUrl = IniFileMethods.ReadValue("KeyPay", "BaseUrl").Trim();
            msApiKey = IniFileMethods.ReadValue("KeyPay", "ApiKey").Trim();
            if (msBaseUrl.Length > 0 && !msBaseUrl.EndsWith("/"))
            {
                msBaseUrl += "/";
            }
            LastError = "";
        }

        /// <summary>Status of the last call; 0 when no reply was received.</summary>
        public HttpStatusCode LastStatus { get; private set; }

        /// <summary>Message of the last failure; "" after a successful call.</summary>
        public string LastError { get; private set; }

        public JToken Get(string psRelativeUrl)
        {
            return Send("GET", psRelativeUrl, null);
        }

        public JToken Post(string psRelativeUrl, object pBody)
        {
            return Send("POST", psRelativeUrl, pBody);
        }

        private JToken Send(string psMethod, string psRelativeUrl, object pBody)
        {
            // Both values are reset so nothing from an earlier call survives; a status of 0 means
            // no reply was received.
            LastStatus = 0;
            LastError = "";
            try
            {
                if (msBaseUrl.Length == 0)
                {
                    LastError = "The KeyPay BaseUrl is not set in the INI file.";
                    return null;
                }

                // The leading slashes are trimmed because "/business/5" would resolve against the
                // host root and drop the base path.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(msBaseUrl), psRelativeUrl.TrimStart('/')));
                request.Method = psMethod;
                request.Accept = "application/json";
                request.Timeout = ciTimeoutMilliseconds;
                // The key followed by ":" is the Basic user name with an empty password.
                request.Headers[HttpRequestHeader.Authorization] =
                    "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(msApiKey + ":"));

                if (pBody != null)
                {
                    // A string body is sent unchanged, so it must already be JSON; any other
                    // object is serialized by Json.NET.
                    byte[] abBody = Encoding.UTF8.GetBytes(pBody as string ?? JsonConvert.SerializeObject(pBody));
                    request.ContentType = "application/json; charset=utf-8";
                    request.ContentLength = abBody.Length;
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(abBody, 0, abBody.Length);
                    }
                }

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    LastStatus = response.StatusCode;
                    string sText = ReadBody(response);
                    // An empty body, such as a 204 reply, becomes an empty JObject rather than
                    // null so it still counts as a success. A parse error falls to the general
                    // catch, leaving LastStatus at the 2xx code while returning null.
                    return sText.Trim().Length == 0 ? new JObject() : JToken.Parse(sText);
                }
            }
            catch (WebException ex)
            {
                // HttpWebRequest throws for non-2xx statuses, and the exception carries that
                // response. Timeouts and name lookup failures carry none, so LastStatus stays 0.
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    using (response)
                    {
                        LastStatus = response.StatusCode;
                        string sText = "";
                        // A failure reading the error body is ignored so the status line still
                        // reaches LastError.
                        try { sText = ReadBody(response); } catch (Exception) { }
                        // For example: "GET business/5 returned 401 Unauthorized. {…body…}".
                        LastError = string.Format("{0} {1} returned {2} {3}. {4}", psMethod, psRelativeUrl,
                            (int)response.StatusCode, response.StatusDescription, sText).Trim();
                    }
                }
                else
                {
                    LastError = ex.Message;
                }
                return null;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// The body is always decoded as UTF-8, whatever charset the response declares.
        /// </summary>
        private static string ReadBody(HttpWebResponse pResponse)
        {
            using (Stream stream = pResponse.GetResponseStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
