/*
 * Supplies class references for two types. TMediaDevice's reference builds instances through the
 * parameterless constructor. TMediaPlayer's reference sets FClassParent to TCustomControl.hd.cme
 * and builds a player for a given owner through __n44d8890f883820620ec58307. In each case the
 * static constructor stores one instance in MetaInstance and then forces the described type's
 * class constructor to run, so using the reference also initialises that class.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
namespace Elrevia.Vcl.MPlayer
{
public partial class TMediaDevice : System.Object
{
#region TObject Members

[System.CLSCompliantAttribute(false)]
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class MetaTMediaDevice : Elrevia.Delphi.ClassReference
{
	public MetaTMediaDevice()
	{
		this.FInstanceTypeHandle = typeof(TMediaDevice
			).TypeHandle;
	}
	static MetaTMediaDevice()
	{
		MetaInstance = new TMediaDevice.MetaTMediaDevice();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(TMediaDevice).TypeHandle);
	}
	public virtual object Create()
	{
		return new TMediaDevice();
	}
}

#endregion
}

public partial class TMediaPlayer : Elrevia.Vcl.Controls.TCustomControl
{
#region TObject Members

[System.Runtime.InteropServices.ComVisibleAttribute(false)]
[System.CLSCompliantAttribute(false)]
public class MetaTMediaPlayer : Elrevia.Vcl.Controls.TCustomControl.hd
{
	public MetaTMediaPlayer()
	{
		this.FInstanceTypeHandle = typeof(TMediaPlayer)
			.TypeHandle;
		this.FClassParent = Elrevia.Vcl.Controls.TCustomControl.hd.cme;
	}
	static MetaTMediaPlayer()
	{
		MetaInstance = new TMediaPlayer.MetaTMediaPlayer();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(TMediaPlayer).TypeHandle);
	}
	public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
	{
		return new TMediaPlayer(AOwner);
	}
}

#endregion
}
}
