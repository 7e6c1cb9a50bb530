/*
 * Supplies the class-reference object for EMCIDeviceError, so code holding only that reference can
 * build the exception through three Create overloads that mirror its constructors. The nested
 * type's static constructor stores one instance in MetaInstance and then forces EMCIDeviceError's
 * class constructor to run.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;
namespace Elrevia.Vcl.MPlayer
{
public partial class EMCIDeviceError : System.Exception
{
#region Exception Members
private static MetaEMCIDeviceError MetaInstance;

[System.CLSCompliantAttribute(false)]
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class MetaEMCIDeviceError : Elrevia.Delphi.ClassReference
{
	public MetaEMCIDeviceError()
	{
		this.FInstanceTypeHandle = typeof(EMCIDeviceError
			).TypeHandle;
	}
	static MetaEMCIDeviceError()
	{
		MetaInstance = new EMCIDeviceError.MetaEMCIDeviceError();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(EMCIDeviceError).TypeHandle);
	}
	public virtual object Create()
	{
		return new EMCIDeviceError();
	}
	public virtual object Create(string message)
	{
		return new EMCIDeviceError(message);
	}
	public virtual object Create(string message, System.Exception
		innerException)
	{
		return new EMCIDeviceError(message, innerException);
	}
}

#endregion
}
}
