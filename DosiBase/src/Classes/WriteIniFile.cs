using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DosiBase.Classes
{
    static class WriteIniFile
	{
		/// <summary>
		/// Lines loaded by the last UpdateSetting. WriteSettingInIniFile writes exactly these.
		/// </summary>
		static List<string> Settings;
		public static void WriteSettingInIniFile()
		{
			try
			{
				File.WriteAllLines(Program.IniFile, Settings.ToArray());
			}
			catch (Exception ex)
			{
				Program.LogError(ex.Message);

				throw ex;
			}
		}

		public static void UpdateSetting(string settingKey, string settingValue, bool writeFile = false)
		{
			// The file is reloaded on every call, so earlier updates made with writeFile false and
			// not yet written are dropped.
			Settings = File.ReadAllLines(Program.IniFile).ToList();

			// Matching is by the whole key before '=' and only the first match is replaced, keeping
			// line order. UpdateSetting("Port", "COM3") turns that line into "Port = COM3".
			if (Settings.Where(s => s.Split('=')[0].Trim() == settingKey).Count() > 0)
			{
				int idx = Settings.FindIndex(s => s.Split('=')[0].Trim() == settingKey);
				Settings.RemoveAt(idx);
				Settings.Insert(idx, settingKey + " = " + settingValue);
			}
			else
			{
				Settings.Insert(Settings.Count, settingKey + " = " + settingValue);
			}

			if (writeFile)
				WriteSettingInIniFile();
		}

	}
}
