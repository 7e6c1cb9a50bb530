/*
 * Declares the calendar controls' date and time type modifiers and their exception classes. TDate
 * and TTime derive from TUniqueTypeModifier, and both report TDateTime from GetImplType.
 * EMonthCalError and EDateTimeError derive from ECommonCalendarError. That class supplies
 * class-level methods that take an oy Self, cast it to ClassReference and forward it to
 * ExceptionHelper or TObjectHelper; its instance methods forward this the same way. Each exception
 * type's static constructor first runs Unit's class constructor, and ECommonCalExceptClass is an
 * alias whose original type is ClassReference.
 */
namespace Elrevia.Vcl.Controls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the Elrevia.Vcl.Controls.TDate type</summary>
/// <remarks>Represents the Elrevia.Vcl.Controls.TDate type</remarks>
public class TDate
	: TUniqueTypeModifier
{
	/// <summary>
	/// TDate and TTime both map to TDateTime, so they share one underlying representation.
	/// </summary>
	public static new Type GetImplType() { return typeof(TDateTime); }
}
}


namespace Elrevia.Vcl.ComCtrls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the Elrevia.Vcl.ComCtrls.EMonthCalError class</summary>
/// <remarks>Represents the Elrevia.Vcl.ComCtrls.EMonthCalError class</remarks>
public partial class EMonthCalError
	: ECommonCalendarError
{
	static EMonthCalError()
	{
	// Forces Unit's class constructor to run before this type is first used, so whatever Unit sets
	// up is ready before any instance exists; once it has run, further requests have no effect.
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public EMonthCalError()
	{
	}

	public EMonthCalError(string message) : base(message) {}

	public EMonthCalError(string message, Exception innerException) : base(message, innerException) {}
}

/// <summary>Represents the Elrevia.Vcl.ComCtrls.EDateTimeError class</summary>
/// <remarks>Represents the Elrevia.Vcl.ComCtrls.EDateTimeError class</remarks>
public partial class EDateTimeError
	: ECommonCalendarError
{
	static EDateTimeError()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public EDateTimeError()
	{
	}

	public EDateTimeError(string message) : base(message) {}

	public EDateTimeError(string message, Exception innerException) : base(message, innerException) {}
}
}


namespace Elrevia.Vcl.Controls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the Elrevia.Vcl.Controls.TTime class</summary>
/// <remarks>Represents the Elrevia.Vcl.Controls.TTime class</remarks>
public class TTime
	: TUniqueTypeModifier
{
	/// <summary>
	/// Hides the base GetImplType with new, so only a call made through TTime gets TDateTime; a
	/// call made through TUniqueTypeModifier reaches the base method.
	/// </summary>
	public static new Type GetImplType() { return typeof(TDateTime); }
}
}


namespace Elrevia.Vcl.ComCtrls
{
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.SysUtils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.StdCtrls;

/// <summary>Represents the Elrevia.Vcl.ComCtrls.ECommonCalendarError class</summary>
/// <remarks>Represents the Elrevia.Vcl.ComCtrls.ECommonCalendarError class</remarks>
public partial class ECommonCalendarError
	: Exception
{
	/// <summary>
	/// Adds no logic of its own: Self is cast to ClassReference, and the message, arguments and
	/// help context go unchanged to ExceptionHelper. The next two factories follow the same path.
	/// </summary>
	public static Exception CreateFmt(oy Self, [In]string Msg, [In]params object[] Args)
	{
	Exception result;
		result = ExceptionHelper.CreateFmt((ClassReference)Self, Msg, Args);
	return result;
	}

	public static Exception CreateHelp(oy Self, [In]string Msg, int AHelpContext)
	{
	Exception result;
		result = ExceptionHelper.CreateHelp((ClassReference)Self, Msg, AHelpContext);
	return result;
	}

	/// <summary>
	/// Unlike CreateFmt, Args is a plain array here, so the caller must build the array itself.
	/// </summary>
	public static Exception CreateFmtHelp(oy Self, [In]string Msg, [In]object[] Args, int AHelpContext)
	{
	Exception result;
		result = ExceptionHelper.CreateFmtHelp((ClassReference)Self, Msg, Args, AHelpContext);
	return result;
	}

	/// <summary>
	/// Instance methods pass this to the helpers, while the class-level ones below take Self as
	/// their first argument.
	/// </summary>
	public int HResult()
	{
	int result;
		result = ExceptionHelper.HResult(this);
	return result;
	}

	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
public ClassReference ClassType()
{
	ClassReference result;
		result = TObjectHelper.ClassType(this);
	return result;
}
	public static string ClassName(oy Self)
	{
	string result;
		result = TObjectHelper.ClassName((ClassReference)Self);
	return result;
	}

	public static bool ClassNameIs(oy Self, [In]string Name)
	{
	bool result;
		result = TObjectHelper.ClassNameIs((ClassReference)Self, Name);
	return result;
	}
	[return: TAliasType(typeof(TClass))]
public static ClassReference ClassParent(oy Self)
{
	ClassReference result;
		result = TObjectHelper.ClassParent((ClassReference)Self);
	return result;
}
	public static Type ClassInfo(oy Self)
	{
	Type result;
		result = TObjectHelper.ClassInfo((ClassReference)Self);
	return result;
	}

	/// <summary>
	/// AClass is passed on as it is; only Self goes through the cast.
	/// </summary>
	public static bool InheritsFrom(oy Self, ClassReference AClass)
	{
	bool result;
		result = TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
	return result;
	}

	public static MemberInfo MethodAddress(oy Self, [In]string AName)
	{
	MemberInfo result;
		result = TObjectHelper.MethodAddress((ClassReference)Self, AName);
	return result;
	}

	public static string MethodName(oy Self, MemberInfo ACode)
	{
	string result;
		result = TObjectHelper.MethodName((ClassReference)Self, ACode);
	return result;
	}

	public object FieldAddress([In]string AName)
	{
	object result;
		result = TObjectHelper.FieldAddress(this, AName);
	return result;
	}

	/// <summary>
	/// Message is passed by ref, so the helper may replace the caller's message object.
	/// </summary>
	public void Dispatch(ref Object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
	static ECommonCalendarError()
	{
	RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}

	public ECommonCalendarError()
	{
	}

	public ECommonCalendarError(string message) : base(message) {}

	public ECommonCalendarError(string message, Exception innerException) : base(message, innerException) {}
}

/// <summary>Represents the Elrevia.Vcl.ComCtrls.ECommonCalExceptClass class</summary>
/// <remarks>Represents the Elrevia.Vcl.ComCtrls.ECommonCalExceptClass class</remarks>
public class ECommonCalExceptClass
	: TAliasTypeBase
{
	public ECommonCalExceptClass()
	{
	}
	/// <summary>
	/// Always ClassReference, so the alias adds no type of its own.
	/// </summary>
	public Type GetOriginalType()
	{
	Type result;
		result = typeof(ClassReference);
	return result;
	}
}
}
