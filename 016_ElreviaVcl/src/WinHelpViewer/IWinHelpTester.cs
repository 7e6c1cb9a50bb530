/*
 * Declares help command kinds and IWinHelpTester, whose implementer reports whether a link, topic
 * or numeric context can be shown from a help file and supplies help strings and paths.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.WinHelpViewer
{
	internal enum TWHCommandType : byte {
		twhContext , twhCommand , twhContents , twhQuit 
		} ;

	public interface IWinHelpTester
	{

		bool CanShowALink ([In] string ALink,[In] string FileName) ;

		bool CanShowTopic ([In] string Topic,[In] string FileName) ;

		bool CanShowContext ([In] int Context,[In] string FileName) ;

		TStringList GetHelpStrings ([In] string ALink) ;

		string GetHelpPath () ;

		string GetDefaultHelpFile () ;

	}

}
