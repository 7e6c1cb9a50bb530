/*
 * Wraps a raw window-procedure pointer in an object whose WndProc method calls it through
 * CallWindowProc. A native procedure can then be called like an ordinary method. The pointer is
 * stored once at construction and used for every call.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Controls
{
	internal partial class TIntPtrToWndProc
	{
		/// <summary>
		/// The constructor stores the pointer as given, and the field is public, so replacing it
		/// sends all later WndProc calls to the new procedure.
		/// </summary>
		public IntPtr FWndProc;
		/// <summary>
		/// Passes the stored pointer and all four arguments unchanged to CallWindowProc and returns its
		/// result.
		/// </summary>
		public int WndProc([HWND] uint p1, uint p2, int p3, int p4) => Unit.CallWindowProc(FWndProc, p1, p2, p3, p4);

		public TIntPtrToWndProc(System.IntPtr WndProc) => FWndProc = WndProc;
		/// <summary>
		/// This and the members below forward to Delphi.TObjectHelper, passing this instance, or
		/// Self for the static ones.
		/// </summary>
		public void Free() => Delphi.TObjectHelper.Free((object)this);
		[return: TAliasType(typeof(Delphi.TClass))]
		public Delphi.ClassReference ClassType() => Delphi.TObjectHelper.ClassType((object)this);
		public static string ClassName(TIntPtrToWndProc.ik Self) => Delphi.TObjectHelper.ClassName(Self);
		public static bool ClassNameIs(TIntPtrToWndProc.ik Self, [In] string Name) => Delphi.TObjectHelper.ClassNameIs(Self, Name);
		[return: TAliasType(typeof(Delphi.TClass))]
		public static Delphi.ClassReference ClassParent(TIntPtrToWndProc.ik Self) => Delphi.TObjectHelper.ClassParent(Self);
		public static Type ClassInfo(TIntPtrToWndProc.ik Self) => Delphi.TObjectHelper.ClassInfo(Self);
		public static bool InheritsFrom(TIntPtrToWndProc.ik Self, Delphi.ClassReference AClass) => Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		public static MemberInfo MethodAddress(TIntPtrToWndProc.ik Self, [In] string AName) => Delphi.TObjectHelper.MethodAddress(Self, AName);
		public static string MethodName(TIntPtrToWndProc.ik Self, MemberInfo ACode) => Delphi.TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) => Delphi.TObjectHelper.FieldAddress((object)this, AName);
		public void Dispatch(ref object Message) => Delphi.TObjectHelper.Dispatch(this, ref Message);
	}
}
