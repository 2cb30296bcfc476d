// Stand-in for the provincial platform (see Program.cs): takes the multipart posts of
// LanvoRaControl2018 and answers each interface from data/platform.json and from the
// registrations, photos and videos written to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

namespace StandIns
{
    public class PlatformStandIn
    {
        private readonly IConfiguration account;
        private readonly JsonArray vehicles;
        private readonly Dictionary<string, JsonObject> registrations = new Dictionary<string, JsonObject>();
        private readonly Dictionary<string, List<string>> files = new Dictionary<string, List<string>>();
        private int reportCount = 0;

        public PlatformStandIn(IConfiguration account)
        {
            this.account = account;
            vehicles = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "platform.json")))["vehicles"].AsArray();
        }

        public async Task Handle(HttpContext context)
        {
            IFormCollection form = await context.Request.ReadFormAsync();
            JsonNode data = JsonNode.Parse(form["jsondata"].ToString());
            string jkid = (string)data["jkid"];
            JsonObject reply;
            if (form["jkuser"] != account["User"] || form["jkpasswd"] != account["Password"])
                reply = Failure("接口用户名或密码错误");
            else
                lock (registrations)
                {
                    reply = Answer(jkid, data["body"][0].AsObject());
                }
            reply["jkid"] = jkid;
            reply["reponseTime"] = DateTime.Now.ToString("yyyyMMddHHmmss");
            await context.Response.WriteAsJsonAsync(reply);
        }

        private JsonObject Answer(string jkid, JsonObject body)
        {
            string inspseq = (string)body["inspseq"];
            JsonObject registration = inspseq != null && registrations.ContainsKey(inspseq) ? registrations[inspseq] : null;
            if (inspseq != null && registration == null && jkid != "W01")
                return Failure("检验流水号" + inspseq + "不存在");
            JsonObject vehicle = FindVehicle(registration ?? body);
            switch (jkid)
            {
                case "R10":
                    return Success(new JsonObject { ["hbservertime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                case "R11":
                    return vehicle == null ? Failure("未查到该车辆") : Success(vehicle["record"].DeepClone());
                case "R01":
                    return vehicle == null ? Failure("未查到该车辆") : Success(new JsonObject { ["vin"] = vehicle["record"]["vin"].DeepClone(), ["exemption"] = vehicle["exemption"].DeepClone(), ["failreason"] = vehicle["failreason"].DeepClone() });
                case "R12":
                    if (vehicle == null)
                        return Failure("未查到该车辆");
                    JsonNode warning = vehicle["warnings"].AsArray().FirstOrDefault(w => (string)w["insptype"] == (string)body["insptype"]);
                    return Success(warning == null ? new JsonObject { ["vin"] = vehicle["record"]["vin"].DeepClone() } : new JsonObject { ["warningcode"] = warning["warningcode"].DeepClone(), ["message"] = warning["message"].DeepClone() });
                case "R13":
                    return vehicle == null ? Failure("未查到该车辆的环保公开信息") : Success(vehicle["scqd"].DeepClone());
                case "W01":
                    registration = body.DeepClone().AsObject();
                    registration["testno"] = (string)body["inspstationcode"] + DateTime.Now.ToString("yyyyMMdd") + (++reportCount).ToString("D4");
                    registrations[inspseq] = registration;
                    return Success(null, "登记成功，报告单编号：" + registration["testno"]);
                case "R21":
                    return Success(new JsonObject { ["vin"] = registration["vin"].DeepClone(), ["testmethod"] = registration["testmethod"].DeepClone(), ["inspstationname"] = account["StationName"] });
                case "R31":
                    return Success(new JsonObject { ["testno"] = registration["testno"].DeepClone() });
                case "W09":
                    registrations.Remove(inspseq);
                    files.Remove(inspseq);
                    return Success(null, "退办成功");
                case "R22":
                    bool uploaded = files.ContainsKey(inspseq) && files[inspseq].Contains("WZ52");
                    return Success(new JsonObject { ["uploadsignal"] = uploaded ? "0" : "1", ["message"] = uploaded ? "检验视频已上传" : "需上传检验视频" });
                case "R32":
                    return vehicle == null || vehicle["failedreasons"] == null ? Success(null) : Success(vehicle["failedreasons"].DeepClone());
                case "R23":
                    return vehicle == null ? Failure("无该车OBD通讯记录") : Success(vehicle["obd"].DeepClone());
                case "WZ51":
                case "WZ52":
                    if (!files.ContainsKey(inspseq))
                        files[inspseq] = new List<string>();
                    files[inspseq].Add(jkid);
                    return Success(null, "文件" + (string)body["filename"] + "已接收");
                default:
                    return Failure("未知接口" + jkid);
            }
        }

        /// <summary>
        /// The vehicle of the data file with the fields' plate number and class, or their VIN.
        /// </summary>
        private JsonObject FindVehicle(JsonObject fields)
        {
            foreach (JsonNode vehicle in vehicles)
            {
                JsonNode record = vehicle["record"];
                if (((string)record["plateno"] == (string)fields["plateno"] && (string)record["plateclass"] == (string)fields["plateclass"]) || (string)record["vin"] == (string)fields["vin"])
                    return vehicle.AsObject();
            }
            return null;
        }

        private static JsonObject Success(JsonNode item, string message = "成功")
        {
            return new JsonObject { ["code"] = "1", ["message"] = message, ["body"] = item == null ? new JsonArray() : new JsonArray(item) };
        }

        private static JsonObject Failure(string message)
        {
            return new JsonObject { ["code"] = "0", ["message"] = message, ["body"] = new JsonArray() };
        }
    }
}
