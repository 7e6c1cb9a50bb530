/*
 * Keeps the state of a search over windows. Each tester is a window-enumeration callback that
 * reads the class name of the window it receives and records a match. WindowEnumerationTester
 * looks for the class "MS_WINHELP", and DialogEnumerationTester for "#32770". The caller of the
 * enumeration reads the handles and found flags they set once it finishes.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.WinHelpViewer
{
	internal partial class TWinHelpFinder
	{
		internal string FWindowCaption;
		internal uint FHelpWnd;
		internal uint FDialogWnd;
		internal bool FFoundMainWindow;
		internal bool FFoundDialog;
		public LongBool WindowEnumerationTester([HWND] uint wnd, int Info)
		{
			// GetClassName cuts off class names longer than the 256-character buffer before the
			// comparison.
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(256);
			Elrevia.Vcl.Windows.Unit.GetClassName(wnd, stringBuilder, stringBuilder.Capacity);
			// SameText matches without regard to case, while the dialog test uses case-sensitive
			// SameStr.
			if (Elrevia.Vcl.Units.SysUtils.SameText(stringBuilder.ToString(), "MS_WINHELP"))
			{
				this.FHelpWnd = wnd;
				this.FFoundMainWindow = true;
			}
			// Returns -1 as LongBool while nothing has matched, which keeps the enumeration going,
			// and 0 once a match is recorded, which stops it; Info is not read.
			return (LongBool)(-(!(this.FFoundMainWindow) ? 1 : 0));
		}

		public LongBool DialogEnumerationTester([HWND] uint wnd, int Info)
		{
			System.Text.StringBuilder expr = new System.Text.StringBuilder(256);
			Elrevia.Vcl.Windows.Unit.GetClassName(wnd, expr, expr.Capacity);
			if (Elrevia.Vcl.Units.SysUtils.SameStr(expr.ToString(), "#32770"))
			{
				this.FFoundDialog = true;
				this.FDialogWnd = wnd;
			}
			return (LongBool)(-(!(this.FFoundDialog) ? 1 : 0));
		}

		/// <summary>
		/// This and the members below forward to TObjectHelper, passing this instance or the jv
		/// argument cast to ClassReference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(jv Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		public static bool ClassNameIs(jv Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(jv Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		public static Type ClassInfo(jv Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		public static bool InheritsFrom(jv Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(jv Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		public static string MethodName(jv Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the class constructor of Elrevia.Vcl.WinHelpViewer.Unit before this type is first
		/// used.
		/// </summary>
		static TWinHelpFinder()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinHelpViewer.Unit).TypeHandle);
		}

		public TWinHelpFinder()
		{
		}
	}
}
