/*
 * Wraps a remote XML-over-HTTP API for one tenant. Each request is an <XML> document carrying the
 * tenant name, auth code and an ActionName, POSTed to protocol + website + apiURL. Construct fills
 * proxy, protocol, website and certificate settings from the machine registry wherever the
 * constructor left gaps, and wires a BackgroundWorker. The synchronous methods build their
 * request, send it through XmlPost, and either return the reply XmlDocument or pass it to a
 * Format…FromXML method. The worker path reads the shared strXML field, streams the body in
 * throttled chunks while raising Change with progress, then raises Complete with rtnXML, rtnObj
 * and the errorStatus/errorStr pair it recorded.
 */
namespace Elmenia.APIDLL
{
    using Elmenia.Registry;
    using Elmenia.Security;
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Net.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Threading;
    using System.Xml;

    public partial class ElmeniaAPIDLL
    {
        #region <declarations>
        /// <summary>
        /// Both go into the Tenant element of every request. Every public request method throws
        /// before sending anything if either is null or empty, so the parameterless constructor
        /// needs the properties set first.
        /// </summary>
        private string tenantName;
        private string authCode;
        /// <summary>
        /// An empty value here is replaced in Construct by the registry ProxyServer value. Requests
        /// use a proxy only when the value is still non-empty at send time.
        /// </summary>
        private string proxyAddress = "";
        /// <summary>
        /// 8080 is kept unless the registry ProxyPort value is non-empty. No constructor takes a
        /// port, so the registry or the TheProxyPort property are the only ways to change it.
        /// </summary>
        private int proxyPort = 8080;
        private string proxyUsername = "";
        private string proxyPassword = "";
        /// <summary>
        /// The three parts are joined with no separator, so protocol must end in "://" and apiURL
        /// must start with "/". The registry Protocol and Website values override the first two;
        /// apiURL stays as declared.
        /// </summary>
        private string protocol = "https://";
        private string website = "api.voiceservice.example";
        private string apiURL = "/files/0000000000/api/Service.Api.aspx";
        /// <summary>
        /// Request code never reads this; Complete passes it back unchanged, so a caller can attach
        /// its own context to an asynchronous run.
        /// </summary>
        private object rtnObj = null;
        /// <summary>
        /// Written only by RunWorkerDoWork and delivered by Complete. A successful parse sets NONE
        /// with an empty string, and each failure branch writes its own code and message. Values
        /// are not reset when a run starts, so they hold the previous run's outcome until the new
        /// run assigns them.
        /// </summary>
        ApiError errorStatus = ApiError.UNKNOWN_ERROR;
        string errorStr = "An unknown error occured";
        /// <summary>
        /// Milliseconds slept after each 1024-byte chunk in the worker's upload and download loops;
        /// 0 means no sleep.
        /// </summary>
        private int speed = 0;
        private bool allowCertErrors = false;
        /// <summary>
        /// Created and wired once in Construct, then disposed in RunWorkerCompleted before Complete
        /// is raised.
        /// </summary>
        private BackgroundWorker xmlBgWorker;
        /// <summary>
        /// Starts as an empty document from Construct. At the end of each worker run it becomes the
        /// parsed reply, or null when the run failed.
        /// </summary>
        private XmlDocument rtnXML;
        /// <summary>
        /// Last percentage computed by the upload or download loop in RunWorkerDoWork.
        /// </summary>
        private int progress;
        /// <summary>
        /// Request body without the XML declaration. Most request methods assign it as a side
        /// effect, and RunWorkerDoWork sends whatever it holds, so it must be set before the worker
        /// runs.
        /// </summary>
        private string strXML;
        /// <summary>
        /// Event handler for when an XML query has returned to work, fail or timeout
        /// </summary>
        public event ElmeniaApiDllCompleteEventHandler Complete;
        /// <summary>
        /// Event handle for the API returning data that is formatted via way of delegate
        /// </summary>
        public event ElmeniaApiDllChangedEventHandler Change;
        #endregion

        #region <properties>
        /// <summary>
        /// Sets the maximum upload/dowload Bandwidth you are allowed to use as 
        /// a ms delay between sending packets
        /// </summary>
        public int Throttle
        {
            // Returns the stored per-chunk delay, which defaults to 0.
            get
            {
                return this.speed;
            }

            set
            {
                // Values outside 0 to 128 are ignored without error and the previous delay is
                // kept. For example, setting 200 after setting 10 leaves the delay at 10.
                if (value >= 0 && value <= 128) 
                {
                    this.speed = value;
                }
            }            
        }

        /// <summary>
        /// Gets or sets the RtnObject
        /// </summary>
        public object RtnObj
        {
            // Opaque caller value returned unchanged through the Complete event.
            get { return this.rtnObj; }
            set { this.rtnObj = value; }
        }

