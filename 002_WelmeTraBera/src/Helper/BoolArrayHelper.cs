namespace WelmeTra.Bera.Helper {
	using System.Linq;
	using System.Text;
	using WelmeTra.Test;


	/// <summary>
	/// Helper for bool arrays
	/// </summary>
	public static class BoolArrayHelper {
		/// <summary>
		/// Converts a string to an array of bool
		/// </summary>
		/// <param name="value">Has to be string consisting of '0' and '1'</param>
		/// <returns>array of bool</returns>
		public static bool[] ConvertFromString(string value) {
			// Any character other than '0' becomes true, e.g. "10x" gives true, false, true. A
			// null value throws.
			bool[] result = new bool[value.Length];

			for (int i = 0; i < value.Length; i++) {
				result[i] = value[i] == '0' ? false : true;
			}

			return result;
		}

		/// <summary>
		/// Converts an array of bool to a string
		/// </summary>
		/// <param name="value">value</param>
		/// <returns>the converted string</returns>
		public static string ConvertToString(bool[] value) {
			// Inverse of ConvertFromString for '0'/'1' strings; index 0 is the leftmost character.
			StringBuilder builder = new StringBuilder(value.Length);
			for (int i = 0; i < value.Length; i++) {
				builder.Append(value[i] ? '1' : '0');
			}

			return builder.ToString();
		}
	}
}
