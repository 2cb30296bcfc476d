/*
 * Calls each client job of the back end once, in a fixed order, against one base address and
 * prints each result together with its out values. The platform section registers a vehicle first,
 * and the calls from R21 on repeat that registration's serial, so W01 must come before them and
 * W09 after them. The web-service section lists the waiting vehicles, reads the first one and
 * registers it. It then cancels that registration by the serial it got back and deletes the
 * waiting vehicle. The login section drives the event sink directly, and the last section only
 * prints three records as indented JSON.
 */
using System;
using System.Collections;
using System.Data;
using Newtonsoft.Json;
using MiraVio;
using RendaRix;
using SYS.Model;
using Vehicle_Login;
using ZalriRel;

namespace Example
{
    /// <summary>
    /// Event sink of the login control: hands OnClick and OnKeyPress to their handlers.
    /// </summary>
    public class LoginEvents : IAC_VehicleEvents
    {
        /// <summary>
        /// The null-conditional call in OnClick means that raising Click with no handler attached
        /// does nothing.
        /// </summary>
        public event IAC_VehicleEvents_OnClickEventHandler Click;
        /// <summary>
        /// The key travels by reference, so whatever a handler writes into it is what the caller of
        /// OnKeyPress reads back.
        /// </summary>
        public event IAC_VehicleEvents_OnKeyPressEventHandler KeyPress;

        public void OnClick() { Click?.Invoke(); }
        public void OnKeyPress(ref short Key) { KeyPress?.Invoke(ref Key); }
        /// <summary>
        /// The other events of the interface are accepted and ignored.
        /// </summary>
        public void OnActivate() { }
        public void OnCreate() { }
        public void OnDblClick() { }
        public void OnDestroy() { }
        public void OnDeactivate() { }
        public void OnMouseEnter() { }
        public void OnMouseLeave() { }
        public void OnPaint() { }
    }

    /// <summary>
    /// Calls each job of the back end once against the stand-ins started at the given address
    /// (dotnet run --project stubs), and prints each result.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Every service path below is appended to this base, so a trailing slash would give a
            // double slash in each path.
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080";
            string msg, code;

