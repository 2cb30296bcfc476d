/*
 * Wraps a remote platform's HTTP interface for vehicle inspection data. Each public request method
 * packs its fields into a Hashtable and passes it to PostMsg with an interface id: R-prefixed ids
 * go to query_url, and W- or WZ-prefixed ids go to write_url. PostMsg sends the fields as JSON
 * inside a multipart form, together with the stored credentials. It returns the literal
 * "Send_Error" when sending fails, and every caller checks for that before parsing. Replies go
 * through AnalysisJsonStrQuery (code, message, body rows) or AnalysisJsonStrWrite (code and
 * message only); a code of "1" counts as success, and all other outcomes are reported through out
 * strings rather than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SYS.Model;
using ini;
namespace MiraVio
{
	public class LanvoRaControl2018
	{
		/// <summary>
		/// Endpoint for every R-prefixed query call made by this class.
		/// </summary>
		private string query_url;

		/// <summary>
		/// Endpoint for the W01, W09, WZ51 and WZ52 write calls.
		/// </summary>
		private string write_url;

		/// <summary>
		/// Sent as the jkuser form field in every request.
		/// </summary>
		private string jkUser;

		/// <summary>
		/// Sent as the jkpasswd form field in every request, and masked out of the send log by
		/// PostMsg.
		/// </summary>
		private string jkPwd;

		/// <summary>
		/// Fills the inspstationcode field of most requests; UploadWaitCarInfo takes the station
		/// code from its model instead.
		/// </summary>
		private string stationID;

		/// <summary>
		/// Maps a numeric test-method code to its name; getJcff uses it to turn the platform's
		/// testmethod value into the returned name.
		/// </summary>
		public Hashtable ht_jcff_name = new Hashtable();

		/// <summary>
		/// Inverse of ht_jcff_name (name to code), so both tables must gain or lose entries
		/// together.
		/// </summary>
		public Hashtable ht_jcff_code = new Hashtable();

		/// <summary>
		/// Stores the endpoints and credentials and fills both lookup tables; Hashtable.Add throws
		/// on a duplicate key, so repeating a code or name here would make construction fail.
		/// </summary>
		public LanvoRaControl2018(string query_url, string write_url, string jk_user, string jk_pwd, string station_id)
		{
			this.query_url = query_url;
			this.write_url = write_url;
			this.jkUser = jk_user;
			this.jkPwd = jk_pwd;
			this.stationID = station_id;
			this.ht_jcff_name.Add("2", "SDS");
			this.ht_jcff_name.Add("4", "ZYJS");
			this.ht_jcff_name.Add("6", "VMAS");
			this.ht_jcff_name.Add("7", "JZJS");
			this.ht_jcff_name.Add("8", "林格曼烟度法");
			this.ht_jcff_code.Add("SDS", "2");
			this.ht_jcff_code.Add("ZYJS", "4");
			this.ht_jcff_code.Add("VMAS", "6");
			this.ht_jcff_code.Add("JZJS", "7");
			this.ht_jcff_code.Add("林格曼烟度法", "8");
		}

		/// <summary>
		/// Asks interface R10 for the platform clock and parses hbservertime from the first body
		/// row. Returns true only when that value parses as a DateTime.
		/// </summary>
		public bool getSystemTime(out DateTime SysTime, out string receiveMsg)
		{
			receiveMsg = "";
			// Gives SysTime a defined value on every early return; note that a failed TryParse
			// below overwrites it with DateTime.MinValue.
			SysTime = DateTime.Parse("1111-11-11");
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				string reply = this.PostMsg(this.query_url, "R10", hashtable);
				if (reply.Contains("Send_Error"))
				{
					receiveMsg = "发送失败：" + reply;
					return false;
				}
				string code = "";
				string msg = "";
				List<Hashtable> list = null;
				// The parser returns true even for a non-"1" code, so success still has to be
				// checked on code itself.
				if (this.AnalysisJsonStrQuery(reply, out code, out msg, out list))
				{
					receiveMsg = "获取平台时间返回信息解析完成";
					if (code == "1")
					{
						string serverTime = "";
						// An empty body list makes list[0] throw; the catch then reports only the
						// exception text.
						if (list[0].Contains("hbservertime") && list[0]["hbservertime"] != null)
						{
							serverTime = list[0]["hbservertime"].ToString();
							if (DateTime.TryParse(serverTime, out SysTime))
							{
								receiveMsg = receiveMsg + "格式化平台返回时间成功，当前时间：" + serverTime;
								return true;
							}
							receiveMsg = receiveMsg + "格式化平台返回时间失败，当前时间：" + serverTime;
						}
						else
						{
							receiveMsg += "解析平台返回时间失败，当前时间节点为空";
						}
					}
					else
					{
						receiveMsg = receiveMsg + "平台返回消息解析完成，但返回了失败信息：\r\n" + msg;
					}
				}
				else
				{
					receiveMsg = receiveMsg + "解析返回信息完成，平台返回失败信息：\r\n" + msg;
				}
				return false;
			}
			catch (Exception ex)
			{
				receiveMsg = ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Queries interface R11 for a vehicle's registration details. Returns the first body row
		/// as a Hashtable, or null on any failure, with the reason in receiveMsg.
		/// </summary>
		public Hashtable getCarInfo(string hphm, string hpzl, string vin, out string receiveMsg)
		{
			receiveMsg = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("plateno", hphm);
				// A plate class given as "A_B" is sent as "A", only the text before the first
				// underscore; other methods strip plate class, inspection type and vehicle
				// category the same way.
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				string reply = this.PostMsg(this.query_url, "R11", hashtable);
				if (reply.Contains("Send_Error"))
				{
					receiveMsg = "发送失败：" + reply;
					return null;
				}
				string code = "";
				string msg = "";
				List<Hashtable> list = null;
				if (this.AnalysisJsonStrQuery(reply, out code, out msg, out list))
				{
					receiveMsg = "获取机动车基本信息解析完成";
					if (code == "1")
					{
						receiveMsg = receiveMsg + "," + msg;
						return list[0];
					}
					receiveMsg = receiveMsg + "解析返回信息完成，平台返回失败信息：\r\n" + msg;
					return null;
				}
				receiveMsg = receiveMsg + "解析返回信息完成，平台返回失败信息：\r\n" + msg;
				return null;
			}
			catch (Exception ex)
			{
				receiveMsg = ex.Message;
				return null;
			}
		}

		/// <summary>
		/// Sends interface R01 built from a vehicle DataRow to ask about exemption status. On
		/// success the out code holds the exemption value rather than the platform's response code,
		/// and receiveMsg holds failreason or is empty.
		/// </summary>
		public bool CheckIsMJ(DataRow dr_carInfo, out string code, out string receiveMsg)
		{
			code = "";
			receiveMsg = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				// Builds the plate from the fzjg column plus hphm without its first character; for
				// example, fzjg "XY" and hphm "ZABC" give "XYABC". An empty hphm makes Remove
				// throw, which lands in the catch with code "-1".
				hashtable.Add("plateno", dr_carInfo["fzjg"].ToString() + dr_carInfo["hphm"].ToString().Remove(0, 1));
				hashtable.Add("plateclass", dr_carInfo["hpzl"].ToString());
				hashtable.Add("vin", dr_carInfo["clsbdh"].ToString());
				hashtable.Add("gavtype", dr_carInfo["cllx"].ToString());
				hashtable.Add("gausec", dr_carInfo["syxz"].ToString());
				hashtable.Add("firstregdate", dr_carInfo["ccdjrq"].ToString());
				hashtable.Add("passcap", dr_carInfo["hdzk"].ToString());
				hashtable.Add("model", dr_carInfo["clxh"].ToString());
				hashtable.Add("ownername", dr_carInfo["syr"].ToString());
				hashtable.Add("gastatus", dr_carInfo["zt"].ToString());
				// An empty sfmj value is sent as the text "无" instead of an empty string.
				hashtable.Add("gaexemption", (dr_carInfo["sfmj"].ToString() == "") ? "无" : dr_carInfo["sfmj"].ToString());
				string reply = this.PostMsg(this.query_url, "R01", hashtable);
				if (reply.Contains("Send_Error"))
				{
					receiveMsg = "发送免检查询信息失败：" + reply;
					return false;
				}
				string msg = "";
				List<Hashtable> ht_list = null;
				// A parse failure leaves code as whatever the parser set, usually empty, so
				// callers can tell it apart from "-1".
				if (!this.AnalysisJsonStrQuery(reply, out code, out msg, out ht_list))
				{
					receiveMsg = receiveMsg + "平台已返回，解析失败：\r\n" + msg;
					return false;
				}
				if (code == "1")
				{
					receiveMsg = "获取免检信息解析完成：(";
					// The platform's "1" in code is replaced by the exemption value only when that
					// key is present. Without it, code stays "1" while the method returns false.
					if (ht_list[0] != null && ht_list[0].Contains("exemption"))
					{
						code = ht_list[0]["exemption"].ToString();
						receiveMsg = ((ht_list[0]["failreason"] == null) ? "" : ht_list[0]["failreason"].ToString());
						return true;
					}
					receiveMsg += "平台返回信息中不包含免检状态字段\r\n";
					return false;
				}
				receiveMsg = receiveMsg + "解析返回信息完成，平台返回失败信息：\r\n" + msg;
				return false;
			}
			catch (Exception ex)
			{
				// "-1" marks an exception, as distinct from a platform reply, whose code is passed
				// through unchanged.
				code = "-1";
				receiveMsg = "查询免检信息出错：\r\n" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Queries interface R12 for warnings on a vehicle and inspection type. True means the
		/// platform answered with code "1"; have_yj then tells whether a warning was present.
		/// </summary>
		public bool getYjInfo(string hphm, string hpzl, string vin, string jylx, out bool have_yj, out string receiveMsg)
		{
			have_yj = false;
			receiveMsg = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("plateno", hphm);
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				hashtable.Add("insptype", jylx.Contains("_") ? jylx.Split('_')[0] : jylx);
				string reply = this.PostMsg(this.query_url, "R12", hashtable);
				if (reply.Contains("Send_Error"))
				{
					receiveMsg = "发送失败：" + reply;
					return false;
				}
				string code = "";
				string msg = "";
				List<Hashtable> list = null;
				if (!this.AnalysisJsonStrQuery(reply, out code, out msg, out list))
				{
					receiveMsg = "解析平台返回消息失败，原始返回信息：\r\n" + reply;
					return false;
				}
				if (code == "1")
				{
					// A warning counts only when both warningcode and message keys exist in the
					// first row; otherwise the query still succeeds, with no warning.
					if (list[0].Contains("warningcode") && list[0].Contains("message"))
					{
						have_yj = true;
						receiveMsg = "预警代码：" + list[0]["warningcode"].ToString() + "|预警提示信息：" + list[0]["message"].ToString();
					}
					else
					{
						receiveMsg = "查询完成，无预警信息";
					}
					return true;
				}
				receiveMsg = "查询完成但未查到，平台返回消息如下：\r\ncode：" + code + " | message:" + msg;
				return false;
			}
			catch (Exception ex)
			{
				receiveMsg = "查询预警信息过程出错：\r\n" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Queries interface R13 for a vehicle's environmental disclosure record and copies the
		/// first body row into scqdinf. scqdinf is a fresh empty object on every path, so callers
		/// get blank fields on failure.
		/// </summary>
		public bool getScqdInfo(string vin, string engineno, string fueltype, string grossweight, out scqdInf scqdinf, out string receiveMsg)
		{
			scqdinf = new scqdInf();
			receiveMsg = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("vin", vin);
				hashtable.Add("engineno", engineno);
				hashtable.Add("fueltype", fueltype);
				hashtable.Add("grossweight", grossweight);
				string reply = this.PostMsg(this.query_url, "R13", hashtable);
				if (reply.Contains("Send_Error"))
				{
					receiveMsg = "发送失败：" + reply;
					return false;
				}
				string code = "";
				string msg = "";
				List<Hashtable> list = null;
				if (!this.AnalysisJsonStrQuery(reply, out code, out msg, out list))
				{
					receiveMsg = "解析平台返回消息失败，原始返回信息：\r\n" + reply;
					return false;
				}
				if (code == "1")
				{
					// Only vin and xxgkh are required. Every other field becomes "" when its key
					// is absent or null, because the Hashtable indexer returns null for a missing
					// key.
					if (list[0].Contains("vin") && list[0].Contains("xxgkh"))
					{
						scqdinf.vin = ((list[0]["vin"] == null) ? "" : list[0]["vin"].ToString());
						scqdinf.xxgkh = ((list[0]["xxgkh"] == null) ? "" : list[0]["xxgkh"].ToString());
						scqdinf.scqymc = ((list[0]["scqymc"] == null) ? "" : list[0]["scqymc"].ToString());
						scqdinf.sb = ((list[0]["sb"] == null) ? "" : list[0]["sb"].ToString());
						scqdinf.clxh = ((list[0]["clxh"] == null) ? "" : list[0]["clxh"].ToString());
						scqdinf.fdjh = ((list[0]["fdjh"] == null) ? "" : list[0]["fdjh"].ToString());
						scqdinf.pf = ((list[0]["pf"] == null) ? "" : list[0]["pf"].ToString());
						scqdinf.ecuxh = ((list[0]["ecuxh"] == null) ? "" : list[0]["ecuxh"].ToString());
						scqdinf.egrxh = ((list[0]["egrxh"] == null) ? "" : list[0]["egrxh"].ToString());
						scqdinf.zyqxh = ((list[0]["zyqxh"] == null) ? "" : list[0]["zyqxh"].ToString());
						scqdinf.zhqxh = ((list[0]["zhqxh"] == null) ? "" : list[0]["zhqxh"].ToString());
						scqdinf.klbjqxh = ((list[0]["klbjqxh"] == null) ? "" : list[0]["klbjqxh"].ToString());
						scqdinf.tgxh = ((list[0]["tgxh"] == null) ? "" : list[0]["tgxh"].ToString());
						scqdinf.cgqxh = ((list[0]["cgqxh"] == null) ? "" : list[0]["cgqxh"].ToString());
						scqdinf.pybxh = ((list[0]["pybxh"] == null) ? "" : list[0]["pybxh"].ToString());
						scqdinf.pyqxh = ((list[0]["pyqxh"] == null) ? "" : list[0]["pyqxh"].ToString());
						scqdinf.gggxh = ((list[0]["gggxh"] == null) ? "" : list[0]["gggxh"].ToString());
						scqdinf.docxh = ((list[0]["docxh"] == null) ? "" : list[0]["docxh"].ToString());
						scqdinf.pocxh = ((list[0]["pocxh"] == null) ? "" : list[0]["pocxh"].ToString());
						scqdinf.scrxh = ((list[0]["scrxh"] == null) ? "" : list[0]["scrxh"].ToString());
						scqdinf.ascxh = ((list[0]["ascxh"] == null) ? "" : list[0]["ascxh"].ToString());
						scqdinf.dpfxh = ((list[0]["dpfxh"] == null) ? "" : list[0]["dpfxh"].ToString());
						return true;
					}
					receiveMsg = "查询完成，无关键节点";
				}
				else
				{
					receiveMsg = "查询完成但未查到，平台返回消息如下：\r\ncode：" + code + " | message:" + msg;
				}
				return false;
			}
			catch (Exception ex)
			{
				receiveMsg = "查询环保公开信息过程出错：\r\n" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Queries interface R21 for the test method assigned to an inspection and translates it
		/// through ht_jcff_name. The only outputs are the return value and jcff.
		/// </summary>
		public bool getJcff(string jylsh, string hphm, string hpzl, string vin, out string jcff)
		{
			jcff = "";
			string receiveMsg = string.Empty;
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("inspseq", jylsh);
				hashtable.Add("plateno", hphm);
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				string reply = this.PostMsg(this.query_url, "R21", hashtable);
				if (reply.Contains("Send_Error"))
				{
					receiveMsg = "发送失败：" + reply;
					return false;
				}
				string code = "";
				string msg = "";
				List<Hashtable> list = null;
				if (!this.AnalysisJsonStrQuery(reply, out code, out msg, out list))
				{
					receiveMsg = "解析平台返回消息失败，原始返回信息" + reply;
					return false;
				}
				if (code == "1")
				{
					if (list[0].Contains("testmethod") && list[0]["testmethod"].ToString() != "")
					{
						// A testmethod code that is not in ht_jcff_name looks up to null, so
						// ToString throws and the method returns false through the catch.
						jcff = this.ht_jcff_name[list[0]["testmethod"].ToString()].ToString();
						receiveMsg = "查询VIN(" + vin + ")检测方法结果：VIN:" + ((list[0]["vin"] == null) ? "" : list[0]["vin"].ToString()) + "|testmethod:" + list[0]["testmethod"].ToString() + "|inspstationname:" + (list[0].Contains("inspstationname") ? list[0]["inspstationname"].ToString() : "");
						return true;
					}
					receiveMsg = "解析返回信息完成，查询检测方法信息为空，返回的信息：" + msg;
					return false;
				}
				receiveMsg = receiveMsg + "解析返回信息完成，平台返回失败信息：\r\n" + msg;
				return false;
			}
			catch (Exception ex)
			{
				receiveMsg = "检测方法查询出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Queries interface R31 for the report number of an inspection. Succeeds only when testno
		/// is present and non-empty.
		/// </summary>
		public bool getBGDBH(string jylsh, string hphm, string hpzl, string vin, out string bgdbh, out string error_info)
		{
			bgdbh = "";
			error_info = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("inspseq", jylsh);
				hashtable.Add("plateno", hphm);
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				string reply = this.PostMsg(this.query_url, "R31", hashtable);
				if (reply.Contains("Send_Error"))
				{
					error_info = "发送失败：" + reply;
					return false;
				}
				string code = "";
				string msg = "";
				List<Hashtable> list = null;
				if (this.AnalysisJsonStrQuery(reply, out code, out msg, out list))
				{
					if (code == "1")
					{
						if (list[0].Contains("testno") && list[0]["testno"] != null && list[0]["testno"].ToString() != "")
						{
							bgdbh = list[0]["testno"].ToString();
							return true;
						}
						error_info = "解析返回信息完成，到未查到报告单编号，返回的信息：" + msg;
					}
					else
					{
						error_info += msg;
					}
				}
				else
				{
					// On a parse failure, the parser's message is kept and the raw reply is added
					// for diagnosis.
					error_info = msg + "\r\n平台返回原始信息" + reply;
				}
				return false;
			}
			catch (Exception ex)
			{
				error_info = "获取报告单编号出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Sends interface W09 to the write endpoint with the operator, checker, applicant and
		/// reason.
		/// </summary>
		public bool ApplyDropTest(string jylsh, string hphm, string hpzl, string vin, string czy, string shy, string sqr, string reason, out string error_info)
		{
			error_info = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("inspseq", jylsh);
				hashtable.Add("plateno", hphm);
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				hashtable.Add("operator", czy);
				hashtable.Add("checker", shy);
				hashtable.Add("applicant", sqr);
				hashtable.Add("reason", reason);
				string reply = this.PostMsg(this.write_url, "W09", hashtable);
				if (reply.Contains("Send_Error"))
				{
					error_info = "发送失败：" + reply;
					return false;
				}
				string code = "";
				string msg = "";
				List<Hashtable> ht_list = null;
				// The reply goes through the query parser, so it must carry a body field; without
				// one the parser's body step throws and this reports a parse failure.
				if (this.AnalysisJsonStrQuery(reply, out code, out msg, out ht_list))
				{
					if (code == "1")
					{
						return true;
					}
					error_info = msg;
				}
				else
				{
					error_info = "解析平台返回消息失败，原始返回信息" + reply;
				}
				return false;
			}
			catch (Exception ex)
			{
				error_info = "申请退办出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Asks interface R22 whether video must be uploaded for an inspection. True means the
		/// platform answered; need_upload is set only when uploadsignal is exactly "1".
		/// </summary>
		public bool WhetherNeedUploadVideo(string jylsh, string hphm, string hpzl, string vin, out bool need_upload, out string error_info)
		{
			need_upload = false;
			error_info = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("inspseq", jylsh);
				hashtable.Add("plateno", hphm);
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				string reply = this.PostMsg(this.query_url, "R22", hashtable);
				if (reply.Contains("Send_Error"))
				{
					error_info = "发送失败：" + reply;
					return false;
				}
				string code = "";
				string msg = "";
				List<Hashtable> list = null;
				if (this.AnalysisJsonStrQuery(reply, out code, out msg, out list))
				{
					if (code == "1")
					{
						if (list[0].Contains("uploadsignal") && list[0]["uploadsignal"].ToString() != "")
						{
							if (list[0]["uploadsignal"].ToString() == "1")
							{
								need_upload = true;
							}
							// On success error_info carries the platform's explanatory message,
							// not an error.
							error_info = ((list[0]["message"] == null) ? "" : list[0]["message"].ToString());
							return true;
						}
						error_info = "解析返回信息完成，检测是否需要为空，返回的信息：" + msg;
					}
					else
					{
						error_info += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
					}
				}
				else
				{
					error_info = "解析平台返回消息失败，原始返回信息" + reply;
				}
				return false;
			}
			catch (Exception ex)
			{
				error_info = "视频上传需求确认查询出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Queries interface R32 for the reasons an inspection was rejected and returns the whole
		/// first body row.
		/// </summary>
		public bool getFailedReason(string jylsh, string hphm, string hpzl, string vin, out Hashtable reasons, out string error_info)
		{
			reasons = null;
			error_info = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("inspseq", jylsh);
				hashtable.Add("plateno", hphm);
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				string reply = this.PostMsg(this.query_url, "R32", hashtable);
				if (reply.Contains("Send_Error"))
				{
					error_info = "发送失败：" + reply;
					return false;
				}
				string code = "";
				string msg = "";
				List<Hashtable> list = null;
				if (this.AnalysisJsonStrQuery(reply, out code, out msg, out list))
				{
					if (code == "1")
					{
						// Checks for a null or empty list before indexing, because the parser can
						// yield null when body is JSON null.
						if (list != null && list.Count > 0)
						{
							reasons = list[0];
							return true;
						}
						error_info = "解析返回信息完成，审核不通过信息为空，返回的信息：" + msg;
					}
					else
					{
						error_info += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
					}
				}
				else
				{
					error_info = msg + "\r\n平台返回原始信息" + reply;
				}
				return false;
			}
			catch (Exception ex)
			{
				error_info = "审核不通过信息查询出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Queries interface R23 for OBD communication records. have_successful_log is true only
		/// when obdcommresult is "1".
		/// </summary>
		public bool getObdTx(string jylsh, string hphm, string hpzl, string vin, out bool have_successful_log, out string error_info)
		{
			have_successful_log = false;
			error_info = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("inspseq", jylsh);
				hashtable.Add("plateno", hphm);
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				string reply = this.PostMsg(this.query_url, "R23", hashtable);
				if (reply.Contains("Send_Error"))
				{
					error_info = "发送失败：" + reply;
					return false;
				}
				string code = "";
				string msg = "";
				List<Hashtable> list = null;
				if (this.AnalysisJsonStrQuery(reply, out code, out msg, out list))
				{
					if (code == "1")
					{
						if (list[0].Contains("obdcommresult") && list[0]["obdcommresult"].ToString() != "")
						{
							if (list[0]["obdcommresult"].ToString() == "1")
							{
								have_successful_log = true;
							}
							// Joins whichever of obdcomm1, obdcomm2 and message are present. For
							// example, obdcomm1 "x" with message "y" gives "本车记录：x|说明：y".
							error_info = (list[0].Contains("obdcomm1") ? ("本车记录：" + list[0]["obdcomm1"].ToString()) : "") + (list[0].Contains("obdcomm2") ? ("|同型号车记录：" + list[0]["obdcomm2"].ToString()) : "") + (list[0].Contains("message") ? ("|说明：" + list[0]["message"].ToString()) : "");
							return true;
						}
						error_info = "解析返回信息完成，查询OBD通讯情况信息为空，返回的信息：" + msg;
					}
					else
					{
						error_info += "解析返回信息完成，平台返回失败信息：\r\n" + msg;
					}
				}
				else
				{
					error_info = "解析平台返回消息失败，原始返回信息" + reply;
				}
				return false;
			}
			catch (Exception ex)
			{
				error_info = "OBD通讯情况查询出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Uploads a registered vehicle through interface W01, copying each model field to the
		/// same-named request key. Station code and plate class are sent exactly as the model holds
		/// them, with no underscore stripping.
		/// </summary>
		public bool UploadWaitCarInfo(WaitCarInfo model, out string code, out string error_info)
		{
			code = "0";
			error_info = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspseq", model.inspseq);
				hashtable.Add("gaxh", model.gaxh);
				hashtable.Add("plateno", model.plateno);
				hashtable.Add("plateclass", model.plateclass);
				hashtable.Add("vin", model.vin);
				hashtable.Add("gavtype", model.gavtype);
				hashtable.Add("model", model.model);
				hashtable.Add("fueltype", model.fueltype);
				hashtable.Add("gausec", model.gausec);
				hashtable.Add("curdistrict", model.curdistrict);
				hashtable.Add("firstregdate", model.firstregdate);
				hashtable.Add("exfactorydate", model.exfactorydate);
				hashtable.Add("brand", model.brand);
				hashtable.Add("saletype", model.saletype);
				hashtable.Add("manufcountry", model.manufcountry);
				hashtable.Add("manufname", model.manufname);
				hashtable.Add("engineno", model.engineno);
				hashtable.Add("enginemodel", model.enginemodel);
				hashtable.Add("displacement", model.displacement);
				hashtable.Add("ratedpower", model.ratedpower);
				hashtable.Add("grossweight", model.grossweight);
				hashtable.Add("curbweight", model.curbweight);
				hashtable.Add("passcap", model.passcap);
				hashtable.Add("insplastdate", model.insplastdate);
				hashtable.Add("inspvaliddate", model.inspvaliddate);
				hashtable.Add("scraplimitdate", model.scraplimitdate);
				hashtable.Add("gastatus", model.gastatus);
				hashtable.Add("tyresize", model.tyresize);
				hashtable.Add("epstandards", model.epstandards);
				hashtable.Add("ownername", model.ownername);
				hashtable.Add("inspstationcode", model.inspstationcode);
				hashtable.Add("insplinecode", model.insplinecode);
				hashtable.Add("insptype", model.insptype);
				hashtable.Add("testmethod", model.testmethod);
				hashtable.Add("initial", model.initial);
				hashtable.Add("insptimes", model.insptimes);
				hashtable.Add("items", model.items);
				hashtable.Add("regusername", model.regusername);
				hashtable.Add("reguserid", model.reguserid);
				hashtable.Add("regtime", model.regtime);
				hashtable.Add("regtimehb", model.regtimehb);
				hashtable.Add("providername", model.providername);
				hashtable.Add("providercontact", model.providercontact);
				hashtable.Add("providerid", model.providerid);
				hashtable.Add("maintain", model.maintain);
				hashtable.Add("reserve", model.reserve);
				hashtable.Add("reservetime", model.reservetime);
				string reply = this.PostMsg(this.write_url, "W01", hashtable);
				if (reply.Contains("Send_Error"))
				{
					error_info = "发送失败：" + reply;
					return false;
				}
				// The write parser fills code and error_info with the platform's values, so a
				// rejected upload returns false and carries the platform message.
				if (this.AnalysisJsonStrWrite(reply, out code, out error_info))
				{
					return code == "1";
				}
				// Replaces the parser's own message, which the write parser leaves empty when JSON
				// conversion throws.
				error_info = "上传登陆车辆信息时，解析平台返回消息失败";
				return false;
			}
			catch (Exception ex)
			{
				error_info = "上传登陆车辆信息出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Uploads one inspection photo through interface WZ51, with the image content passed
		/// unchanged in photofile. The file name is the photo code followed by the inspection
		/// number; for example, "P1" and "L001" give "P1L001".
		/// </summary>
		public bool UploadPhoto(string jylsh, string jcxdh, string hphm, string hpzl, string vin, string jylb, DateTime dlsj, string jccs, DateTime pzsj, string zp_code, string zp, out string code, out string error_info)
		{
			code = "0";
			error_info = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspseq", jylsh);
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("insplinecode", jcxdh);
				hashtable.Add("plateno", hphm);
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				hashtable.Add("inspvehicletype", jylb.Contains("_") ? jylb.Split('_')[0] : jylb);
				// Both timestamps use the 24-hour "yyyy-MM-dd HH:mm:ss" form; the video upload
				// uses the same layout.
				hashtable.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));
				hashtable.Add("insptimes", jccs);
				hashtable.Add("filename", zp_code + jylsh);
				hashtable.Add("filesuffix", "jpg");
				hashtable.Add("createtime", pzsj.ToString("yyyy-MM-dd HH:mm:ss"));
				hashtable.Add("filesize", "");
				hashtable.Add("filecode", zp_code);
				hashtable.Add("photofile", zp);
				string reply = this.PostMsg(this.write_url, "WZ51", hashtable);
				if (reply.Contains("Send_Error"))
				{
					error_info = "发送失败：" + reply;
					return false;
				}
				if (this.AnalysisJsonStrWrite(reply, out code, out error_info))
				{
					return code == "1";
				}
				error_info = "上传检验照片信息时，解析平台返回消息失败";
				return false;
			}
			catch (Exception ex)
			{
				error_info = "上传检验照片信息出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Sends the metadata for one inspection video through interface WZ52. It has the same
		/// fields as UploadPhoto but with an mp4 suffix, and no file content is included in this
		/// request.
		/// </summary>
		public bool UploadVedio(string jylsh, string jcxdh, string hphm, string hpzl, string vin, string jylb, DateTime dlsj, string jccs, DateTime lxsj, string lx_code, out string code, out string error_info)
		{
			code = "0";
			error_info = "";
			try
			{
				Hashtable hashtable = new Hashtable();
				hashtable.Add("inspseq", jylsh);
				hashtable.Add("inspstationcode", this.stationID);
				hashtable.Add("insplinecode", jcxdh);
				hashtable.Add("plateno", hphm);
				hashtable.Add("plateclass", hpzl.Contains("_") ? hpzl.Split('_')[0] : hpzl);
				hashtable.Add("vin", vin);
				hashtable.Add("inspvehicletype", jylb.Contains("_") ? jylb.Split('_')[0] : jylb);
				hashtable.Add("regtime", dlsj.ToString("yyyy-MM-dd HH:mm:ss"));
				hashtable.Add("insptimes", jccs);
				hashtable.Add("filename", lx_code + jylsh);
				hashtable.Add("filesuffix", "mp4");
				hashtable.Add("createtime", lxsj.ToString("yyyy-MM-dd HH:mm:ss"));
				hashtable.Add("filesize", "");
				hashtable.Add("filecode", lx_code);
				string reply = this.PostMsg(this.write_url, "WZ52", hashtable);
				if (reply.Contains("Send_Error"))
				{
					error_info = "发送失败：" + reply;
					return false;
				}
				if (this.AnalysisJsonStrWrite(reply, out code, out error_info))
				{
					return code == "1";
				}
				error_info = "上传检验视频信息时，解析平台返回消息失败";
				return false;
			}
			catch (Exception ex)
			{
				error_info = "上传检验视频信息出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Builds the whole multipart body in memory with three parts (jkuser, jkpasswd, jsondata),
		/// posts it, logs both directions and returns the raw reply text. Any exception is logged
		/// and turned into "Send_Error".
		/// </summary>
		private string PostMsg(string urlStr, string jkid, Hashtable body)
		{
			try
			{
				// The boundary comes from the current tick count in hex, so each request gets its
				// own separator.
				string boundary = "----" + DateTime.Now.Ticks.ToString("x");
				byte[] closingBytes = Encoding.ASCII.GetBytes("--" + boundary + "--\r\n");
				MemoryStream memoryStream = new MemoryStream();
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(urlStr);
				httpWebRequest.Method = "POST";
				httpWebRequest.Timeout = 20000;
				httpWebRequest.ContentType = "multipart/form-data; boundary=" + boundary;
				string format = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}\r\n";
				string part = string.Format(format, "jkuser", this.jkUser);
				byte[] partBytes = Encoding.UTF8.GetBytes(part);
				memoryStream.Write(partBytes, 0, partBytes.Length);
				part = string.Format(format, "jkpasswd", this.jkPwd);
				partBytes = Encoding.UTF8.GetBytes(part);
				memoryStream.Write(partBytes, 0, partBytes.Length);
				// The JSON envelope carries the interface id, a "yyyyMMddHHmmss" request time and
				// a body list holding the single field table.
				SendMsgModel sendMsgModel = new SendMsgModel();
				sendMsgModel.jkid = jkid;
				sendMsgModel.requestTime = DateTime.Now.ToString("yyyyMMddHHmmss");
				sendMsgModel.body.Add(body);
				string jsonData = JsonConvert.SerializeObject(sendMsgModel, Formatting.Indented);
				part = string.Format(format, "jsondata", jsonData);
				partBytes = Encoding.UTF8.GetBytes(part);
				memoryStream.Write(partBytes, 0, partBytes.Length);
				memoryStream.Write(closingBytes, 0, closingBytes.Length);
				// Buffering first gives the exact byte count, which must be set as ContentLength
				// before the request stream is opened.
				long length = memoryStream.Length;
				memoryStream.Position = 0L;
				byte[] requestBytes = new byte[length];
				memoryStream.Read(requestBytes, 0, requestBytes.Length);
				memoryStream.Close();
				httpWebRequest.ContentLength = length;
				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(requestBytes, 0, requestBytes.Length);
				requestStream.Close();
				// The log is decoded as ASCII, so non-ASCII characters turn into '?'. The password
				// goes through the same UTF-8-then-ASCII path so that its logged form matches and
				// can be replaced.
				string sentLog = Encoding.ASCII.GetString(requestBytes);
				string pwdLog = Encoding.ASCII.GetString(Encoding.UTF8.GetBytes(this.jkPwd ?? ""));
				// String.Replace throws on an empty search value, so masking is skipped for an
				// empty password.
				if (pwdLog != "")
				{
					sentLog = sentLog.Replace(pwdLog, "******");
				}
				INIIO.saveSocketLogInf(urlStr + "\r\nSend:\r\n" + sentLog);
				string reply = "";
				using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
				{
					using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding("utf-8")))
					{
						reply = streamReader.ReadToEnd();
					}
					httpWebResponse.Close();
				}
				httpWebRequest.Abort();
				INIIO.saveSocketLogInf("\r\nReceived:\r\n" + reply);
				return reply;
			}
			catch (Exception ex)
			{
				INIIO.saveLogInf("Post出错，原因：\r\n" + ex.Message);
				return "Send_Error";
			}
		}

		/// <summary>
		/// Checks that the reply text mentions jkid, reponseTime, code and message, then reads
		/// code, message and the body array as a list of Hashtables. It returns true whatever the
		/// code value is, and leaves success checks to callers.
		/// </summary>
		public bool AnalysisJsonStrQuery(string jsonStr, out string code, out string msg, out List<Hashtable> ht_list)
		{
			code = "";
			msg = "";
			ht_list = new List<Hashtable>();
			// These are plain substring tests, so the key names appearing anywhere in the text
			// satisfy them; real structure is only checked by the JSON parse.
			if (!jsonStr.Contains("jkid") || !jsonStr.Contains("reponseTime") || !jsonStr.Contains("code") || !jsonStr.Contains("message"))
			{
				msg = "接口返回消息不全";
				return false;
			}
			try
			{
				JObject jObject = (JObject)JsonConvert.DeserializeObject(jsonStr);
				code = jObject["code"].ToString();
				msg = jObject["message"].ToString();
				// A missing body makes jObject["body"] null and throws here, so the method returns
				// false with a conversion message. A JSON null body yields a null list.
				ht_list = JsonConvert.DeserializeObject<List<Hashtable>>(jObject["body"].ToString());
				return true;
			}
			catch (Exception ex)
			{
				msg = "转换Json数据出错：" + ex.Message;
				return false;
			}
		}

		/// <summary>
		/// Same substring checks and parse as AnalysisJsonStrQuery but without reading body, so
		/// write replies need not carry one.
		/// </summary>
		public bool AnalysisJsonStrWrite(string jsonStr, out string code, out string msg)
		{
			code = "";
			msg = "";
			if (!jsonStr.Contains("jkid") || !jsonStr.Contains("reponseTime") || !jsonStr.Contains("code") || !jsonStr.Contains("message"))
			{
				msg = "接口返回消息不全";
				return false;
			}
			try
			{
				JObject jObject = (JObject)JsonConvert.DeserializeObject(jsonStr);
				code = jObject["code"].ToString();
				msg = jObject["message"].ToString();
				return true;
			}
			catch (Exception)
			{
				// msg stays empty here, which is why the upload callers supply their own failure
				// text.
				return false;
			}
		}
	}
}
