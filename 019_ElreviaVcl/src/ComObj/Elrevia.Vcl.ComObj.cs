/*
 * Exception types for OLE failures: a base error, a system error that carries an HRESULT code and
 * help context, and a registration error. The base type's static methods take a class reference
 * and forward creation and class queries to the shared ExceptionHelper and TObjectHelper.
 * EOleSysError fills its message and help context while it is being built. Each type's static
 * constructor first forces the class constructor of the type named Unit, so that code runs before
 * any of these exceptions is used.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.ComObj
{
public partial class EOleError : Exception
{
	/// <summary>
	/// Builds an exception of the class given by Self, with Msg formatted using Args;
	/// ExceptionHelper does the work.
	/// </summary>
	public static Exception CreateFmt(Elrevia.Vcl.ComObj.EOleError.MetaClass Self, [In] string Msg, [In] params object[] Args)
	{
		return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
	}

	public static Exception CreateHelp(Elrevia.Vcl.ComObj.EOleError.MetaClass Self, [In] string Msg, int AHelpContext)
	{
		return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
	}

	/// <summary>
	/// Combines the two calls above: it formats Msg with Args and also records AHelpContext.
	/// </summary>
	public static Exception CreateFmtHelp(Elrevia.Vcl.ComObj.EOleError.MetaClass Self, [In] string Msg, [In] object[] Args, int AHelpContext)
	{
		return Elrevia.Vcl.SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
	}

	/// <summary>
	/// Reads the exception's HResult through ExceptionHelper; EOleSysError keeps its code in the
	/// separate ErrorCode property.
	/// </summary>
	public int HResult()
	{
		return Elrevia.Vcl.SysUtils.ExceptionHelper.HResult(this);
	}

	public void Free()
	{
		Elrevia.Delphi.TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
	public Elrevia.Delphi.ClassReference ClassType()
	{
		return Elrevia.Delphi.TObjectHelper.ClassType(this);
	}

	public static string ClassName(Elrevia.Vcl.ComObj.EOleError.MetaClass Self)
	{
		return Elrevia.Delphi.TObjectHelper.ClassName(Self);
	}

	public static bool ClassNameIs(Elrevia.Vcl.ComObj.EOleError.MetaClass Self, [In] string Name)
	{
		return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Vcl.ComObj.EOleError.MetaClass Self)
	{
		return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
	}

	public static System.Type ClassInfo(Elrevia.Vcl.ComObj.EOleError.MetaClass Self)
	{
		return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
	}

	public static bool InheritsFrom(Elrevia.Vcl.ComObj.EOleError.MetaClass Self, Elrevia.Delphi.ClassReference AClass)
	{
		return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
	}

	public static MemberInfo MethodAddress(Elrevia.Vcl.ComObj.EOleError.MetaClass Self, [In] string AName)
	{
		return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
	}

	public static string MethodName(Elrevia.Vcl.ComObj.EOleError.MetaClass Self, MemberInfo ACode)
	{
		return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
	}

	/// <summary>
	/// Forces the Unit class constructor to run so its one-time setup is in place before this type
	/// is first used.
	/// </summary>
	static EOleError()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
	
	public EOleError() : base()
	{
	}
	
	public EOleError(string message) : base(message)
	{
	}
	
	public EOleError(string message, Exception innerException) : base(message, innerException)
	{
	}
}

public class EOleSysError : Elrevia.Vcl.ComObj.EOleError
{
	/// <summary>
	/// The stored HRESULT; it is set from the constructor argument and can be overwritten later.
	/// </summary>
	[Browsable(false)]
	public int ErrorCode
	{
		[return: HRESULT]
		get {
			return FErrorCode;
		}
		[param:HRESULT]
		set {
			FErrorCode = value;
		}
	}

	internal int FErrorCode;

	// An empty message takes the system's text for the error code.
	public EOleSysError(string Message, [HRESULT] int ErrorCode, int HelpContext)
		: base(string.IsNullOrEmpty(Message) ? Elrevia.Vcl.Units.SysUtils.SysErrorMessage(ErrorCode) : Message)
	{
		FErrorCode = ErrorCode;
		// The help context is attached through the helper after the base constructor has set the
		// message, because Exception has no constructor argument for it.
		Elrevia.Vcl.SysUtils.ExceptionHelper.SetHelpContext(this, HelpContext);
	}

	static EOleSysError()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}

/// <summary>
/// It adds nothing to EOleError except its own type, so callers can catch registration failures on
/// their own.
/// </summary>
public class EOleRegistrationError : Elrevia.Vcl.ComObj.EOleError
{
	static EOleRegistrationError()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public EOleRegistrationError() : base()
	{
	}
	
	public EOleRegistrationError(string message) : base(message)
	{
	}
	
	public EOleRegistrationError(string message, Exception innerException) : base(message, innerException)
	{
	}
}
}
