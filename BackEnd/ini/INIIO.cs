using System;
using System.IO;

namespace ini
{
	/// <summary>
	/// Log files of the station program, kept in the log folder beside the running program: the
	/// socket log holds what was sent and received, the other log the errors.
	/// </summary>
	public class INIIO
	{
		private static readonly object logLock = new object();

		public static void saveSocketLogInf(string text)
		{
			INIIO.saveTo("SocketLog.txt", text);
		}

		public static void saveLogInf(string text)
		{
			INIIO.saveTo("Log.txt", text);
		}

		private static void saveTo(string fileName, string text)
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
			lock (INIIO.logLock)
			{
				Directory.CreateDirectory(folder);
				File.AppendAllText(Path.Combine(folder, fileName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n" + text + "\r\n");
			}
		}
	}
}
