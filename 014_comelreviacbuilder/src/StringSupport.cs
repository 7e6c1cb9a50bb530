/*
 * Null-tolerant equality helpers: null equals only null; otherwise the first argument's Equals
 * decides, or an ordinal case-insensitive match for strings.
 */
namespace com.elrevia.cbuilder
{
	/// <summary>
	/// String comparisons that take null.
	/// </summary>
	public class StringSupport
	{
		public static bool equals(object a, object b)
		{
			return a == null ? b == null : a.Equals(b);
		}

		public static bool equalsIgnoreCase(string a, string b)
		{
			return a == null ? b == null : string.Equals(a, b, System.StringComparison.OrdinalIgnoreCase);
		}
	}
}
