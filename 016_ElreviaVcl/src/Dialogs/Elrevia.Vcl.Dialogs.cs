/*
 * Declares TOFNotifyEx, which reports the CommDlg _OFNOTIFYEX struct as its implementation type,
 * and TFindDlgResources, which holds a message id, a handle, a window procedure and a pointer to a
 * FINDREPLACE record. The other TFindDlgResources members carry no state of their own: each
 * instance or class helper forwards to TObjectHelper.
 */
using System;
using Elrevia.Delphi;
using System.Security.Permissions;
using Elrevia.Vcl.SysUtils;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Consts;
using WMMessages = Elrevia.Vcl.Messages.Unit;
using Elrevia.Vcl.CommDlg;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Forms;
using RTLConsts = Elrevia.Vcl.RTLConsts;
using TClass = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.Dialogs {
public class TOFNotifyEx : TUniqueTypeModifier
{
	/// <summary>
	/// The new modifier hides the base GetImplType, so the answer depends on the static type the
	/// call is made through.
	/// </summary>
	new public static Type GetImplType()
	{
		return typeof(Elrevia.Vcl.CommDlg._OFNOTIFYEX);
	}
}
}

namespace Elrevia.Vcl.Dialogs {
public partial class TFindDlgResources
{
internal UInt32 MessageId;
internal UInt32 Handle;
internal Windows.TFNWndProc WndProc;
/// <summary>The FINDREPLACE record handed to the dialog, in unmanaged memory while it is open.</summary>
internal IntPtr FindReplace;

	public void Free()
	{
		TObjectHelper.Free((Object) this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	/// <summary>
	/// Each class-level helper receives the metaclass as Self and casts it to ClassReference,
	/// aliased here as TClass, before forwarding it.
	/// </summary>
	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName((TClass) Self);
	}

	public static bool ClassNameIs(MetaClass Self, [In]string Name)
	{
		return TObjectHelper.ClassNameIs((TClass) Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent((TClass) Self);
	}

	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo((TClass) Self);
	}

	public static bool InheritsFrom(MetaClass Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom((TClass) Self, AClass);
	}

	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In]string AName)
	{
		return TObjectHelper.MethodAddress((TClass) Self, AName);
	}

	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName((TClass) Self, ACode);
	}

	public Object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref Object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
}
}
