using System;
using System.Net.Http;
using System.Text;

namespace ZalriRel
{
    /// <summary>
    /// Client of the supervising web service. Each request text is sent as a SOAP 1.1 call of
    /// sendRequest, and the errorCode, errorMessage and value of its result are read back. A
    /// failed call throws, which the callers report as an unhandled exception.
    /// </summary>
    public class WebService
    {
        private const string soapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string serviceNamespace = "http://tempuri.org/";
        private static readonly HttpClient httpClient = new HttpClient() { Timeout = TimeSpan.FromSeconds(20) };
        private string url = "";

        public WebService(string url)
        {
            this.url = url;
        }

        public ResponeMessage sendRequest(string request)
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            System.Xml.XmlElement envelope = xmldoc.CreateElement("soap", "Envelope", soapNamespace);
            System.Xml.XmlElement body = xmldoc.CreateElement("soap", "Body", soapNamespace);
            System.Xml.XmlElement call = xmldoc.CreateElement("sendRequest", serviceNamespace);
            System.Xml.XmlElement parameter = xmldoc.CreateElement("request", serviceNamespace);
            parameter.InnerText = request;
            call.AppendChild(parameter);
            body.AppendChild(call);
            envelope.AppendChild(body);
            xmldoc.AppendChild(envelope);
            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, url);
            message.Content = new StringContent(xmldoc.OuterXml, Encoding.UTF8, "text/xml");
            message.Headers.Add("SOAPAction", "\"" + serviceNamespace + "sendRequest\"");

            System.Xml.XmlDocument reply = new System.Xml.XmlDocument();
            using (HttpResponseMessage response = httpClient.Send(message))
            {
                // A SOAP fault comes back as an HTTP error status and throws here.
                response.EnsureSuccessStatusCode();
                reply.Load(response.Content.ReadAsStream());
            }
            System.Xml.XmlNamespaceManager nsm = new System.Xml.XmlNamespaceManager(reply.NameTable);
            nsm.AddNamespace("s", serviceNamespace);
            System.Xml.XmlNode result = reply.SelectSingleNode("//s:sendRequestResult", nsm);
            ResponeMessage rpm = new ResponeMessage();
            rpm.errorCode = int.Parse(result["errorCode", serviceNamespace].InnerText);
            rpm.errorMessage = result["errorMessage", serviceNamespace].InnerText;
            rpm.value = result["value", serviceNamespace].InnerText;
            return rpm;
        }
    }

    /// <summary>
    /// Result of one sendRequest call: 0 or the service's positive error code, its message, and
    /// the value text (XML of the answer, or the serial number of a registration).
    /// </summary>
    public class ResponeMessage
    {
        public int errorCode { get; set; }
        public string errorMessage { get; set; }
        public string value { get; set; }
    }
}
