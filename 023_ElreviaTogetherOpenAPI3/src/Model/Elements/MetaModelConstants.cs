using System;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.OpenAPI3.Model.Elements 
{
	/// <summary>
	/// meta categories constants
	/// </summary>
	/// <preliminary/>
	public struct MetaCategory 
	{
		/// <summary>
		/// Node category 
		/// </summary>
		public const  string NODE = "Category_Node";

		/// <summary>
		/// Link category 
		/// </summary>
		public const string LINK = "Category_Link";

		/// <summary>
		/// Diagram category 
		/// </summary>
		public const string DIAGRAM = "Category_Diagram";

		/// <summary>
		/// Project category 
		/// </summary>
		public const string PROJECT = "Category_Project";

		/// <summary>
		/// Unknown category 
		/// </summary>
		public const string UNKNOWN = "Unknown";

		/// <summary>
		/// tells if gettiven string represent a meta category
		/// </summary>
		/// <param name="val">string that represent meta category</param>
		/// <returns>true if string represents meta cateogory</returns>
		public static bool IsMetaCategory( string val ) 
		{
			// UNKNOWN is not counted as a meta category. Comparison is ordinal and case-sensitive.
			return NODE == val || LINK == val || DIAGRAM == val || PROJECT == val; 
		}
	}

	/// <summary>
	/// Represents diagram names.
	/// </summary>
	/// <preliminary/>
	public struct DiagramName 
	{
		/// <summary>
		/// String constant that is set to default diagram.
		/// It serves as displayable default name of a diagram.
		/// This constant is a read-only.
		/// </summary>
		public static readonly string DEFAULT_DISPLAYABLE 
			= ResourcesAccess.ResManager.CoreResourceProvider().GetString("DefaultDiagramDisplayName");
        
		/// <summary>
		/// String constant that is set to default diagram.
		/// It refers to the file name. 
		/// This constant is a read-only.
		/// </summary>
		public static readonly string DEFAULT_FILE = "default";
	}
}
