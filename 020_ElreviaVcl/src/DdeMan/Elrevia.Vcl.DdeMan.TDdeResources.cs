/*
 * Supplies TDdeResources' class-reference object, whose Create builds an instance through the
 * parameterless constructor. Its static constructor keeps one instance in MetaInstance and then
 * forces TDdeResources' class constructor to run, so touching the reference also initialises the
 * class.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
namespace Elrevia.Vcl.DdeMan
{
public partial class TDdeResources : System.IDisposable
{
#region TObject Members

private static MetaTDdeResources MetaInstance;
[System.CLSCompliantAttribute(false)]
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class MetaTDdeResources : Elrevia.Delphi.ClassReference
{
	public MetaTDdeResources()
	{
		this.FInstanceTypeHandle = typeof(TDdeResources
			).TypeHandle;
	}
	static MetaTDdeResources()
	{
		MetaInstance = new TDdeResources.MetaTDdeResources();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(TDdeResources).TypeHandle);
	}
	public virtual object Create()
	{
		return new TDdeResources();
	}
}

#endregion
}
}
