namespace Elrevia.SCI.Ext
{
	/// <summary>
	///This cash stores anchor names for templates.
	/// </summary> 

	public class NameCash
	{
		// Name space name 
		public const string NAMESPACE_ORIGIN_QN = "namespace_origin_qn";

		// Expected names of elements to be created. Used to obtain unique name.
		public static string ExpectedClassName;
		/// <summary>
		/// These static fields are shared by every caller in the process, so a value set for one
		/// creation stays in place until it is overwritten.
		/// </summary>
		public static string ExpectedDelegateName;
		public static string ExpectedMethodName;
		public static string ExpectedFieldName;
		public static string ExpectedPropertyName;
		public static string ExpectedEventName;
		
	}
}
