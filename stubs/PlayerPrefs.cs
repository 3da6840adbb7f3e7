// Stand-in for Unity's PlayerPrefs (UnityEngine): kept in playerprefs.txt in the working directory.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private const string c_sFile = "playerprefs.txt";
		private static Dictionary<string, string> s_Values;

		//Read back from the file when first used
		private static Dictionary<string, string> Values
		{
			get
			{
				if(s_Values == null)
				{
					s_Values = new Dictionary<string, string>();
					if(File.Exists(c_sFile))
					{
						foreach(string sLine in File.ReadAllLines(c_sFile))
						{
							int nAt = sLine.IndexOf('=');
							if(nAt > 0)
								s_Values[sLine.Substring(0, nAt)] = sLine.Substring(nAt + 1);
						}
					}
				}
				return s_Values;
			}
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			string sValue;
			int nValue;
			if(Values.TryGetValue(key, out sValue) && int.TryParse(sValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue))
				return nValue;
			return defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string sValue;
			float fValue;
			if(Values.TryGetValue(key, out sValue) && float.TryParse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
				return fValue;
			return defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		/// <summary>
		/// Only this call writes the file, unlike Unity, which also writes preferences to disk when
		/// the application quits.
		/// </summary>
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> pair in Values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(c_sFile, lines);
		}
	}
}
