// Stand-in for the supervising web service (see Program.cs): answers the SOAP 1.1 call
// sendRequest of ZalriRel.WebService, reads the NHMessage it carries and answers from
// data/waitcars.xml and from the registrations and line states sent to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using Microsoft.AspNetCore.Http;

namespace StandIns
{
    public class SupervisorStandIn
    {
        private const string soapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string serviceNamespace = "http://tempuri.org/";
        private readonly List<XmlElement> waitCars = new List<XmlElement>();
        private readonly Dictionary<string, XmlElement> registrations = new Dictionary<string, XmlElement>();
        private readonly Dictionary<string, string> lineStatus = new Dictionary<string, string>();
        private int serialCount = 0;

        public SupervisorStandIn()
        {
            XmlDocument data = new XmlDocument();
            data.Load(Path.Combine(AppContext.BaseDirectory, "data", "waitcars.xml"));
            waitCars.AddRange(data.DocumentElement.ChildNodes.OfType<XmlElement>());
        }

        public async Task Handle(HttpContext context)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.LoadXml(await new StreamReader(context.Request.Body).ReadToEndAsync());
            XmlDocument message = new XmlDocument();
            message.LoadXml(envelope.GetElementsByTagName("request", serviceNamespace)[0].InnerText);
            int errorCode;
            string errorMessage, value = "";
            lock (registrations)
            {
                errorCode = Answer(message.DocumentElement, out errorMessage, ref value);
            }

            XmlDocument reply = new XmlDocument();
            XmlElement body = reply.CreateElement("soap", "Body", soapNamespace);
            reply.AppendChild(reply.CreateElement("soap", "Envelope", soapNamespace)).AppendChild(body);
            XmlElement result = reply.CreateElement("sendRequestResult", serviceNamespace);
            body.AppendChild(reply.CreateElement("sendRequestResponse", serviceNamespace)).AppendChild(result);
            result.AppendChild(reply.CreateElement("errorCode", serviceNamespace)).InnerText = errorCode.ToString();
            result.AppendChild(reply.CreateElement("errorMessage", serviceNamespace)).InnerText = errorMessage;
            result.AppendChild(reply.CreateElement("value", serviceNamespace)).InnerText = value;
            context.Response.ContentType = "text/xml; charset=utf-8";
            await context.Response.WriteAsync(reply.OuterXml);
        }

        /// <summary>
        /// Carries out one NHMessage request; returns 0 or a positive error code.
        /// </summary>
        private int Answer(XmlElement nhmessage, out string errorMessage, ref string value)
        {
            XmlElement request = nhmessage["Request"];
            XmlElement vehicle = request["VehicleInfo"];
            errorMessage = "成功";
            switch (request.GetAttribute("Name"))
            {
                case "GetTime":
                    value = "<Root><Respond><SysTime>" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "</SysTime></Respond></Root>";
                    return 0;
                case "GetVehicleList":
                    value = "<Root>" + string.Concat(waitCars.Select(car => "<Row>" + car["PlateNumber"].OuterXml + car["PlateType"].OuterXml + car["VIN"].OuterXml + "</Row>")) + "</Root>";
                    return 0;
                case "GetVehicleInfo":
                    XmlElement found = waitCars.FirstOrDefault(car => SamePlate(car, vehicle) && car["VIN"].InnerText == vehicle["VIN"].InnerText);
                    if (found == null)
                        break;
                    value = "<Root>" + found.OuterXml + "</Root>";
                    return 0;
                case "VehicleInspection":
                    value = nhmessage.GetAttribute("StationNumber") + DateTime.Now.ToString("yyyyMMdd") + (++serialCount).ToString("D4");
                    registrations[value] = request["VehicleInspection"];
                    return 0;
                case "VehicleInspectionCancel":
                    if (!registrations.Remove(nhmessage.GetAttribute("TestRunningNumber")))
                    {
                        errorMessage = "检验流水号不存在";
                        return 3;
                    }
                    return 0;
                case "VehicleRevoke":
                    if (waitCars.RemoveAll(car => SamePlate(car, vehicle)) == 0)
                        break;
                    return 0;
                case "UploadLineStatus":
                    lineStatus[nhmessage.GetAttribute("StationNumber") + "/" + nhmessage.GetAttribute("LineNumber")] = request["Status"].InnerText;
                    return 0;
                default:
                    errorMessage = "不支持的请求：" + request.GetAttribute("Name");
                    return 9;
            }
            errorMessage = "待检车辆不存在";
            return 2;
        }

        private static bool SamePlate(XmlElement car, XmlElement vehicle)
        {
            return car["PlateNumber"].InnerText == vehicle["PlateNumber"].InnerText && car["PlateType"].InnerText == vehicle["PlateType"].InnerText;
        }
    }
}
