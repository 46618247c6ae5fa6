using System;
using System.Globalization;

namespace RESTfulAPI.Data
{
	/// <summary>
	/// The generated functions that formulas can call; BaseFormulaUtils derives from it and is the
	/// owner of every formula evaluation.
	/// </summary>
	public class BaseFormulaUtilsGEN
	{
		/// <summary>
		/// Formats a value with a .NET format string (e.g. "C" or "d"); values that take no format
		/// are shown as they are.
		/// </summary>
		public static string Format(object value, string format)
		{
			if (value == null)
				return "";
			IFormattable f = value as IFormattable;
			if (f != null && !string.IsNullOrEmpty(format))
				return f.ToString(format, CultureInfo.CurrentCulture);
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}
	}
}
