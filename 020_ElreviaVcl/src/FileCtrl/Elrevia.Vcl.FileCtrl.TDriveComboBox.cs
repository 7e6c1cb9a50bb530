/*
 * Supplies TDriveComboBox's class reference, which records the combo box type and sets
 * FClassParent to TCustomComboBox.lr.cqo. The override __n44d8890f883820620ec58307 builds a new
 * combo box for the given owner. The static constructor stores one instance in MetaInstance and
 * forces TDriveComboBox's class constructor to run.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.FileCtrl;
namespace Elrevia.Vcl.FileCtrl
{
public partial class TDriveComboBox : Elrevia.Vcl.StdCtrls.TCustomComboBox
{
#region TObject Members

[System.CLSCompliantAttribute(false)]
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class MetaTDriveComboBox : Elrevia.Vcl.StdCtrls.TCustomComboBox.lr
{
	public MetaTDriveComboBox()
	{
		this.FInstanceTypeHandle = typeof(TDriveComboBox
			).TypeHandle;
		this.FClassParent = Elrevia.Vcl.StdCtrls.TCustomComboBox.lr.cqo;
	}
	static MetaTDriveComboBox()
	{
		MetaInstance = new TDriveComboBox.MetaTDriveComboBox();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(TDriveComboBox).TypeHandle);
	}
	public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
	{
		return new TDriveComboBox(AOwner);
	}
}

#endregion
}
}
