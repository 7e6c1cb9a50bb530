/*
 * Supplies the class-reference object for EDdeError, so code holding only that reference can build
 * the exception through three Create overloads that mirror its constructors. The nested type's
 * static constructor stores one instance in MetaInstance and then forces EDdeError's own class
 * constructor to run.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Consts;
namespace Elrevia.Vcl.DdeMan
{
internal partial class EDdeError : System.Exception
{
#region Exception Members

private static MetaEDdeError MetaInstance;
[System.CLSCompliantAttribute(false)]
[System.Runtime.InteropServices.ComVisibleAttribute(false)]
protected internal class MetaEDdeError : Elrevia.Delphi.ClassReference
{
	public MetaEDdeError()
	{
		this.FInstanceTypeHandle = typeof(EDdeError
			).TypeHandle;
	}
	static MetaEDdeError()
	{
		MetaInstance = new EDdeError.MetaEDdeError();
		System.Runtime.CompilerServices.RuntimeHelpers
			.RunClassConstructor(typeof(EDdeError).TypeHandle);
	}
	public virtual object Create()
	{
		return new EDdeError();
	}
	public virtual object Create(string message)
	{
		return new EDdeError(message);
	}
	public virtual object Create(string message, System.Exception
		innerException)
	{
		return new EDdeError(message, innerException);
	}
}

#endregion
}
}
