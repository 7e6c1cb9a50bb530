/*
 * Lets callers of IPropertyHost reach an IInteropPropertyHost: dropping down a control and closing
 * the drop-down are forwarded to the wrapped host, with a VCL window turned into a TInteropWindow
 * on the way. The rest matches the other adapters, with TObjectHelper-based TObject members and a
 * static constructor that forces Units.Interop initialisation.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public partial class TInteropPropertyHost : IPropertyHost
	{
		/// <summary>
		/// The host every call forwards to; the constructor stores it unchecked.
		/// </summary>
		internal IInteropPropertyHost propertyHost;
		/// <summary>
		/// Only a TWinControl can be wrapped as a TInteropWindow, so for any other control passed
		/// here nothing is forwarded.
		/// </summary>
		protected internal void DropDownControl(MarshalByRefObject  Control)
		{
		if (Control is TWinControl)
		{
		propertyHost.DropDownControl(new TInteropWindow(((TWinControl)(Control))));
		}
		}
		void  IPropertyHost.DropDownControl(MarshalByRefObject  Control)
		{
			DropDownControl(Control);
		}
		/// <summary>
		/// Forwarded as is; this adapter keeps no record of whether a drop-down is open.
		/// </summary>
		protected internal void CloseDropDown()
		{
		propertyHost.CloseDropDown();
		}
		void  IPropertyHost.CloseDropDown()
		{
			CloseDropDown();
		}
		public TInteropPropertyHost([In]IInteropPropertyHost APropertyHost) : base()
		{
			propertyHost = APropertyHost;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(PropertyHostClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(PropertyHostClass Self, [In] string Name)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(PropertyHostClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static System.Type ClassInfo(PropertyHostClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(PropertyHostClass Self, ClassReference AClass)
		{
			return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(PropertyHostClass Self, [In] string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(PropertyHostClass Self, System.Reflection.MemberInfo ACode)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		static TInteropPropertyHost()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
		}
	}

} // namespace Elrevia.Vcl.Design
