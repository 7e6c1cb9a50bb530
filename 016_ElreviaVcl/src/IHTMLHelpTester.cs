/*
 * Declares a help-tester contract with a fixed COM Guid. It answers whether a link, topic or
 * numeric context can be shown from a named file, and it returns help strings, the help path and
 * the default file.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;


namespace Elrevia.Vcl.HTMLHelpViewer
{
	/// <summary>
	/// Summary description for IHTMLHelpTester.
	/// </summary>
	[Guid("82DF78E6-B675-4F5D-8A5B-F9BEEDDC14F6")]
	[TUnitName("Elrevia.Vcl.HTMLHelpViewer")]
	public interface IHtmlHelpTester
	{
		bool CanShowALink([In] string ALink, [In] string FileName);
		bool CanShowTopic([In] string Topic, [In] string FileName);
		bool CanShowContext([In] int Context, [In] string FileName);
		TStringList GetHelpStrings([In] string ALink);
		string GetHelpPath();
		string GetDefaultHelpFile();
		/// <summary>
		/// Command and Data are ref, so an implementation can rewrite both in place, and the bool
		/// result tells the caller how the conversion went.
		/// </summary>
		bool ConvertWinHelp(ref UInt16 Command, ref int Data);
	
	}
}
