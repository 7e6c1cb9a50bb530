/*
 * Loading the class only runs the static constructor, which calls dhx; dhx has an empty body, so
 * no setup happens here.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Math;
using Dlgs = Elrevia.Vcl.Units.Dlgs;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ExtDlgs
{
	public class Unit
	{
		static Unit()
		{
			dhx();
		}

		public static void dhx()
		{
		}
	}
}
