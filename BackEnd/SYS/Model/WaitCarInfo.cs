/*
 * Holds one vehicle registration for the provincial platform as plain string properties, including
 * its dates, counts and masses, so any formatting of those values is left to the code that fills
 * the object. The example sets only a subset of the fields and leaves every other one null.
 */
namespace SYS.Model
{
	/// <summary>
	/// Vehicle registration that UploadWaitCarInfo sends to the platform (W01); every field is
	/// sent under its own name.
	/// </summary>
	public class WaitCarInfo
	{
		/// <summary>
		/// Later platform calls repeat this value to refer to the registration. The example sets it
		/// to the inspection serial that it builds from the station code and the current time.
		/// </summary>
		public string inspseq { get; set; }
		public string gaxh { get; set; }
		public string plateno { get; set; }
		public string plateclass { get; set; }
		public string vin { get; set; }
		public string gavtype { get; set; }
		public string model { get; set; }
		public string fueltype { get; set; }
		public string gausec { get; set; }
		public string curdistrict { get; set; }
		public string firstregdate { get; set; }
		public string exfactorydate { get; set; }
		public string brand { get; set; }
		public string saletype { get; set; }
		public string manufcountry { get; set; }
		public string manufname { get; set; }
		public string engineno { get; set; }
		public string enginemodel { get; set; }
		public string displacement { get; set; }
		public string ratedpower { get; set; }
		public string grossweight { get; set; }
		public string curbweight { get; set; }
		public string passcap { get; set; }
		public string insplastdate { get; set; }
		public string inspvaliddate { get; set; }
		public string scraplimitdate { get; set; }
		public string gastatus { get; set; }
		public string tyresize { get; set; }
		public string epstandards { get; set; }
		public string ownername { get; set; }
		public string inspstationcode { get; set; }
		public string insplinecode { get; set; }
		public string insptype { get; set; }
		public string testmethod { get; set; }
		public string initial { get; set; }
		public string insptimes { get; set; }
		public string items { get; set; }
		public string regusername { get; set; }
		public string reguserid { get; set; }
		/// <summary>
		/// The example fills this in yyyy-MM-dd HH:mm:ss form from the current time.
		/// </summary>
		public string regtime { get; set; }
		public string regtimehb { get; set; }
		public string providername { get; set; }
		public string providercontact { get; set; }
		public string providerid { get; set; }
		public string maintain { get; set; }
		public string reserve { get; set; }
		public string reservetime { get; set; }
	}
}
