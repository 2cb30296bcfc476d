using System.Collections;
using System.Collections.Generic;

namespace SYS.Model
{
	/// <summary>
	/// The jsondata part of every platform request: the interface id, the request time and the
	/// field tables of the body.
	/// </summary>
	public class SendMsgModel
	{
		public string jkid { get; set; }

		public string requestTime { get; set; }

		public List<Hashtable> body { get; set; } = new List<Hashtable>();
	}
}