        /// <summary>
        /// Gets or sets the TenantName
        /// </summary>
        public string TenantName
        {
            get { return this.tenantName; }
            set { this.tenantName = value; }
        }

        /// <summary>
        /// Gets or sets the AuthCode
        /// </summary>
        public string AuthCode
        {
            get { return this.authCode; }
            set { this.authCode = value; }
        }

        /// <summary>
        /// Gets or sets whether the certificate validation callback is installed
        /// </summary>
        public bool AllowCertErrors
        {
            // Construct overwrites this from the registry, so a value set here only lasts if it is
            // assigned after construction.
            get { return this.allowCertErrors; }
            set { this.allowCertErrors = value; }
        }

        /// <summary>
        /// Gets or sets the proxy address, to be used in the request to the server
        /// </summary>
        public string TheProxyAddress
        {
            get { return this.proxyAddress; }
            set { this.proxyAddress = value; }
        }

        /// <summary>
        /// Gets or sets the proxy Port the request to the server will use
        /// </summary>
        public int TheProxyPort
        {
            get { return this.proxyPort; }
            set { this.proxyPort = value; }
        }

        /// <summary>
        /// Gets or sets the proxy Username the request to the server will use
        /// </summary>
        public string TheProxyUsername
        {
            get { return this.proxyUsername; }
            set { this.proxyUsername = value; }
        }

        /// <summary>
        /// Gets or sets the proxy Password the request to the server will use
        /// </summary>
        public string TheProxyPassword
        {
            get { return this.proxyPassword; }
            set { this.proxyPassword = value; }
        }
        #endregion

        #region <constructors>
        /// <summary>
        /// Initializes a new instance of the ElmeniaAPIDLL class.
        /// This will use the Proxy as specified in the Application's windows registry
        /// </summary>
        public ElmeniaAPIDLL()
        {
            // tenantName and authCode stay null here, so every request method throws until
            // TenantName and AuthCode are assigned.
            this.Construct();
        }

        /// <summary>
        /// Initializes a new instance of the ElmeniaAPIDLL class with the TenantName and AuthCode specified        
        /// </summary>
        public ElmeniaAPIDLL(string TenantName, string AuthCode)
        {       
            this.tenantName = TenantName;
            this.authCode = AuthCode;
            // Construct runs after the fields are assigned because it only fills values that are
            // still empty.
            this.Construct();
        }

        /// <summary>
        /// Initializes a new instance of the ElmeniaAPIDLL class with the TenantName, AuthCode and Proxy Address specified
        /// </summary>
        public ElmeniaAPIDLL(string TenantName, string AuthCode, string ProxyAddress)
        {
            this.tenantName = TenantName;
            this.authCode = AuthCode;
            // A non-empty ProxyAddress stops Construct from reading ProxyServer from the registry.
            // ProxyPort, Protocol and Website are still taken from the registry when present.
            this.proxyAddress = ProxyAddress;
            this.Construct();
        }

        /// <summary>
        /// Initializes a new instance of the ElmeniaAPIDLL class with the TenantName, AuthCode, Proxy Address
        /// Proxy Username and Proxy Password  specified
        /// </summary>
        public ElmeniaAPIDLL(string TenantName, string AuthCode, string ProxyAddress, string ProxyUsername, string ProxyPassword)
        {            
            this.tenantName = TenantName;
            this.authCode = AuthCode;
            this.proxyAddress = ProxyAddress;
            this.proxyUsername = ProxyUsername;
            // Non-empty credentials passed here are kept; the registry is consulted only for
            // whichever of the two is empty.
            this.proxyPassword = ProxyPassword;
            this.Construct();
        }

