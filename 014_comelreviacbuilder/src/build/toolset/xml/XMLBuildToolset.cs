using System;
using System.Diagnostics;
using java.io;
using java.util;
using com.elrevia.cbuilder;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.basic;
namespace com.elrevia.cbuilder.build.toolset.xml
{
	public class XMLBuildToolset : BasicBuildToolset
	{
		private System.String filePath;
		
		/// <summary>
		/// Writes the message to debug output as well as asserting. It returns the message so the
		/// caller can show it.
		/// </summary>
		private System.String reportToolsetError(System.String toolset, System.String details)
		{
			System.String message = System.String.Format(GlobalResources.GetString("strInvalidToolsetFile"), toolset);
			System.Diagnostics.Debug.WriteLine(message);
			DebugTraces.assert(false, message, details);
			return message;
		}
		
		/// <summary>
		/// Formats with the tool first and the toolset second, which is the reverse of the
		/// parameter order.
		/// </summary>
		private System.String reportToolError(System.String toolset, System.String tool, System.String details)
		{
			System.String message = System.String.Format(GlobalResources.GetString("strUnableToLoadToolFile"), tool, toolset);
			DebugTraces.assert(false, message, details);
			return message;
		}
	}
}
