/*
 * Holds one vehicle's record as it is read back from the platform. Every property is a string, so
 * a field that is missing stays null. The example prints the whole object with Json.NET, which
 * writes each property under its own name.
 */
namespace SYS.Model
{
	/// <summary>
	/// Public environmental information of one vehicle, as getScqdInfo reads it from the platform
	/// (R13).
	/// </summary>
	public class scqdInf
	{
		public string vin { get; set; }
		public string xxgkh { get; set; }
		public string scqymc { get; set; }
		public string sb { get; set; }
		public string clxh { get; set; }
		public string fdjh { get; set; }
		public string pf { get; set; }
		public string ecuxh { get; set; }
		public string egrxh { get; set; }
		public string zyqxh { get; set; }
		public string zhqxh { get; set; }
		public string klbjqxh { get; set; }
		public string tgxh { get; set; }
		public string cgqxh { get; set; }
		public string pybxh { get; set; }
		public string pyqxh { get; set; }
		public string gggxh { get; set; }
		public string docxh { get; set; }
		public string pocxh { get; set; }
		public string scrxh { get; set; }
		public string ascxh { get; set; }
		public string dpfxh { get; set; }
	}
}
