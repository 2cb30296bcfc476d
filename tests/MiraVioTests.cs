/*
 * Tests LanvoRaControl2018 against the HTTP service that StandInFixture hosts, through one client
 * that the constructor points at the fixture's query and write paths. Many tests first call
 * Register to upload a waiting vehicle under a fresh serial and then query or act on that serial,
 * so Register has to succeed before those calls mean anything. The other tests cover failure
 * paths: a wrong password, an unreachable address, replies missing fields, unknown serials, and
 * the socket log written while registering.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using MiraVio;
using SYS.Model;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Joining the shared collection gives all these tests one fixture instance, and xUnit does not
    /// run tests of one collection in parallel.
    /// </summary>
    [Collection("stand-ins")]
    public class MiraVioTests
    {
        /// <summary>
        /// Vin1 is the vehicle that Register uploads and CheckIsMJ reads, while Vin2 is the VIN
        /// that getCarInfo is expected to find for the second plate and that getScqdInfo queries.
        /// </summary>
        private const string Vin1 = "LSVAM4187C2184571";
        private const string Vin2 = "LZGJLNR42JX051236";
        private readonly StandInFixture standIns;
        private readonly LanvoRaControl2018 platform;

        public MiraVioTests(StandInFixture standIns)
        {
            this.standIns = standIns;
            // xUnit builds a new instance for each test, so every test gets its own client but
            // shares the one server.
            platform = Connect(standIns.Url, "jkpwd-2026");
        }

        private static LanvoRaControl2018 Connect(string url, string password)
        {
            // Query and write requests go to separate paths under the same base URL; only the
            // password varies, so the wrong-password test can reuse this helper.
            return new LanvoRaControl2018(url + "/platform/query", url + "/platform/write", "jkuser01", password, "3201000001");
        }

        /// <summary>
        /// Registers the first vehicle of the data under a new serial, with test method "6".
        /// </summary>
        private string Register()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call registers a
            // distinct serial and tests sharing the server do not collide.
            string jylsh = Guid.NewGuid().ToString("N");
            string code, error_info;
            WaitCarInfo car = new WaitCarInfo { inspseq = jylsh, plateno = "苏A12345", plateclass = "02", vin = Vin1, inspstationcode = "3201000001", testmethod = "6" };
            // error_info is the assertion message, so a failed upload shows the platform's reason;
            // the test expects "1" as the success code.
            Assert.True(platform.UploadWaitCarInfo(car, out code, out error_info), error_info);
            Assert.Equal("1", code);
            return jylsh;
        }

        [Fact]
        public void GetSystemTimeReadsThePlatformClock()
        {
            DateTime time;
            string msg;
            Assert.True(platform.getSystemTime(out time, out msg), msg);
            // The one-minute window either side allows for clock skew and request latency between
            // this machine and the replying service.
            Assert.InRange(time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void GetCarInfoFindsThePlateAndClassAndRefusesAnUnknownOne()
        {
            string msg;
            // The plate class is passed in code_label form, and the lookup is still expected to
            // find the vehicle.
            Hashtable car = platform.getCarInfo("苏B67890", "01_大型汽车", "", out msg);
            Assert.Equal(Vin2, car["vin"]);
            // An unknown plate yields null rather than an empty table, with the reason left in
            // msg.
            Assert.Null(platform.getCarInfo("苏Z00000", "02", "", out msg));
            Assert.Contains("未查到该车辆", msg);
        }

        [Fact]
        public void CheckIsMJGivesTheExemptionAndItsReason()
        {
            // The table carries the column names CheckIsMJ reads, with sfmj left empty.
            DataTable cars = new DataTable();
            foreach (string column in new[] { "fzjg", "hphm", "hpzl", "clsbdh", "cllx", "syxz", "ccdjrq", "hdzk", "clxh", "syr", "zt", "sfmj" })
                cars.Columns.Add(column);
            cars.Rows.Add("苏A", "苏12345", "02", Vin1, "K33", "A", "2012-09-18", "5", "SVW7182LJD", "王明", "A", "");
            string code, msg;
            // CheckIsMJ returns true with code "0" and a non-exempt reason, so true means a
            // verdict was reached, not that the car is exempt.
            Assert.True(platform.CheckIsMJ(cars.Rows[0], out code, out msg));
            Assert.Equal("0", code);
            Assert.Equal("非免检车辆：注册登记超过6年", msg);
            // With an empty plate number CheckIsMJ gives no verdict and returns false with code
            // "-1".
            cars.Rows[0]["hphm"] = "";
            Assert.False(platform.CheckIsMJ(cars.Rows[0], out code, out msg));
            Assert.Equal("-1", code);
        }

        [Fact]
        public void GetYjInfoWarnsOnlyForTheInspectionTypeThatHasAWarning()
        {
            bool have_yj;
            string msg;
            // The inspection type is given in code_label form and yields a warning whose message
            // starts with its code.
            Assert.True(platform.getYjInfo("苏A12345", "02", Vin1, "01_定期检验", out have_yj, out msg));
            Assert.True(have_yj);
            Assert.StartsWith("预警代码：YJ02|", msg);
            // Plain "02" still returns true but with no warning, so the return value reports a
            // working query, not the presence of a warning.
            Assert.True(platform.getYjInfo("苏A12345", "02", Vin1, "02", out have_yj, out msg));
            Assert.False(have_yj);
        }

        [Fact]
        public void GetScqdInfoFillsThePublicInformation()
        {
            scqdInf scqd;
            string msg;
            Assert.True(platform.getScqdInfo(Vin2, "1618C007456", "B", "25000", out scqd, out msg), msg);
            Assert.Equal("CN ZG 5 2018 0421", scqd.xxgkh);
            Assert.Equal("SCR-W10", scqd.scrxh);
            // A field with no value comes back as an empty string rather than null.
            Assert.Equal("", scqd.dpfxh);
        }

        [Fact]
        public void GetJcffDecodesTheRegisteredTestMethod()
        {
            string jcff;
            Assert.True(platform.getJcff(Register(), "苏A12345", "02", Vin1, out jcff));
            // Register uploads test method "6", which getJcff is expected to report as "VMAS".
            Assert.Equal("VMAS", jcff);
        }

        [Fact]
        public void GetBGDBHGivesTheReportNumberOfTheRegistration()
        {
            string bgdbh, error_info;
            Assert.True(platform.getBGDBH(Register(), "苏A12345", "02", Vin1, out bgdbh, out error_info), error_info);
            // The report number starts with the station code followed by today's date as yyyyMMdd.
            Assert.StartsWith("3201000001" + DateTime.Now.ToString("yyyyMMdd"), bgdbh);
        }

        [Fact]
        public void ApplyDropTestDropsTheRegistration()
        {
            string jylsh = Register(), error_info, bgdbh;
            Assert.True(platform.ApplyDropTest(jylsh, "苏A12345", "02", Vin1, "张三", "李四", "王明", "车主申请", out error_info), error_info);
            // Once the registration is dropped, asking for its report number fails.
            Assert.False(platform.getBGDBH(jylsh, "苏A12345", "02", Vin1, out bgdbh, out error_info));
        }

        [Fact]
        public void VideoIsNeededUntilItIsUploaded()
        {
            string jylsh = Register(), code, error_info;
            bool need_upload;
            // The order matters: the video is needed before the upload and no longer needed after
            // it.
            Assert.True(platform.WhetherNeedUploadVideo(jylsh, "苏A12345", "02", Vin1, out need_upload, out error_info), error_info);
            Assert.True(need_upload);
            Assert.True(platform.UploadVedio(jylsh, "01", "苏A12345", "02", Vin1, "01", DateTime.Now, "1", DateTime.Now, "0201", out code, out error_info), error_info);
            Assert.True(platform.WhetherNeedUploadVideo(jylsh, "苏A12345", "02", Vin1, out need_upload, out error_info), error_info);
            Assert.False(need_upload);
        }

        [Fact]
        public void GetFailedReasonGivesTheReasonsOfTheVehicle()
        {
            Hashtable reasons;
            string error_info;
            Assert.True(platform.getFailedReason(Register(), "苏A12345", "02", Vin1, out reasons, out error_info), error_info);
            Assert.Equal("外观检验照片不清晰", reasons["reason1"]);
        }

        [Fact]
        public void GetObdTxReportsTheCommunicationLog()
        {
            bool have_successful_log;
            string error_info;
            Assert.True(platform.getObdTx(Register(), "苏A12345", "02", Vin1, out have_successful_log, out error_info), error_info);
            Assert.True(have_successful_log);
            // Even on success error_info carries the log summary, made of labelled parts separated
            // by "|".
            Assert.Equal("本车记录：2026-03-02通讯成功|同型号车记录：同型号车辆通讯成功率98%|说明：该车可进行OBD通讯", error_info);
        }

        [Fact]
        public void UploadPhotoIsKeptUnderItsFileName()
        {
            string jylsh = Register(), code, error_info;
            // The photo is passed as a Base64 string, and error_info echoes an acknowledgement
            // naming the file code "0111" followed by the serial.
            Assert.True(platform.UploadPhoto(jylsh, "01", "苏A12345", "02", Vin1, "01", DateTime.Now, "1", DateTime.Now, "0111", "/9j/2Q==", out code, out error_info), error_info);
            Assert.Equal("文件0111" + jylsh + "已接收", error_info);
        }

        [Fact]
        public void AWrongPasswordIsRefusedWithThePlatformMessage()
        {
            DateTime time;
            string msg;
            // A second client with another password goes to the same server and gets false plus
            // the platform's refusal text.
            Assert.False(Connect(standIns.Url, "wrong").getSystemTime(out time, out msg));
            Assert.Contains("接口用户名或密码错误", msg);
        }

        [Fact]
        public void AnUnreachablePlatformIsASendFailure()
        {
            string code, error_info;
            // Connection failures come back as false with a message starting with the send-failure
            // prefix.
            Assert.False(Connect(StandInFixture.DeadUrl(), "jkpwd-2026").UploadWaitCarInfo(new WaitCarInfo(), out code, out error_info));
            Assert.StartsWith("发送失败", error_info);
        }

        [Fact]
        public void RepliesMissingTheirFieldsAreRejected()
        {
            string code, msg;
            System.Collections.Generic.List<Hashtable> list;
            // AnalysisJsonStrQuery is fed raw JSON; a reply without jkid and reponseTime is
            // refused as incomplete.
            Assert.False(platform.AnalysisJsonStrQuery("{\"code\":\"1\",\"message\":\"\"}", out code, out msg, out list));
            Assert.Equal("接口返回消息不全", msg);
            // With a full header but no data, code is still filled in before the data conversion
            // fails.
            Assert.False(platform.AnalysisJsonStrQuery("{\"jkid\":\"R10\",\"reponseTime\":\"\",\"code\":\"1\",\"message\":\"成功\"}", out code, out msg, out list));
            Assert.Equal("1", code);
            Assert.StartsWith("转换Json数据出错", msg);
            // The write parser also refuses a reply that lacks reponseTime.
            Assert.False(platform.AnalysisJsonStrWrite("{\"jkid\":\"W01\",\"code\":\"1\",\"message\":\"\"}", out code, out msg));
        }

        [Fact]
        public void AnUnknownInspectionSerialIsAFailure()
        {
            string jcff;
            Assert.False(platform.getJcff("no-such-serial", "苏A12345", "02", Vin1, out jcff));
            string code, error_info;
            // For an unknown serial, the error text names the serial it could not find.
            Assert.False(platform.UploadPhoto("no-such-serial", "01", "苏A12345", "02", Vin1, "01", DateTime.Now, "1", DateTime.Now, "0111", "", out code, out error_info));
            Assert.Equal("检验流水号no-such-serial不存在", error_info);
        }

        [Fact]
        public void TheSocketLogHoldsTheRequestWithThePasswordMasked()
        {
            string jylsh = Register();
            // The log is read from a log folder under the test output directory and should hold
            // the request that Register just sent.
            string log = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "log", "SocketLog.txt"));
            Assert.Contains(jylsh, log);
            Assert.Contains("jkuser01", log);
            // The user name is logged in clear, while the password appears only as six asterisks.
            Assert.Contains("******", log);
            Assert.DoesNotContain("jkpwd-2026", log);
        }
    }
}