        /// <summary>
        /// Fills settings from the APIDLL registry values for this computer, then sets up the
        /// worker. Proxy address, username and password are filled only when empty. Port, protocol
        /// and website are overridden whenever their registry value is non-empty. The certificate
        /// flag is always recomputed.
        /// </summary>
        private void Construct()
        {
            if (String.IsNullOrEmpty(this.proxyAddress)) 
            {
                this.proxyAddress = RegistryAccess.GetStringRegistryValue("ProxyServer", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
            }
            // ProxyPort is read twice, once to test it and once to convert it. A non-numeric
            // string makes Convert.ToInt32 throw a FormatException out of the constructor.
            if (RegistryAccess.GetStringRegistryValue("ProxyPort", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER) != "")
            {
                this.proxyPort = Convert.ToInt32(RegistryAccess.GetStringRegistryValue("ProxyPort", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER));
            }
            if (RegistryAccess.GetStringRegistryValue("Protocol", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER) != "")
            {
                this.protocol = RegistryAccess.GetStringRegistryValue("Protocol", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
            }
            if (RegistryAccess.GetStringRegistryValue("Website", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER) != "")
            {
                this.website = RegistryAccess.GetStringRegistryValue("Website", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
            }

            // Proxy credentials are looked up only when a proxy address is known, whether it came
            // from the constructor or from the registry.
            if (String.IsNullOrEmpty(this.proxyUsername) && !String.IsNullOrEmpty(this.proxyAddress)) 
            {
                this.proxyUsername = RegistryAccess.GetStringRegistryValue("ProxyUsername", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER);
            }
            if (String.IsNullOrEmpty(this.proxyPassword) && !String.IsNullOrEmpty(this.proxyAddress)) 
            {
                // The stored ProxyPassword value goes through EncDec.TryDecrypt before it is kept
                // for NetworkCredential.
                this.proxyPassword = EncDec.TryDecrypt(RegistryAccess.GetStringRegistryValue("ProxyPassword", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER));
            }            

            // Only the exact, case-sensitive string "On" enables the flag. Any other value,
            // including an empty one, sets it to false.
            this.allowCertErrors = RegistryAccess.GetStringRegistryValue("AllowSSLError", "APIDLL", RegistryScope.ONLY_THIS_COMPUTER) == "On";

            // Placeholder until the first worker run assigns its result.
            this.rtnXML = new XmlDocument();

            this.xmlBgWorker = new BackgroundWorker();
            // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
            // true, and both transfer loops call it.
            this.xmlBgWorker.WorkerReportsProgress = true;
            this.xmlBgWorker.WorkerSupportsCancellation = true;
            // Handlers are attached once per instance, so each run funnels through these same
            // three methods.
            this.xmlBgWorker.DoWork += new DoWorkEventHandler(this.RunWorkerDoWork);
            this.xmlBgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RunWorkerCompleted);
            this.xmlBgWorker.ProgressChanged += new ProgressChangedEventHandler(this.ProgressChanged);                       
        }

        
        /// <summary>
        /// Runs on the worker thread and sends strXML. It reports results only through the rtnXML,
        /// errorStatus and errorStr fields, never through e.Result. Progress is reported in this
        /// order: 0 before sending, upload percentages up to 100, a fixed 50 once the request
        /// stream is closed, 0 again when a 200 response arrives, then download percentages.
        /// </summary>
        private void RunWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            XmlDocument rtnResult = null;
            if (this.allowCertErrors) 
            {
                IgnoreBadCertificates();                
            }
            string tempURL = protocol + website + apiURL;
            // The prepended declaration keeps the byte length above zero, so the percentage
            // division in the upload loop cannot divide by zero even when strXML is empty.
            string tosend = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\n" + strXML;

            //Report ready to send
            xmlBgWorker.ReportProgress(0);

            HttpWebRequest r = null;
            HttpWebResponse rsp = null;
            try
            {
                // ContentLength must be the UTF-8 byte count rather than the string length,
                // because multi-byte characters make the two differ.
                byte[] temprequest = Encoding.UTF8.GetBytes(tosend);

                int requestlength = temprequest.Length;

                //setup web request                
                r = (HttpWebRequest)WebRequest.Create(tempURL);
                r.Method = "POST";
                r.ContentLength = requestlength;
                r.ContentType = "text/xml; encoding='UTF-8'";
                // With buffering on, the request keeps written data in memory, so upload progress
                // counts bytes written to the request stream and may run ahead of actual
                // transmission.
                r.AllowWriteStreamBuffering = true;

                // A proxy is attached only when an address is set. Credentials are attached only
                // when both username and password are non-empty.
                if (!String.IsNullOrEmpty(this.proxyAddress))
                {
                    //setup proxy details
                    IWebProxy myProxy = new WebProxy(this.proxyAddress, proxyPort);
                    if (!String.IsNullOrEmpty(this.proxyUsername) && !String.IsNullOrEmpty(this.proxyPassword))
                    {
                        myProxy.Credentials = new NetworkCredential(this.proxyUsername, this.proxyPassword);
                    }

                    //apply proxy details to request
                    try
                    {
                        // An exception from assigning Proxy is swallowed, and the request
                        // continues with its default proxy setting.
                        r.Proxy = myProxy;
                    }
                    catch 
                    { 
                    }
                }

                //upload file
                int buffSize = (requestlength<1024) ? requestlength:1024;
                // Chunk size is the smaller of the body length and 1024 bytes, so a short body
                // goes out in a single write.
                byte[] buff = new byte[buffSize];
                int bytesRead;
                int totalSent = 0;
                try 
                {    
                    Stream postStream = r.GetRequestStream();
                    using (Stream cinStream = new MemoryStream(temprequest))
                    {
                        // Example: a 2500-byte body goes out as chunks of 1024, 1024 and 452
                        // bytes. Integer division gives progress 40, 81 and 100, and the loop
                        // stops once totalSent reaches 2500.
                        do
                        {
                            // Read from stream
                            bytesRead = cinStream.Read(buff, 0, buff.Length);
                            totalSent += bytesRead;
                            // Send to other stream
                            postStream.Write(buff, 0, bytesRead);
                            // Easy progress calculation
                            progress = totalSent * 100 / requestlength;
                            xmlBgWorker.ReportProgress(progress);
                            // The delay follows each chunk. With Throttle at 10, the 2500-byte
                            // example adds about 30 ms.
                            if (speed > 0)
                            {
                                Thread.Sleep(this.speed);
                            }
                        }
                        while (totalSent < requestlength);
                    }                            
                    //close the stream!!!!
                    postStream.Close();
                    // 50 is a fixed marker reported after upload has already reached 100 and
                    // before waiting for the response; it is not a measured share.
                    xmlBgWorker.ReportProgress(50);

                    // HttpWebRequest.GetResponse throws WebException for error statuses such as
                    // 404 or 500. Those failures land in the catch below as API_SEND_ERROR, not in
                    // the non-200 branch further down.
                    rsp = (HttpWebResponse)r.GetResponse(); 
                }
                catch (Exception ex) 
                {
                    // Covers failures opening or writing the request stream and getting the
                    // response; rsp stays null afterwards.
                    errorStatus = ApiError.API_SEND_ERROR;
                    errorStr = ex.Message;
                }

                // Early exit with a null rtnXML; the catch above has already recorded why.
                if (rsp == null)
                {
                    rtnXML = rtnResult;
                    return;
                }

                // Only 200 is parsed. Other statuses returned without an exception become
                // API_RECEIVE_ERROR.
                if (rsp.StatusCode == HttpStatusCode.OK) 
                {
                    // Progress restarts at 0 to mark the start of the download phase.
                    xmlBgWorker.ReportProgress(0);
                    int finalBytesRead;
                    int totalRead = 0;
                    long totalResponseSize = rsp.ContentLength;
                    byte[] readBuff = new byte[1024];
                    using (Stream responseStream = new MemoryStream())
                    {

                        do
                        {
                            // Read from stream
                            Stream rspStream = rsp.GetResponseStream();
                            // Reads at most 1024 bytes per pass. A read of 0 marks end of stream
                            // and exits before anything is written or reported for that pass.
                            finalBytesRead = rspStream.Read(readBuff, 0, readBuff.Length);
                            totalRead += finalBytesRead;

                            if (finalBytesRead == 0)
                            {
                                break;
                            }

                            // Send to other stream
                            responseStream.Write(readBuff, 0, finalBytesRead);
                            
                            // Percentage against the ContentLength header. Example: with 3000
                            // bytes read as 1024, 1024 and 952, progress is 34, 68 and 100.
                            progress = (int)((totalRead * 100) / totalResponseSize);

                            xmlBgWorker.ReportProgress(progress);
                            if (speed > 0)
                            {
                                Thread.Sleep(this.speed);
                            }
                        }
                        while (finalBytesRead != 0);

                        // Rewinds the buffered copy; without this the reader would start at the
                        // end and find no document.
                        responseStream.Position = 0;

                        try
                        {
                            // The whole reply is buffered in memory before parsing begins.
                            using (XmlTextReader sr = new XmlTextReader(responseStream))
                            {

                                try
                                {
                                    XmlDocument rtnDoc = new XmlDocument();                                    
                                    rtnDoc.Load(sr);
                                    sr.Close();
                                    try 
                                    {
                                        XmlNode root = rtnDoc.DocumentElement;
                                        // Example: <XML><Error>Bad auth</Error></XML> gives
                                        // SYNTAX_ERROR with text "Bad auth". <XML/> with no
                                        // children gives NO_RESULTS. Any other first child counts
                                        // as success. Only the first child is examined.
                                        if (root.HasChildNodes)
                                        {
                                            if (root.FirstChild.Name == "Error")
                                            {
                                                errorStatus = ApiError.SYNTAX_ERROR;
                                                errorStr = root.FirstChild.InnerText;
                                            }
                                            else
                                            {
                                                // rtnResult is assigned only here, so rtnXML is
                                                // non-null only after a successful parse.
                                                rtnResult = rtnDoc;
                                                errorStatus = ApiError.NONE;
                                                errorStr = "";
                                            }
                                        }
                                        else
                                        {
                                            errorStatus = ApiError.NO_RESULTS;
                                            errorStr = "No results returned";
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Failures while inspecting nodes are also reported as
                                        // XML_READ_ERROR.
                                        errorStatus = ApiError.XML_READ_ERROR;
                                        errorStr = ex.Message;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A reply that is not well-formed XML fails in Load and is
                                    // reported as XML_READ_ERROR with the parser's message.
                                    errorStatus = ApiError.XML_READ_ERROR;
                                    errorStr = ex.Message;
                                }
                            }
                        
                        }
                        catch (Exception ex)
                        {
                            // Outer guard: reader construction failures map to the same
                            // XML_READ_ERROR code as parse failures.
                            errorStatus = ApiError.XML_READ_ERROR;
                            errorStr = ex.Message;
                        }
                                                
                    }
                }
                else
                {                    
                    // Reached only for non-200 statuses that GetResponse returns without throwing.
                    errorStatus = ApiError.API_RECEIVE_ERROR;
                    errorStr = "Did not get 200 OK response from server";
                }

                rsp.Close();
            }
            catch (Exception ex)
            {
                // Catches anything the inner handlers did not, such as WebRequest.Create rejecting
                // the URL; these become UNKNOWN_ERROR.
                errorStatus = ApiError.UNKNOWN_ERROR;
                errorStr = ex.Message;
            }
            // rtnXML is null on every failure path that reaches here and holds the parsed document
            // after success.
            rtnXML = rtnResult;
        }

        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the synchronization context captured when the
        /// run started, so Change handlers can touch UI created on that thread. The third argument
        /// follows the 0, upload, 50, 0, download sequence described above.
        /// </summary>
        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Progress Changed
            if (this.Change != null) { this.Change(this, EventArgs.Empty, e.ProgressPercentage);} 
        }

        /// <summary>
        /// Disposes the worker, then reports from the fields RunWorkerDoWork set; e.Error and
        /// e.Result are not inspected. Nothing is raised when Complete has no subscribers.
        /// </summary>
        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Run Worker Completed
            xmlBgWorker.Dispose();
            if (this.Complete != null)
            {
                this.Complete.Invoke(this, EventArgs.Empty, rtnXML, rtnObj, errorStatus, errorStr);
            }
        }
        
        /// <summary>
        /// Executes an XML post
        /// </summary>
        /// <returns>An XmlDocument</returns>
        /// <param name="sRequest">The XML request to send to the server</param>
        private XmlDocument XmlPost(string sRequest)
        {
            // Synchronous post that always returns a document and never returns null. Transport
            // failures and non-200 replies come back as <XML><Error>…</Error></XML>, the same
            // shape as an error the server reports. Callers therefore check the root's first child
            // rather than catching exceptions. Whitespace-only nodes are dropped from the parsed
            // result.
            XmlDocument result = new XmlDocument();
            result.PreserveWhitespace = false;
            if (this.allowCertErrors) 
            {
                IgnoreBadCertificates();
            }
            string tempURL = protocol + website + apiURL;
            // The body is sent with a single-quoted declaration; the worker path uses double
            // quotes, and both declare UTF-8.
            string tosend = "<?xml version='1.0' encoding='utf-8'?>\n" + sRequest;
            string temp = "";
            temp += "<XML>\n";
            temp += "<Error>Error connecting to server</Error>";
            temp += "</XML>";

            try
            {
                byte[] temprequest = Encoding.UTF8.GetBytes(tosend);

                //setup web request                
                HttpWebRequest r = (HttpWebRequest)WebRequest.Create(tempURL);
                r.Method = "POST";
                // Byte count of the UTF-8 encoding, matching what is written below.
                r.ContentLength = temprequest.Length;
                r.ContentType = "text/xml; encoding='UTF-8'";

                if (!String.IsNullOrEmpty(this.proxyAddress))
                {
                    //setup proxy details
                    IWebProxy myProxy = new WebProxy(this.proxyAddress, proxyPort);
                    if (!String.IsNullOrEmpty(this.proxyUsername) && !String.IsNullOrEmpty(this.proxyPassword)) 
                    {
                        myProxy.Credentials = new NetworkCredential(this.proxyUsername, this.proxyPassword);
                    }

                    //apply proxy details to request
                    try
                    {
                        r.Proxy = myProxy;
                    }
                    catch 
                    { 
                    }
                }

                //upload file
                Stream postStream = r.GetRequestStream();                
                // The whole body is written in one call, so this path has no throttling and no
                // progress events.
                postStream.Write(temprequest, 0, temprequest.Length);

                //close the stream!!!!
                postStream.Close();

                //HTTP Response Stuff
                HttpWebResponse rsp = (HttpWebResponse)r.GetResponse();
                    
                // GetResponse throws WebException for error statuses, so this else branch only
                // sees statuses it returns normally; thrown failures arrive in the catch below.
                if (rsp.StatusCode == HttpStatusCode.OK) 
                {
                    using (StreamReader sr = new StreamReader(rsp.GetResponseStream()))
                    {
                        // The whole reply is read as one string, which replaces the default error
                        // text.
                        temp = sr.ReadToEnd();
                        sr.Close();
                    }             
                } 
                else 
                {
                    temp = "<XML>\n";
                    // The status text is wrapped in CDATA so markup characters in it still leave a
                    // parseable document.
                    temp += "<Error><![CDATA[" + rsp.StatusDescription +"]]></Error>";
                    temp += "</XML>";
                }
                
                rsp.Close();                
            }
            catch (Exception ex)
            {
                // Any exception, from creating the request to reading the reply, becomes an Error
                // element holding the exception message in CDATA.
                temp = "<XML>\n";
                temp += "<Error><![CDATA[" + ex.Message + "]]></Error>";
                temp += "</XML>";
            }

            try
            {                
                // A server body that is not well-formed XML makes LoadXml throw. It is rethrown as
                // a plain Exception that carries only the parser message, not the original
                // exception type.
                result.LoadXml(temp);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            
            return result;
        }

        private static void IgnoreBadCertificates()
        {
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptAllCertifications);
        }

        private static bool AcceptAllCertifications(object sender, X509Certificate certification, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return true;
        }

        #endregion

        #region <inList methods>
        /// <summary>
        /// get all of the extensions for a tenant, synchronously
        /// </summary>
        /// <returns>List<Extension></returns>                
        public Extensions GetExtensionsInline()
        {
            // Defaults to an empty collection, but this is replaced or an exception is thrown, so
            // the empty default is never what gets returned.
            Extensions extensions = new Extensions();
            // Validation happens before any network call and throws a plain Exception naming both
            // fields.
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Stores the request in strXML as well as sending it, so a later worker run would
                // resend this request.
                this.strXML = "<XML>\n<Tenant>\n\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetExtensions</ActionName>\n</XML>";
                                
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                // XmlPost's error document is passed to the formatter too. This method itself
                // throws only for missing credentials or when XmlPost rethrows a parse failure.
                extensions = this.FormatExtensionsFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return extensions;                        
        }

        /// <summary>
        /// get all of the extensions for a tenant, synchronously
        /// </summary>
        /// <returns>List<Extension></returns>                
        public Extensions GetExtensionsInline(string SearchFilter)
        {
            Extensions extensions = new Extensions();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Builds the request in a local StringBuilder and leaves strXML untouched, unlike
                // the parameterless overload.
                StringBuilder s = new StringBuilder();
                s.Append("<XML>\n");
                s.Append("<Tenant>\n");
                s.Append("\t<Name>" + this.tenantName + "</Name>\n");
                s.Append("\t<Auth>" + this.authCode + "</Auth>\n");
                s.Append("</Tenant>\n");
                s.Append("<ActionName>GetExtensions</ActionName>\n");
                // The filter goes inside CDATA so markup characters stay text. A null filter
                // concatenates as an empty string, giving an empty searchTerm element.
                s.Append("<searchTerm><![CDATA[" + SearchFilter + "]]></searchTerm>\n");
                s.Append("</XML>");

                XmlDocument xmlDoc = this.XmlPost(s.ToString());
                extensions = this.FormatExtensionsFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return extensions;                        
        }

        /// <summary>
        /// get all of the Calls interacting in the system, synchronously
        /// </summary>
        /// <returns>List<CurrentCallActivity></returns>                
        public CurrentCallActivities GetCallActivityInline()
        {
            CurrentCallActivities calls = new CurrentCallActivities();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Same envelope as the other calls, with the GetCallActivity action and no extra
                // parameters.
                this.strXML = "<XML>\n<Tenant>\n\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetCallActivity</ActionName>\n</XML>";
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                // The reply, or XmlPost's error document, is turned into CurrentCallActivities.
                calls = this.FormatCurrentCallActivitiesFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return calls;                        
        }

        /// <summary>
        /// get all of the calls interacting in the system, synchronously
        /// </summary>
        /// <returns>List<CurrentCall></returns>                
        public CurrentCalls GetCurrentCallsInline()
        {
            CurrentCalls calls = new CurrentCalls();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Uses the GetCurrentCalls action; the reply is formatted as CurrentCalls.
                this.strXML = "<XML>\n<Tenant>\n\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetCurrentCalls</ActionName>\n</XML>";
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                calls = this.FormatCurrentCallsFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return calls;                                
        }

        /// <summary>
        /// get all of the queued calls for a specified queue, synchronously
        /// </summary>
        /// <returns>List<QueuedCall></returns>                
        public QueuedCalls GetQueuedCallsInline(string queueName)
        {
            QueuedCalls calls = new QueuedCalls();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // queueName is inserted as plain element text, not CDATA, so it must already be
                // valid XML text.
                this.strXML = "<XML>\n<Tenant>\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetQueuedCalls</ActionName>\n<queueName>" + queueName + "</queueName>\n</XML>";                
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                calls = this.FormatQueuedCallsFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return calls;                                
        }

        /// <summary>
        /// get all of the members of a specified queue, synchronously
        /// </summary>
        /// <returns>List<QueueMember></returns>                
        public QueueMembers GetQueueMembersInline(string queueName)
        {
            QueueMembers members = new QueueMembers();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                this.strXML = "<XML>\n<Tenant>\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetQueuedCalls</ActionName>\n<queueName>" + queueName + "</queueName>\n</XML>";                
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                // The reply is formatted as QueueMembers by FormatQueueMembersFromXML.
                members = this.FormatQueueMembersFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return members;                                
        }

        /// <summary>
        /// get all of the Queue parameters for a specified queue, synchronously
        /// </summary>
        /// <returns>QueueParameters</returns>                
        public QueueParameters GetQueueParametersInline(string queueName)
        {
            QueueParameters parameters = new QueueParameters();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                this.strXML = "<XML>\n<Tenant>\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetQueuedCalls</ActionName>\n<queueName>" + queueName + "</queueName>\n</XML>";                
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                // The reply is formatted by FormatQueuePropertiesFromXML into a QueueParameters
                // object.
                parameters = this.FormatQueuePropertiesFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return parameters;                                
        }

        /// <summary>
        /// get a page of the call recordings, synchronously
        /// </summary>
        /// <returns>List<Recording></returns>                
        public CallRecordings GetCallRecordingsInline(int PageSize, int StartAt)
        {
            CallRecordings recordings = new CallRecordings();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Paging values are sent as given, with no range check. Example: PageSize 25 and
                // StartAt 50 produce <pageSize>25</pageSize> and <startAt>50</startAt>.
                this.strXML = "<XML>\n<Tenant>\n<Name>" + this.tenantName + "</Name>\n<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetCallRecordings</ActionName>\n<pageSize>" + PageSize.ToString() + "</pageSize>\n<startAt>" + StartAt.ToString() + "</startAt>\n</XML>";
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                recordings = this.FormatCallRecordingsFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return recordings;                                
        }

        /// <summary>
        /// get all of the queues in the system, assigned to the user, synchronously
        /// </summary>
        /// <returns>List<Queue></returns>                
        public Queues GetQueuesInline()
        {
            Queues queues = new Queues();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Uses the GetMyQueues action with no extra parameters.
                this.strXML = "<XML>\n<Tenant>\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetMyQueues</ActionName>\n</XML>";
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                queues = this.FormatQueuesFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return queues;                                
        }

        
        /// <summary>
        /// get all of the contacts for a given shopper, synchronously
        /// </summary>
        /// <returns>List<Contact></returns>                
        public Contacts GetContactsInline(string ShopperID, int PageSize, int StartAt)
        {
            Contacts contacts = new Contacts();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // ShopperID is wrapped in CDATA, while the paging numbers are plain text.
                this.strXML = "<XML>\n<Tenant>\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetUserContacts</ActionName>\n<ShopperID><![CDATA[" + ShopperID + "]]></ShopperID>\n<pageSize>" + PageSize.ToString() + "</pageSize>\n<startAt>" + StartAt.ToString() + "</startAt>\n</XML>";
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                contacts = this.FormatContactsFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return contacts;                                
        }

        /// <summary>
        /// get all of the contacts for a given shopper, synchronously
        /// </summary>
        /// <returns>List<Contact></returns>                
        public Contacts GetContactsInline(string ShopperID, int PageSize, int StartAt, string SearchFilter)
        {
            Contacts contacts = new Contacts();
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Same as the three-argument overload, plus a CDATA searchTerm element.
                this.strXML = "<XML>\n<Tenant>\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetUserContacts</ActionName>\n<ShopperID><![CDATA[" + ShopperID + "]]></ShopperID>\n<pageSize>" + PageSize.ToString() + "</pageSize>\n<startAt>" + StartAt.ToString() + "</startAt>\n<searchTerm><![CDATA[" + SearchFilter + "]]></searchTerm>\n</XML>";
                XmlDocument xmlDoc = this.XmlPost(this.strXML);
                contacts = this.FormatContactsFromXML(xmlDoc);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return contacts;
        }
        #endregion

        #region <XmlDocument methods>
        /// <summary>
        /// get all of the room in the tenant, either in meetmees or virtual rooms, synchronously
        /// </summary>
        /// <returns>A XmlDocument containing all rooms</returns>                
        public System.Xml.XmlDocument GetConferenceRooms()
        {
            // These methods return XmlPost's document directly. rtn is either assigned or the
            // method throws, so null is never returned, and callers must check for an Error first
            // child themselves.
            System.Xml.XmlDocument rtn = null;
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                this.strXML = "<XML>\n<Tenant>\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetMyMeetMes</ActionName>\n</XML>";                
                rtn = this.XmlPost(this.strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return rtn;
        }

        /// <summary>
        /// get the full sip status of a given extension, synchronously
        /// </summary>
        /// <returns>A XmlDocument containing the status returned</returns>                
        public System.Xml.XmlDocument GetFullSipStatus(string UserName)
        {
            System.Xml.XmlDocument rtn = null;
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // UserName is inserted as plain element text, not CDATA.
                this.strXML = "<XML>\n<Tenant>\n\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetFullSipStatus</ActionName>\n<UserName>" + UserName + "</UserName>\n</XML>";                
                rtn = this.XmlPost(this.strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return rtn;
        }

        /// <summary>
        /// get a simple sip status of a given extension, synchronously
        /// </summary>
        /// <returns>A XmlDocument containing the status returned</returns>                
        public System.Xml.XmlDocument GetSimpleSipStatus(string UserName)
        {
            System.Xml.XmlDocument rtn = null;
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Same envelope as GetFullSipStatus, with the GetSimpleSipStatus action.
                this.strXML = "<XML>\n<Tenant>\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetSimpleSipStatus</ActionName>\n<UserName>" + UserName + "</UserName>\n</XML>";                
                rtn = this.XmlPost(this.strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return rtn;
        }

        /// <summary>
        /// get all of the extensions for a tenant, synchronously
        /// </summary>
        /// <returns>A XmlDocument containing all extensions</returns>                
        public System.Xml.XmlDocument GetExtensions()
        {
            System.Xml.XmlDocument rtn = null;
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Raw-document counterpart of GetExtensionsInline(); it also stores the request in
                // strXML.
                this.strXML = "<XML>\n<Tenant>\n\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetExtensions</ActionName>\n</XML>";
                rtn = this.XmlPost(this.strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return rtn;
        }

        /// <summary>
        /// get all of the extensions for a tenant, synchronously
        /// </summary>
        /// <returns>A XmlDocument containing all extensions</returns>                
        public System.Xml.XmlDocument GetExtensions(string SearchFilter)
        {
            System.Xml.XmlDocument rtn = null;
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // The filter goes inside CDATA, as in the GetExtensionsInline overload that takes
                // a filter.
                this.strXML = "<XML>\n<Tenant>\n\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetExtensions</ActionName>\n<searchTerm><![CDATA[" + SearchFilter + "]]></searchTerm>\n</XML>";
                rtn = this.XmlPost(this.strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return rtn;
        }

        /// <summary>
        /// get all of the extensions BLF for a tenant, synchronously
        /// </summary>
        /// <returns>A XmlDocument containing all extensions BLF</returns>                
        public System.Xml.XmlDocument GetBLF()
        {
            System.Xml.XmlDocument rtn = null;
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Uses the GetExtensions action and returns the reply document unformatted.
                this.strXML = "<XML>\n<Tenant>\n\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetExtensions</ActionName>\n</XML>";
                rtn = this.XmlPost(this.strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return rtn;
        }

        /// <summary>
        /// get all of the Calls interacting in the system, synchronously
        /// </summary>
        /// <returns>A XmlDocument containing all calls Activities</returns>                
        public System.Xml.XmlDocument GetCallActivity()
        {
            System.Xml.XmlDocument rtn = null;
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Raw-document counterpart of GetCallActivityInline.
                this.strXML = "<XML>\n<Tenant>\n\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetCallActivity</ActionName>\n</XML>";
                rtn = this.XmlPost(this.strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return rtn;
        }

        /// <summary>
        /// get all of the calls interacting in the system, synchronously
        /// </summary>
        /// <returns>A XmlDocument containing all calls</returns>                
        public System.Xml.XmlDocument GetCurrentCalls()
        {
            System.Xml.XmlDocument rtn = null;
            if (!string.IsNullOrEmpty(this.tenantName) && !string.IsNullOrEmpty(this.authCode))
            {
                // Raw-document counterpart of GetCurrentCallsInline; like the others, it
                // overwrites strXML.
                this.strXML = "<XML>\n<Tenant>\n\t<Name>" + this.tenantName + "</Name>\n\t<Auth>" + this.authCode + "</Auth>\n</Tenant>\n<ActionName>GetCurrentCalls</ActionName>\n</XML>";
                rtn = this.XmlPost(this.strXML);
            }
            else
            {
                throw new Exception("tenantName or authCode is null or Empty");
            }
            return rtn;
        }        
        #endregion

    }    
}
