/*
 * Loads the RichEdit 2.0 library and shell32.dll on first request, keeps their module handles in
 * two fields, and releases them when disposed. Each Initialize method loads its library only while
 * its field is 0 and stores 0 again when the load fails. FreeLibraries releases each held handle
 * and clears its field, so the libraries can be loaded again afterwards. Dispose runs that release
 * once and then marks the instance disposed.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.XPMan;

namespace Elrevia.Vcl.ComCtrls
{
	internal partial class THandleWrapper : IDisposable
	{
		/// <summary>
		/// Handle set by InitializeShell32; 0 means it was never requested, the load failed, or
		/// FreeLibraries released it.
		/// </summary>
		internal int FShell32Handle;
		/// <summary>
		/// Handle set by InitializeRichEd20, with the same meaning for 0 as FShell32Handle.
		/// </summary>
		internal int FRichEd20Handle;

		/// <summary>
		/// Becomes true after the first Dispose, so later Dispose calls skip the release.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Zeroing each field after FreeLibrary stops a second call from freeing the same handle
		/// again, and lets a later Initialize call reload the library.
		/// </summary>
		internal void FreeLibraries()
		{
			if (FShell32Handle != 0)
			{
				Windows.Unit.FreeLibrary(FShell32Handle);
				FShell32Handle = 0;
			}
			if (FRichEd20Handle != 0)
			{
				Windows.Unit.FreeLibrary(FRichEd20Handle);
				FRichEd20Handle = 0;
			}
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FreeLibraries();
				GC.SuppressFinalize(this);
				Disposed_ = true;
			}
		}

		public void InitializeRichEd20()
		{
			// A held handle makes repeated calls do nothing; a failed load leaves 0, so the next
			// call tries again.
			if (FRichEd20Handle == 0)
			{
				FRichEd20Handle = Windows.Unit.LoadLibrary("RICHED20.DLL");
				// Any result from 0 through 32, for example 2, counts as failure and is stored as
				// 0.
				if (FRichEd20Handle <= 32) FRichEd20Handle = 0;
			}
		}

		public void InitializeShell32()
		{
			if (FShell32Handle == 0)
			{
				FShell32Handle = Elrevia.Vcl.Units.SysUtils.SafeLoadLibrary("shell32.dll", 0x8000u);
				// The same failure rule as for RichEd20 applies: a result of 32 or below becomes
				// 0.
				if (FShell32Handle <= 32) FShell32Handle = 0;
			}
		}


		/// <summary>
		/// This and the members below forward to Delphi.TObjectHelper, passing this instance, or
		/// Self for the static ones.
		/// </summary>
		public void Free() => Delphi.TObjectHelper.Free((object)this);
		[return: TAliasType(typeof(Delphi.TClass))]
		public Delphi.ClassReference ClassType() => Delphi.TObjectHelper.ClassType((object)this);
		public static string ClassName(THandleWrapper.iz Self) => Delphi.TObjectHelper.ClassName(Self);
		public static bool ClassNameIs(THandleWrapper.iz Self, [In] string Name) => Delphi.TObjectHelper.ClassNameIs(Self, Name);
		[return: TAliasType(typeof(Delphi.TClass))]
		public static Delphi.ClassReference ClassParent(THandleWrapper.iz Self) => Delphi.TObjectHelper.ClassParent(Self);
		public static Type ClassInfo(THandleWrapper.iz Self) => Delphi.TObjectHelper.ClassInfo(Self);
		public static bool InheritsFrom(THandleWrapper.iz Self, Delphi.ClassReference AClass) => Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		public static MemberInfo MethodAddress(THandleWrapper.iz Self, [In] string AName) => Delphi.TObjectHelper.MethodAddress(Self, AName);
		public static string MethodName(THandleWrapper.iz Self, MemberInfo ACode) => Delphi.TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) => Delphi.TObjectHelper.FieldAddress((object)this, AName);
		public void Dispatch(ref object Message) => Delphi.TObjectHelper.Dispatch(this, ref Message);		
	}
}
