/*
 * Supplies TFileListBox's class reference, which records the list box type and sets FClassParent
 * to TCustomListBox.ma.cqx. The override __n44d8890f883820620ec58307 builds a new file list box
 * for the given owner. The static constructor stores one instance in MetaInstance and forces
 * TFileListBox's class constructor to run.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.FileCtrl;
namespace Elrevia.Vcl.FileCtrl
{
public partial class TFileListBox : Elrevia.Vcl.StdCtrls.TCustomListBox
{
#region TObject Members

[System.Runtime.InteropServices.ComVisibleAttribute(false)]
[System.CLSCompliantAttribute(false)]
public class MetaTFileListBox : Elrevia.Vcl.StdCtrls.TCustomListBox.ma
{
	public MetaTFileListBox()
	{
		this.FInstanceTypeHandle = typeof(TFileListBox)
			.TypeHandle;
		this.FClassParent = Elrevia.Vcl.StdCtrls.TCustomListBox.ma.cqx;
	}
	static MetaTFileListBox()
	{
		MetaInstance = new TFileListBox.MetaTFileListBox();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(TFileListBox).TypeHandle);
	}
	public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
	{
		return new TFileListBox(AOwner);
	}
}

#endregion
}
}
