/*
 * Tests NhInterfaceV301 against the fixture's server under the /nh path. Most calls return a bool
 * and report error_code (0 on success) and error_info through out parameters. Several calls return
 * true while error_code is positive, so callers must read error_code to know the outcome. Register
 * uploads a waiting car and returns the new serial, which the cancel tests act on. A reflection
 * test checks that every public code table has a matching name table that maps each entry back.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;
using Xunit;
using ZalriRel;

namespace BackEnd.Tests
{
    [Collection("stand-ins")]
    public class ZalriRelTests
    {
        private readonly NhInterfaceV301 service;

        public ZalriRelTests(StandInFixture standIns)
        {
            // The base URL of the fixture's server gets the /nh path appended.
            service = new NhInterfaceV301("3201000001", "01", standIns.Url + "/nh");
        }

        private string Register(string plate, string vin)
        {
            int error_code;
            string error_info, jylsh;
            // Only the fields these tests rely on are set, and both dates are the current time.
            UploadCarInfoNHV301 model = new UploadCarInfoNHV301 { ItemType = "1", PlateNumber = plate, PlateType = "1", VIN = vin, FirstTestDate = DateTime.Now, EntryTime = DateTime.Now };
            Assert.True(service.UploadWaitCarInfo(model, out error_code, out error_info, out jylsh), error_info);
            Assert.Equal(0, error_code);
            return jylsh;
        }

        [Fact]
        public void GetSystemTimeReadsTheServiceClock()
        {
            int error_code;
            string error_info;
            DateTime sys_time;
            Assert.True(service.GetSystemTime(out error_code, out error_info, out sys_time));
            Assert.Equal(0, error_code);
            Assert.InRange(sys_time, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void GetWaitCarListListsTheWaitingVehicles()
        {
            int error_code;
            string error_info;
            DataTable list;
            Assert.True(service.GetWaitCarList(out error_code, out error_info, out list));
            Assert.Equal(0, error_code);
            // The list comes back as a DataTable with VIN and PlateNumber columns.
            Assert.Contains(list.Rows.Cast<DataRow>(), row => row["VIN"].ToString() == "LSVAM4187C2184571" && row["PlateNumber"].ToString() == "苏A12345");
        }

        [Fact]
        public void GetWaitCarInfoReadsTheVehicleAndRefusesAnUnknownOne()
        {
            int error_code;
            string error_info;
            WaitCarInfoV301 info;
            Assert.True(service.GetWaitCarInfo("苏B67890", "2", "LZGJLNR42JX051236", out error_code, out error_info, out info));
            Assert.Equal(0, error_code);
            Assert.Equal("常州远通物流有限公司", info.Owner);
            Assert.Equal(new DateTime(2018, 5, 7), info.RegistrationDate);
            // ht_pfbz_name turns the returned EmissionStandard code into its display name.
            Assert.Equal("国Ⅴ", service.ht_pfbz_name[info.EmissionStandard]);
            Assert.Equal("1", info.Judge);
            // A wrong VIN still returns true; the refusal shows only as a positive error_code and
            // its message.
            Assert.True(service.GetWaitCarInfo("苏B67890", "2", "WRONGVIN", out error_code, out error_info, out info));
            Assert.True(error_code > 0);
            Assert.Equal("待检车辆不存在", error_info);
        }

        [Fact]
        public void UploadWaitCarInfoAnswersANewSerial()
        {
            string first = Register("苏A12345", "LSVAM4187C2184571");
            Assert.StartsWith("3201000001" + DateTime.Now.ToString("yyyyMMdd"), first);
            // Registering the same vehicle twice gives two distinct serials.
            Assert.NotEqual(first, Register("苏A12345", "LSVAM4187C2184571"));
        }

        [Fact]
        public void UploadCancelWaitCarDropsTheRegistrationOnce()
        {
            string jylsh = Register("苏A12345", "LSVAM4187C2184571");
            int error_code;
            string error_info;
            Assert.True(service.UploadCancelWaitCar(jylsh, out error_code, out error_info));
            Assert.Equal(0, error_code);
            // Cancelling a second time still returns true but with a positive error_code.
            Assert.True(service.UploadCancelWaitCar(jylsh, out error_code, out error_info));
            Assert.True(error_code > 0);
        }

        [Fact]
        public void UploadDeleteWaitCarTakesTheVehicleOffTheList()
        {
            int error_code;
            string error_info;
            DataTable list;
            Assert.True(service.UploadDeleteWaitCar("苏A8D2K9", "1", out error_code, out error_info), error_info);
            service.GetWaitCarList(out error_code, out error_info, out list);
            Assert.DoesNotContain(list.Rows.Cast<DataRow>(), row => row["PlateNumber"].ToString() == "苏A8D2K9");
            // Unlike cancel, a second delete returns false as well as a positive error_code.
            Assert.False(service.UploadDeleteWaitCar("苏A8D2K9", "1", out error_code, out error_info));
            Assert.True(error_code > 0);
        }

        [Fact]
        public void UploadLineStatusSendsOnlyTheSixStatuses()
        {
            int error_code;
            string error_info;
            Assert.True(service.UploadLineStatus(2, out error_code, out error_info));
            Assert.Equal(0, error_code);
            // Status 7 on a client with no reachable server still gets the status-code message
            // with code 1, so the status is checked before anything is sent.
            NhInterfaceV301 unreachable = new NhInterfaceV301("3201000001", "01", StandInFixture.DeadUrl());
            Assert.False(unreachable.UploadLineStatus(7, out error_code, out error_info));
            Assert.Equal(1, error_code);
            Assert.Equal("传入状态代码(7)不符合要求", error_info);
        }

        [Fact]
        public void EveryCodeTableRoundTripsThroughItsNameTable()
        {
            // Each public field whose name ends in _code is paired with the same name ending in
            // _name; fields without a partner are skipped.
            foreach (FieldInfo codeField in typeof(NhInterfaceV301).GetFields().Where(f => f.Name.EndsWith("_code")))
            {
                FieldInfo nameField = typeof(NhInterfaceV301).GetField(codeField.Name.Replace("_code", "_name"));
                if (nameField == null)
                    continue;
                Hashtable codes = (Hashtable)codeField.GetValue(service), names = (Hashtable)nameField.GetValue(service);
                // Equal counts, together with the check below, keep the two tables from
                // disagreeing in size or mapping.
                Assert.Equal(codes.Count, names.Count);
                foreach (DictionaryEntry entry in codes)
                    Assert.True(entry.Key.Equals(names[entry.Value]), codeField.Name + ": " + entry.Key);
            }
        }

        [Fact]
        public void AnUnreachableServiceIsReportedAsAnException()
        {
            NhInterfaceV301 unreachable = new NhInterfaceV301("3201000001", "01", StandInFixture.DeadUrl());
            int error_code;
            string error_info;
            DateTime sys_time;
            // When the server cannot be reached, GetSystemTime returns false with code 1 and a
            // message starting with the time-sync error prefix.
            Assert.False(unreachable.GetSystemTime(out error_code, out error_info, out sys_time));
            Assert.Equal(1, error_code);
            Assert.StartsWith("同步系统时间出错", error_info);
        }
    }
}
