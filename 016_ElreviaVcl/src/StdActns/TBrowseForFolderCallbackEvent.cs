/*
 * Folder browser callback signature; the window handle arrives as a uint marked with the HWND
 * attribute, and the handler returns its answer through ref Result.
 */
using RTL = Elrevia.Delphi.System;
using Windows = Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.StdActns {
	public delegate void TBrowseForFolderCallbackEvent(TBrowseForFolder Sender, [Windows.HWND] uint /*HWND*/ Wnd, uint uMsg, int lParam, int lpData, ref int Result);
}
