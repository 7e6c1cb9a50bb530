/*
 * Declares a COM-visible logging callback: errors, warnings and hints carry codes, a help keyword
 * and a file position, while plain messages carry only an importance level.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Build.Tasks.Common
{
	[ComVisible(true)]
	public interface ICallBackObject
	{
		void LogError(string subcategory, string errorCode,
			string helpKeyword, string file, int lineNumber,
			int columnNumber, string message);
		void LogWarning(string subcategory, string warningCode,
			string helpKeyword, string file, int lineNumber,
			int columnNumber, string message);
		void LogHint(string subcategory, string hintCode,
			string helpKeyword, string file, int lineNumber,
			int columnNumber, string message);
		void LogMessage(int importance, string message);
		/// <summary>
		/// Both properties are read-write raw pointers passed as IntPtr.
		/// </summary>
		IntPtr LastParentMessage { get; set; }
		IntPtr LastMessage { get; set; }
	};
}
