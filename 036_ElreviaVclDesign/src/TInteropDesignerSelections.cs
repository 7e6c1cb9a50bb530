/*
 * Wraps IDesignerSelections as IInteropDesignerSelections so the interop side can count, index and
 * compare a designer selection. It also exposes the wrapped list again through
 * IGetDesignerSelections. Equals relies on that second interface: another wrapper is recognised by
 * querying it, and two wrappers are equal when their underlying lists are equal. Items are handed
 * out either as component indexes or as new DesignObjectWrapper instances.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.Interop")]
	public partial class TInteropDesignerSelections : IInteropDesignerSelections, IGetDesignerSelections
	{
		/// <summary>
		/// The wrapped selection list; count, item access and equality all read it directly.
		/// </summary>
		internal IDesignerSelections selections;
		protected internal IDesignerSelections  GetDesignerSelections()
		{
		IDesignerSelections Result = this.selections;
		return Result;
		}
		IDesignerSelections IGetDesignerSelections.GetDesignerSelections()
		{
			return GetDesignerSelections();
			}
		/// <summary>
		/// Supports reports whether List exposes IGetDesignerSelections and yields that view.
		/// Because Temp1 is tested first, a list without it returns false before LGetList is
		/// touched; otherwise the result is the wrapped list's own Equals applied to the other
		/// wrapper's list.
		/// </summary>
		protected internal bool Equals([In] IInteropDesignerSelections List)
		{
		bool Result;
		IInteropDesignerSelections LList = List;
		IGetDesignerSelections LGetList;
		bool Temp1;
		Object Temp2;
		Temp1 = global::Elrevia.Vcl.Units.SysUtils.Supports(LList, typeof(IGetDesignerSelections).TypeHandle, out Temp2);
		LGetList = Temp2 as IGetDesignerSelections;
		if ((Temp1 && this.selections.Equals(LGetList.DesignerSelections)))
		{
		Result = true;
		}
		else
		{
		Result = false;
		}
		return Result;
		}
		bool IInteropDesignerSelections.Equals(IInteropDesignerSelections List)
		{
			return Equals(List);
			}
		protected internal int GetCount()
		{
		int Result = this.selections.Count;
		return Result;
		}
		int IInteropDesignerSelections.GetCount()
		{
			return GetCount();
			}
		/// <summary>
		/// Returns the selected item's ComponentIndex, not the item itself; the cast throws
		/// InvalidCastException when the item at Index is not a System.ComponentModel.Component,
		/// and Index is not range-checked here.
		/// </summary>
		protected internal int GetItem(int Index)
		{
		int Result = TComponentHelper.get_ComponentIndex((System.ComponentModel.Component)selections[Index]);
		return Result;
		}
		int IInteropDesignerSelections.GetItem(int Index)
		{
			return GetItem(Index);
			}
		/// <summary>
		/// A new DesignObjectWrapper is built on every call, so two calls for the same Index give
		/// two distinct wrapper objects.
		/// </summary>
		protected internal IInteropDesignObject GetDesignObject(int Index)
		{
		IInteropDesignObject Result = new DesignObjectWrapper(selections[Index]);
		return Result;
		}
		IInteropDesignObject IInteropDesignerSelections.GetDesignObject(int Index)
		{
			return GetDesignObject(Index);
			}
		public TInteropDesignerSelections([In]IDesignerSelections ASelection) : base()
		{
			selections = ASelection;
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
		public static string ClassName(DesignerSelectionsClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(DesignerSelectionsClass Self, [In] string Name)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(DesignerSelectionsClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static System.Type ClassInfo(DesignerSelectionsClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(DesignerSelectionsClass Self, ClassReference AClass)
		{
			return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(DesignerSelectionsClass Self, [In] string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(DesignerSelectionsClass Self, System.Reflection.MemberInfo ACode)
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

		static TInteropDesignerSelections()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
		}
	}

} // namespace Elrevia.Vcl.Design