            Console.WriteLine("== MiraVio: provincial platform ==");
            // The last argument is the same station code that starts jylsh and fills
            // inspstationcode below.
            LanvoRaControl2018 platform = new LanvoRaControl2018(url + "/platform/query", url + "/platform/write", "jkuser01", "jkpwd-2026", "3201000001");
            // The serial has 24 characters: the 10-character station code followed by the 14
            // digits of yyyyMMddHHmmss. Two runs within the same second therefore produce the same
            // serial.
            string jylsh = "3201000001" + DateTime.Now.ToString("yyyyMMddHHmmss");
            WaitCarInfo waitCar = new WaitCarInfo { inspseq = jylsh, plateno = "苏A12345", plateclass = "02", vin = "LSVAM4187C2184571", model = "SVW7182LJD", fueltype = "A", ownername = "王明", inspstationcode = "3201000001", insplinecode = "01", insptype = "01", testmethod = "6", insptimes = "1", regtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
            // C# evaluates the operands left to right, so the call assigns code and msg before
            // they are appended on the same line.
            Console.WriteLine("W01 UploadWaitCarInfo: " + platform.UploadWaitCarInfo(waitCar, out code, out msg) + " " + code + " " + msg);
            DateTime time;
            Console.WriteLine("R10 getSystemTime: " + platform.getSystemTime(out time, out msg) + " " + time + " " + msg);
            // Here the plate class is passed as a code and a name joined by an underscore, while
            // most other calls take the bare code.
            Hashtable carInfo = platform.getCarInfo("苏A12345", "02_小型汽车", "", out msg);
            Console.WriteLine("R11 getCarInfo: " + JsonConvert.SerializeObject(carInfo) + " " + msg);
            // The values of the row below go in by position, so they must stay in the same order
            // as these column names.
            DataTable cars = new DataTable();
            foreach (string column in new[] { "fzjg", "hphm", "hpzl", "clsbdh", "cllx", "syxz", "ccdjrq", "hdzk", "clxh", "syr", "zt", "sfmj" })
                cars.Columns.Add(column);
            cars.Rows.Add("苏A", "苏12345", "02", "LSVAM4187C2184571", "K33", "A", "2012-09-18", "5", "SVW7182LJD", "王明", "A", "");
            // Row 0 is the single row just added.
            Console.WriteLine("R01 CheckIsMJ: " + platform.CheckIsMJ(cars.Rows[0], out code, out msg) + " exemption " + code + " " + msg);
            bool flag;
            // Here the inspection type is passed as a code and a name joined by an underscore.
            Console.WriteLine("R12 getYjInfo: " + platform.getYjInfo("苏A12345", "02", "LSVAM4187C2184571", "01_定期检验", out flag, out msg) + " " + flag + " " + msg);
            scqdInf scqd;
            Console.WriteLine("R13 getScqdInfo: " + platform.getScqdInfo("LSVAM4187C2184571", "CEA236017", "A", "1690", out scqd, out msg) + " " + JsonConvert.SerializeObject(scqd) + " " + msg);
            string value;
            // From this call on, each request names the vehicle by the jylsh registered with W01
            // together with its plate, plate class and VIN.
            Console.WriteLine("R21 getJcff: " + platform.getJcff(jylsh, "苏A12345", "02", "LSVAM4187C2184571", out value) + " " + value);
            Console.WriteLine("R31 getBGDBH: " + platform.getBGDBH(jylsh, "苏A12345", "02", "LSVAM4187C2184571", out value, out msg) + " " + value + " " + msg);
            Console.WriteLine("R22 WhetherNeedUploadVideo: " + platform.WhetherNeedUploadVideo(jylsh, "苏A12345", "02", "LSVAM4187C2184571", out flag, out msg) + " " + flag + " " + msg);
            Hashtable reasons;
            Console.WriteLine("R32 getFailedReason: " + platform.getFailedReason(jylsh, "苏A12345", "02", "LSVAM4187C2184571", out reasons, out msg) + " " + JsonConvert.SerializeObject(reasons) + " " + msg);
            Console.WriteLine("R23 getObdTx: " + platform.getObdTx(jylsh, "苏A12345", "02", "LSVAM4187C2184571", out flag, out msg) + " " + flag + " " + msg);
            // The photo content is passed as Base64 text of a four-byte array.
            Console.WriteLine("WZ51 UploadPhoto: " + platform.UploadPhoto(jylsh, "01", "苏A12345", "02", "LSVAM4187C2184571", "01", DateTime.Now, "1", DateTime.Now, "0111", Convert.ToBase64String(new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }), out code, out msg) + " " + code + " " + msg);
            Console.WriteLine("WZ52 UploadVedio: " + platform.UploadVedio(jylsh, "01", "苏A12345", "02", "LSVAM4187C2184571", "01", DateTime.Now, "1", DateTime.Now, "0201", out code, out msg) + " " + code + " " + msg);
            // This comes after every other call that uses jylsh. The server at this address
            // removes the registration on W09, so a later call with the same serial would fail.
            Console.WriteLine("W09 ApplyDropTest: " + platform.ApplyDropTest(jylsh, "苏A12345", "02", "LSVAM4187C2184571", "张三", "李四", "王明", "车主申请退办", out msg) + " " + msg);

