/*
 * Supplies TDirectoryListBox's class reference, which records the list box type and sets
 * FClassParent to TCustomListBox.ma.cqx. The override __n44d8890f883820620ec58307 builds a new
 * list box for the given owner component. The static constructor stores one instance in
 * MetaInstance and forces TDirectoryListBox's class constructor to run.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.FileCtrl;
namespace Elrevia.Vcl.FileCtrl
{
public partial class TDirectoryListBox : Elrevia.Vcl.StdCtrls.TCustomListBox
{
#region TObject Members

[System.CLSCompliantAttribute(false)]
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class MetaTDirectoryListBox : Elrevia.Vcl.StdCtrls.TCustomListBox.ma
{
	public MetaTDirectoryListBox()
	{
		this.FInstanceTypeHandle = typeof(
			TDirectoryListBox).TypeHandle;
		this.FClassParent = Elrevia.Vcl.StdCtrls.TCustomListBox.ma.cqx;
	}
	static MetaTDirectoryListBox()
	{
		MetaInstance = new TDirectoryListBox.MetaTDirectoryListBox();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(TDirectoryListBox).TypeHandle);
	}
	public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
	{
		return new TDirectoryListBox(AOwner);
	}
}

#endregion
}
}
