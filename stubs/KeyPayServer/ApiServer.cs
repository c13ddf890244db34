// Stands in for the payroll service's HTTP API (v2 style): serves and stores the data of a JSON file
// over HTTP on 127.0.0.1, with Basic authentication (the API key as user name).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace KeyPayServer
{
    /// <summary>
    /// The stand-in server. Routes are relative to http://127.0.0.1:{port}/api/v2/; the route table is
    /// split over the partial class (core routes in Routes.cs, pay-run routes in PayRunRoutes.cs).
    /// </summary>
    public partial class ApiServer
    {
        public const string DefaultApiKey = "sample-api-key";

        private readonly List<Route> mRoutes = new List<Route>();
        private readonly object mDataLock = new object();
        private HttpListener mListener;
        private Thread mThread;
        private JObject mData;
        private string msDataFile;
        private string msApiKey;

        public ApiServer()
        {
            AddCoreRoutes();
            AddPayRunRoutes();
        }

        /// <summary>The port listened on (a free one when Start was given 0).</summary>
        public int Port { get; private set; }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port + "/api/v2/"; }
        }

        /// <summary>Loads psDataFile and starts listening; piPort 0 picks a free port.</summary>
        public void Start(int piPort, string psDataFile, string psApiKey)
        {
            msDataFile = Path.GetFullPath(psDataFile);
            msApiKey = psApiKey;
            mData = JObject.Parse(File.ReadAllText(msDataFile));
            Port = piPort != 0 ? piPort : FreePort();

            mListener = new HttpListener();
            // The listener takes plain HTTP on the loopback address only, while the real payroll
            // service's API is reached over HTTPS on the provider's own host.
            mListener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            mListener.Start();
            mThread = new Thread(Serve) { IsBackground = true, Name = "KeyPayServer" };
            mThread.Start();
        }

        public void Stop()
        {
            if (mListener != null)
            {
                mListener.Close();
                mListener = null;
            }
        }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int iPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return iPort;
        }

        private void Serve()
        {
            HttpListener listener = mListener;
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    TryReply(context.Response, 500, new JObject { ["message"] = ex.Message });
                }
            }
        }

        private void Handle(HttpListenerContext pContext)
        {
            HttpListenerRequest request = pContext.Request;
            if (!IsAuthorised(request.Headers["Authorization"]))
            {
                pContext.Response.AddHeader("WWW-Authenticate", "Basic realm=\"api\"");
                Reply(pContext.Response, 401, new JObject { ["message"] = "Authorization has been denied for this request." });
                return;
            }

            string sPath = request.Url.AbsolutePath;
            const string csPrefix = "/api/v2/";
            if (!sPath.StartsWith(csPrefix, StringComparison.OrdinalIgnoreCase))
            {
                Reply(pContext.Response, 404, new JObject { ["message"] = "No such route." });
                return;
            }
            string[] asSegments = sPath.Substring(csPrefix.Length).Trim('/').Split('/');

            foreach (Route route in mRoutes)
            {
                Dictionary<string, string> values = route.Match(request.HttpMethod, asSegments);
                if (values == null)
                {
                    continue;
                }

                lock (mDataLock)
                {
                    ApiRequest apiRequest = new ApiRequest(this, values, request.QueryString, ReadBody(request));
                    if (values.ContainsKey("businessId") && apiRequest.Business == null)
                    {
                        Reply(pContext.Response, 404, new JObject { ["message"] = "Business not found." });
                        return;
                    }
                    JToken reply = route.Handler(apiRequest);
                    if (reply == null)
                    {
                        Reply(pContext.Response, 404, new JObject { ["message"] = "Not found." });
                        return;
                    }
                    Reply(pContext.Response, 200, reply is JArray ? Page((JArray)reply, request.QueryString) : reply);
                }
                return;
            }
            Reply(pContext.Response, 404, new JObject { ["message"] = "No such route." });
        }

        private bool IsAuthorised(string psHeader)
        {
            if (psHeader == null || !psHeader.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            try
            {
                string sCredentials = Encoding.UTF8.GetString(Convert.FromBase64String(psHeader.Substring(6).Trim()));
                int iColon = sCredentials.IndexOf(':');
                return (iColon < 0 ? sCredentials : sCredentials.Substring(0, iColon)) == msApiKey;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>Applies the OData $skip and $top of the query to a list reply.</summary>
        private static JArray Page(JArray pItems, NameValueCollection pQuery)
        {
            int iSkip, iTop;
            IEnumerable<JToken> items = pItems.ToList();
            if (int.TryParse(pQuery["$skip"], out iSkip))
            {
                items = items.Skip(iSkip);
            }
            if (int.TryParse(pQuery["$top"], out iTop))
            {
                items = items.Take(iTop);
            }
            return new JArray(items);
        }

        private static JToken ReadBody(HttpListenerRequest pRequest)
        {
            if (!pRequest.HasEntityBody)
            {
                return null;
            }
            using (StreamReader reader = new StreamReader(pRequest.InputStream, Encoding.UTF8))
            {
                string sBody = reader.ReadToEnd();
                return sBody.Trim().Length == 0 ? null : JToken.Parse(sBody);
            }
        }

        private static void Reply(HttpListenerResponse pResponse, int piStatus, JToken pBody)
        {
            byte[] abBody = Encoding.UTF8.GetBytes(pBody.ToString(Formatting.None));
            pResponse.StatusCode = piStatus;
            pResponse.ContentType = "application/json; charset=utf-8";
            pResponse.ContentLength64 = abBody.Length;
            pResponse.OutputStream.Write(abBody, 0, abBody.Length);
            pResponse.OutputStream.Close();
        }

        private static void TryReply(HttpListenerResponse pResponse, int piStatus, JToken pBody)
        {
            try
            {
                Reply(pResponse, piStatus, pBody);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Adds a route; segments written {name} match any value and are passed to the handler.</summary>
        private void AddRoute(string psMethod, string psPattern, Func<ApiRequest, JToken> pHandler)
        {
            mRoutes.Add(new Route(psMethod, psPattern, pHandler));
        }

        /// <summary>The business with that id in the data file, or null.</summary>
        internal JObject FindBusiness(string psId)
        {
            return FindById(ListOf(mData, "businesses"), psId);
        }

        /// <summary>The array property psName of pOwner, created empty when absent.</summary>
        internal static JArray ListOf(JObject pOwner, string psName)
        {
            JArray list = pOwner[psName] as JArray;
            if (list == null)
            {
                list = new JArray();
                pOwner[psName] = list;
            }
            return list;
        }

        /// <summary>The item of pList whose "id" is psId, or null.</summary>
        internal static JObject FindById(JArray pList, string psId)
        {
            return pList.OfType<JObject>().FirstOrDefault(item => (string)item["id"] == psId);
        }

        /// <summary>Gives pItem the next free id of pList, adds it and writes the data file.</summary>
        internal JObject AddItem(JArray pList, JObject pItem)
        {
            pItem["id"] = pList.OfType<JObject>().Select(item => (int?)item["id"] ?? 0).DefaultIfEmpty(0).Max() + 1;
            pList.Add(pItem);
            Save();
            return pItem;
        }

        /// <summary>Writes the data back to the data file.</summary>
        internal void Save()
        {
            File.WriteAllText(msDataFile, mData.ToString(Formatting.Indented));
        }

        /// <summary>A copy of pItem without its array properties (the nested lists of the data file).</summary>
        internal static JObject WithoutLists(JObject pItem)
        {
            JObject copy = new JObject();
            foreach (JProperty property in pItem.Properties().Where(p => !(p.Value is JArray)))
            {
                copy.Add(property.Name, property.Value.DeepClone());
            }
            return copy;
        }

        partial void AddPayRunRoutes();

        private sealed class Route
        {
            private readonly string msMethod;
            private readonly string[] masSegments;

            public Route(string psMethod, string psPattern, Func<ApiRequest, JToken> pHandler)
            {
                msMethod = psMethod;
                masSegments = psPattern.Split('/');
                Handler = pHandler;
            }

            public Func<ApiRequest, JToken> Handler { get; private set; }

            public Dictionary<string, string> Match(string psMethod, string[] pasSegments)
            {
                if (!string.Equals(psMethod, msMethod, StringComparison.OrdinalIgnoreCase) || pasSegments.Length != masSegments.Length)
                {
                    return null;
                }
                Dictionary<string, string> values = new Dictionary<string, string>();
                for (int i = 0; i < masSegments.Length; i++)
                {
                    string sPattern = masSegments[i];
                    if (sPattern.StartsWith("{") && sPattern.EndsWith("}"))
                    {
                        values[sPattern.Substring(1, sPattern.Length - 2)] = Uri.UnescapeDataString(pasSegments[i]);
                    }
                    else if (!string.Equals(sPattern, pasSegments[i], StringComparison.OrdinalIgnoreCase))
                    {
                        return null;
                    }
                }
                return values;
            }
        }
    }

    /// <summary>What a route handler gets: the route's values, the query, the JSON body and the business.</summary>
    public sealed class ApiRequest
    {
        internal ApiRequest(ApiServer pServer, Dictionary<string, string> pValues, NameValueCollection pQuery, JToken pBody)
        {
            Values = pValues;
            Query = pQuery;
            Body = pBody;
            string sBusinessId;
            if (pValues.TryGetValue("businessId", out sBusinessId))
            {
                Business = pServer.FindBusiness(sBusinessId);
            }
        }

        public Dictionary<string, string> Values { get; private set; }
        public NameValueCollection Query { get; private set; }
        public JToken Body { get; private set; }
        /// <summary>The business named by {businessId}; the server answers 404 before a handler runs when it is unknown.</summary>
        public JObject Business { get; private set; }
    }
}