            Console.WriteLine("== ZalriRel: supervising web service ==");
            // Its requests go to the base address plus /nh.
            NhInterfaceV301 service = new NhInterfaceV301("3201000001", "01", url + "/nh");
            int errorCode;
            // This reuses the time variable declared for the platform section.
            Console.WriteLine("GetSystemTime: " + service.GetSystemTime(out errorCode, out msg, out time) + " " + errorCode + " " + time);
            DataTable list;
            // list.Rows is read on the same line, so this relies on the call assigning a table
            // even when it reports an error.
            Console.WriteLine("GetWaitCarList: " + service.GetWaitCarList(out errorCode, out msg, out list) + " " + errorCode + " " + list.Rows.Count + " vehicles " + msg);
            // With no waiting vehicle there is nothing to read, register or cancel, so the rest of
            // Main returns early, including the login and record sections.
            if (list.Rows.Count == 0)
                return;
            WaitCarInfoV301 info;
            // info is read on this same line, so the lookup must assign it.
            Console.WriteLine("GetWaitCarInfo: " + service.GetWaitCarInfo(list.Rows[0]["PlateNumber"].ToString(), list.Rows[0]["PlateType"].ToString(), list.Rows[0]["VIN"].ToString(), out errorCode, out msg, out info) + " " + errorCode + " " + info.PlateNumber + " " + info.Model + " " + info.Owner);
            Console.WriteLine("  emission standard " + info.EmissionStandard + " = " + service.ht_pfbz_name[info.EmissionStandard]);
            // All four DateTime fields are set here, and every string that isn't named stays null.
            UploadCarInfoNHV301 inspection = new UploadCarInfoNHV301 { ItemType = "1", TestType = "3", PlateNumber = info.PlateNumber, PlateType = info.PlateType, VIN = info.VIN, Owner = info.Owner, Model = info.Model, RegistrationDate = info.RegistrationDate, ProductionDate = info.ProductionDate, FirstTestDate = DateTime.Now, EntryTime = DateTime.Now, EmissionStandard = info.EmissionStandard };
            // The serial that comes back overwrites jylsh, so the next line cancels this
            // registration and not the platform's.
            Console.WriteLine("UploadWaitCarInfo: " + service.UploadWaitCarInfo(inspection, out errorCode, out msg, out jylsh) + " " + errorCode + " serial " + jylsh);
            Console.WriteLine("UploadCancelWaitCar: " + service.UploadCancelWaitCar(jylsh, out errorCode, out msg) + " " + errorCode + " " + msg);
            // The cancel above works by serial, while this delete works by the plate number and
            // type of the vehicle read above.
            Console.WriteLine("UploadDeleteWaitCar: " + service.UploadDeleteWaitCar(info.PlateNumber, info.PlateType, out errorCode, out msg) + " " + errorCode + " " + msg);
            Console.WriteLine("UploadLineStatus: " + service.UploadLineStatus(2, out errorCode, out msg) + " " + errorCode + " " + msg);

            Console.WriteLine("== Vehicle_Login: event sink of the login control ==");
            LoginEvents events = new LoginEvents();
            events.Click += () => Console.WriteLine("OnClick handled");
            // A lower-case ASCII letter is shifted to upper case by subtracting 32, so 'a' (97)
            // becomes 'A' (65). Any other key passes through unchanged.
            events.KeyPress += (ref short Key) => { if (Key >= 'a' && Key <= 'z') Key -= 32; };
            // The sink is driven through the interface type, in the same way a control holding an
            // IAC_VehicleEvents would call it.
            IAC_VehicleEvents sink = events;
            sink.OnClick();
            short key = (short)'a';
            // key passes by reference through OnKeyPress into the handler, so it holds 'A'
            // afterwards.
            sink.OnKeyPress(ref key);
            Console.WriteLine("OnKeyPress: 'a' came back as '" + (char)key + "'");

            Console.WriteLine("== RendaRix: exchange records ==");
            // These records are only serialized, not sent anywhere. Formatting.Indented prints one
            // property per line.
            Console.WriteLine(JsonConvert.SerializeObject(new hhclxx { carno = "C0001", license = "苏A12345", licensetype = "02", licensecode = "1", vin = "LSVAM4187C2184571", fueltype = "A", odometer = "168520" }, Formatting.Indented));
            Console.WriteLine(JsonConvert.SerializeObject(new hhzjcx { tsno = "320100000101", testlinename = "1号线", testexpiredade = "2027-12-31", wstype = "WS-1", wsrovider = "南京环科", exchangetime = "3" }, Formatting.Indented));
            Console.WriteLine(JsonConvert.SerializeObject(new hhzbhgjl { license = "苏A12345", testno = "3201000001202612140001", carno = "C0001", vin = "LSVAM4187C2184571", tsno = "320100000101", teststation = "3201000001" }, Formatting.Indented));
        }
    }
}
