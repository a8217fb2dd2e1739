using System;
using System.Collections;
using System.Globalization;

namespace MindFusion.Scheduling.Compact
{
	/// <summary>
	/// The library's message strings, looked up by key and formatted with their arguments.
	/// </summary>
	internal static class Resources
	{
		private static Hashtable _strings = CreateStrings();

		private static Hashtable CreateStrings()
		{
			Hashtable strings = new Hashtable();
			strings["ExNullArgument"] = "The {0} property cannot be set to null.";
			strings["ExBelowLowBound"] = "The value {0} of {1} is below the lowest allowed value {2}.";
			strings["ExOutOfRange"] = "The value {0} of {1} is outside the allowed range from {2} to {3}.";
			return strings;
		}

		/// <summary>
		/// The string of a key with its {n} placeholders replaced by the arguments.
		/// </summary>
		public static string GetString(string key, params object[] args)
		{
			string format = _strings[key] as string;
			if (format == null)
				return key;
			return string.Format(CultureInfo.CurrentCulture, format, args);
		}
	}
}
