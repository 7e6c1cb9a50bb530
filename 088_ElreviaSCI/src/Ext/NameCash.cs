/*
 * Holds six process-wide static name strings that any code can read or write; each starts as null.
 */
namespace Elrevia.SCI.Ext
{
	public class NameCash
	{
		public static string ExpectedClassName;
		public static string ExpectedDelegateName;
		public static string ExpectedMethodName;
		public static string ExpectedFieldName;
		public static string ExpectedPropertyName;
		public static string ExpectedEventName;

	}
}
