/*
 * Supplies TCliItemInfo's class-reference object, whose Create builds an instance through the
 * parameterless constructor. Its static constructor keeps one instance in MetaInstance and then
 * forces TCliItemInfo's class constructor to run, so touching the reference also initialises the
 * class.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Consts;
namespace Elrevia.Vcl.DdeMan
{
internal partial class TCliItemInfo
{
#region TObject Members

private static MetaTCliItemInfo MetaInstance;
[System.CLSCompliantAttribute(false)]
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
protected internal class MetaTCliItemInfo : Elrevia.Delphi.ClassReference
{
	public MetaTCliItemInfo()
	{
		this.FInstanceTypeHandle = typeof(TCliItemInfo
			).TypeHandle;
	}
	static MetaTCliItemInfo()
	{
		MetaInstance = new TCliItemInfo.MetaTCliItemInfo();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(TCliItemInfo).TypeHandle);
	}
	public virtual object Create()
	{
		return new TCliItemInfo();
	}
}

#endregion
}
}
