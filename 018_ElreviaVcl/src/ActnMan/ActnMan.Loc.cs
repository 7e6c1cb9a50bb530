/*
 * Exposes the action manager's settings file name as a plain pass-through to FFileName, hidden
 * from the property browser.
 */
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.Graphics;
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ActnMan {

	//----------------------------------------------------------------------------
	public partial class TCustomActionManager : TCustomActionList {
		/// <summary>
		/// Loaded reads this file at runtime when it exists, and Notification saves to it once the
		/// application has terminated.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string FileName {
			get { return FFileName; }
			set { FFileName = value; }
		} // FileName
	}; // TCustomActionManager

}; // namespace
