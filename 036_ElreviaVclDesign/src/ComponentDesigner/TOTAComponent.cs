/*
 * Wraps one design-time object (FPersistent) and the TComponentRoot it belongs to, and exposes the
 * object's class, published properties, parent, controls, owned components, selection and deletion
 * through IOTAComponent and INTAComponent. Each explicit interface member forwards to a protected
 * internal method of the same purpose. Property access reads RTTI from the object's runtime class.
 * Child enumeration stores the caller's callback and parameter in fields, runs the filer with
 * ChildProc as the per-child hook, and clears those fields afterwards. Moving to a parent, control
 * or owned component builds a new wrapper that shares the same root.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignIntf;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Mask;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.TypInfo;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.StdActns;

namespace Elrevia.Vcl.Design.ComponentDesigner
{
	public partial class TOTAComponent : IOTAComponent, INTAComponent, IDisposable
	{

		/// <summary>
		/// Builds the property info array for FPersistent's runtime class on first call and caches
		/// it in FPropInfos. Later calls return the same array, so an index means the same property
		/// in GetPropName, GetPropType, GetPropValue and SetProp. FPersistent is only assigned in
		/// the constructor, so the cache does not need resetting.
		/// </summary>
		internal MemberInfo[]   GetPropInfos()
		{
			if (FPropInfos == null)
			  FPropInfos = Elrevia.Vcl.TypInfo.Unit.GetPropInfos(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject((object)FPersistent)));
			return FPropInfos;
		}

		/// <summary>
		/// Per-child hook that the filer calls during GetChildren. Each child is wrapped in a new
		/// TOTAComponent on the same root and handed to whichever callback the running GetChildren
		/// call stored. The delegate form answers through args.Result and the interface form
		/// through the ref flag. A false answer, or no stored callback, raises Abort; both
		/// GetChildren methods catch it, which ends enumeration early.
		/// </summary>
		internal void   ChildProc(Component Child)
		{
			if (FChildProc != null)
			{
			  gccEventArgs args = new gccEventArgs(FChildParam, new TOTAComponent(Child, FComponentRoot));
			  FChildProc(FChildParam, args);
			  if (!args.Result)
				Elrevia.Vcl.Units.SysUtils.Abort();
			}
			else if (FChildCallback != null)
			{
			  // Starts true, so a callback that never touches the flag lets enumeration continue.
			  bool proceed = true;
			  FChildCallback.ChildCallback(FChildParam, new TOTAComponent(Child, FComponentRoot), ref proceed);
			  if (!proceed)
				Elrevia.Vcl.Units.SysUtils.Abort();
			}
			else
			  Elrevia.Vcl.Units.SysUtils.Abort();
		}

		/// <summary>
		/// Returns the class name of the object's runtime class, which may be a subclass of the
		/// declared type.
		/// </summary>
		protected internal string   GetComponentType()
		{
			 return  TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject((object)FPersistent));
		}

		string IOTAComponent.GetComponentType()
		{
			return GetComponentType();
		}
		protected internal TOTAHandle   GetComponentHandle()
		{
			 return  new TOTAHandle(FPersistent);
		}

		TOTAHandle IOTAComponent.GetComponentHandle()
		{
			return GetComponentHandle();
		}
		protected internal IOTAComponent   GetParent()
		{
			 Component parent;
			 IOTAComponent result;

			result = null;
			// The root itself and any object that is not a Component report no parent, so the
			// result stays null. It also stays null when the root finds no parent.
			if ((!Object.Equals(FPersistent, FComponentRoot.GetRoot())) && (FPersistent is Component))
			{
			  parent = FComponentRoot.GetParent(FPersistent);
			  if (parent != null)
				result = new TOTAComponent(parent, FComponentRoot);
			}
			return  result;
		}

		IOTAComponent IOTAComponent.GetParent()
		{
			return GetParent();
		}
		protected internal bool   IsTControl()
		{
			 return  FComponentRoot.IsTControl(FPersistent);
		}

		bool IOTAComponent.IsTControl()
		{
			return IsTControl();
		}
		/// <summary>
		/// The count comes from the class's type data, while names and types come from
		/// GetPropInfos. Every index-based method bounds-checks against this count. For example,
		/// with a count of 5, indexes 0 to 4 are valid, and -1 or 5 fall through to the empty
		/// result.
		/// </summary>
		protected internal int   GetPropCount()
		{
			 return  Elrevia.Vcl.TypInfo.Unit.GetTypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject((object)FPersistent))).PropCount();
		}

		int IOTAComponent.GetPropCount()
		{
			return GetPropCount();
		}
		protected internal string   GetPropName(int Index)
		{
			// An out-of-range index yields an empty string instead of throwing.
			if ((Index >= 0) && (Index < GetPropCount()))
			  return  GetPropInfos()[Index].Name;
			else
			  return  "";
		}

		string IOTAComponent.GetPropName(int Index)
		{
			return GetPropName(Index);
		}
		protected internal OTATypeKind   GetPropType(int Index)
		{
			// The cast keeps the numeric value of the RTTI type kind. An out-of-range index gives
			// the zero value of OTATypeKind.
			if ((Index >= 0) && (Index < GetPropCount()))
			  return  (OTATypeKind)TTypeInfoHelper.Kind(TPropInfoHelper.PropType(GetPropInfos()[Index]));
			else
			  return  default(OTATypeKind);
		}

		OTATypeKind IOTAComponent.GetPropType(int Index)
		{
			return GetPropType(Index);
		}
		protected internal OTATypeKind   GetPropTypeByName(string Name)
		{
			 MemberInfo propInfo;

			// Looks the name up directly in the class RTTI without the cached array. An unknown
			// name gives the zero value of OTATypeKind.
			propInfo = Elrevia.Vcl.TypInfo.Unit.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject((object)FPersistent)), Name);
			if (propInfo != null)
			  return  (OTATypeKind)TTypeInfoHelper.Kind(TPropInfoHelper.PropType(propInfo));
			else
			  return  default(OTATypeKind);
		}

		OTATypeKind IOTAComponent.GetPropTypeByName(string Name)
		{
			return GetPropTypeByName(Name);
		}
		/// <summary>
		/// Value is nulled first, so a bad index returns false with Value null. Otherwise both the
		/// success flag and the value come from Unit.GetPropertyValue, which also receives the
		/// root.
		/// </summary>
		public bool   GetPropValue(int Index, out object Value)
		{
			Value = null;
			if ((Index >= 0) && (Index < GetPropCount()))
			{
			  MemberInfo propInfo = GetPropInfos()[Index];
			  object propValue = Value;
			  bool result = Unit.GetPropertyValue((object)FPersistent, FComponentRoot, propInfo, ref propValue);
			  Value = propValue;
			  return result;
			}
			else
			  return false;
		}

		/// <summary>
		/// By-name form of GetPropValue. An unknown name returns false with Value null.
		/// </summary>
		public bool   GetPropValueByName(string Name, out object Value)
		{
			Value = null;
			 MemberInfo propInfo;

			propInfo = Elrevia.Vcl.TypInfo.Unit.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject((object)FPersistent)), Name);
			if (propInfo != null)
			{
			  object propValue = Value;
			  bool result = Unit.GetPropertyValue((object)FPersistent, FComponentRoot, propInfo, ref propValue);
			  Value = propValue;
			  return result;
			}
			else
			  return false;
		}

		/// <summary>
		/// The write goes through Unit.SetPropertyValue together with the root, and its result is
		/// returned. A bad index returns false without touching the object.
		/// </summary>
		protected internal bool   SetProp(int Index, object Value)
		{
			 MemberInfo propInfo;

			if ((Index >= 0) && (Index < GetPropCount()))
			{
			  propInfo = GetPropInfos()[Index];
			  return Unit.SetPropertyValue((object)FPersistent, FComponentRoot, propInfo, Value);
			}
			else
			  return false;
		}

		bool IOTAComponent.SetProp(int Index, object Value)
		{
			return SetProp(Index, Value);
		}
		/// <summary>
		/// An unknown property name returns false; otherwise the result of Unit.SetPropertyValue is
		/// returned.
		/// </summary>
		protected internal bool   SetPropByName(string Name, object Value)
		{
			 MemberInfo propInfo;

			propInfo = Elrevia.Vcl.TypInfo.Unit.GetPropInfo(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject((object)FPersistent)), Name);
			if (propInfo != null)
			  return Unit.SetPropertyValue((object)FPersistent, FComponentRoot, propInfo, Value);
			else
			  return false;
		}

		bool IOTAComponent.SetPropByName(string Name, object Value)
		{
			return SetPropByName(Name, Value);
		}
		/// <summary>
		/// Only Components can be enumerated; any other object returns false at once. Proc and
		/// Param go into fields that ChildProc reads, so they are shared state for the length of
		/// the call. The finally block clears them even if a non-EAbort exception escapes. A run
		/// stopped by the callback still returns true.
		/// </summary>
		protected internal bool   GetChildren(object Param, TOTAGetChildCallback Proc)
		{
			 TFilerAccess filer;
			bool result = true;

			if (FPersistent is Component)
			{
			  FChildProc = Proc;
			  FChildParam = Param;
			  try
			  {
				 filer = new TFilerAccess(FPersistent as Component);
				 // The root is passed along with ChildProc, so the filer enumerates children
				 // relative to the designer root.
				 filer.GetChildren(new TGetChildProc(ChildProc), FComponentRoot.GetRoot());
			  }
			  catch (EAbort)
			  {
			  }
			  finally
			  {
				FChildProc = null;
				FChildParam = null;
			  }
			}
			else
			  result = false;
			return result;
		}

		bool IOTAComponent.GetChildren(object Param, TOTAGetChildCallback Proc)
		{
			return GetChildren(Param, Proc);
		}
		/// <summary>
		/// Interface-callback form of the delegate overload above. It keeps the same flow but
		/// stores FChildCallback, which ChildProc uses only when FChildProc is null.
		/// </summary>
		protected internal bool   GetChildren(object Param, IOTAGetChildCallback Proc)
		{
			 TFilerAccess filer;
			bool result = true;

			if (FPersistent is Component)
			{
			  FChildCallback = Proc;
			  FChildParam = Param;
			  try
			  {
				 filer = new TFilerAccess(FPersistent as Component);
				 filer.GetChildren(new TGetChildProc(ChildProc), FComponentRoot.GetRoot());
			  }
			  catch (EAbort)
			  {
			  }
			  finally
			  {
				FChildCallback = null;
				FChildParam = null;
			  }
			}
			else
			  result = false;
			return result;
		}

		bool IOTAComponent.GetChildren(object Param, IOTAGetChildCallback Proc)
		{
			return GetChildren(Param, Proc);
		}
		protected internal int   GetControlCount()
		{
			 return  FComponentRoot.GetControlCount(FPersistent);
		}

		int IOTAComponent.GetControlCount()
		{
			return GetControlCount();
		}
		/// <summary>
		/// Returns null when the root reports no control at that index.
		/// </summary>
		protected internal IOTAComponent   GetControl(int Index)
		{
			 Component control;

			control = FComponentRoot.GetControl(FPersistent, Index);
			if (control != null)
			  return  new TOTAComponent(control, FComponentRoot);
			else
			  return  null;
		}

		IOTAComponent IOTAComponent.GetControl(int Index)
		{
			return GetControl(Index);
		}
		/// <summary>
		/// Returns -1 for an object that is not a Component, which keeps that case distinct from a
		/// component that owns zero components.
		/// </summary>
		protected internal int   GetComponentCount()
		{
			if (FPersistent is Component)
			  return  TComponentHelper.get_ComponentCount(FPersistent as Component);
			else
			  return  -1;
		}

		int IOTAComponent.GetComponentCount()
		{
			return GetComponentCount();
		}
		/// <summary>
		/// There is no range check here; the index goes straight to get_Components.
		/// </summary>
		protected internal IOTAComponent   GetComponent(int Index)
		{
			 Component component;

			if (FPersistent is Component)
			{
			  component = TComponentHelper.get_Components(FPersistent as Component, Index);
			  return new TOTAComponent(component, FComponentRoot);
			}
			else
			  return null;
		}

		IOTAComponent IOTAComponent.GetComponent(int Index)
		{
			return GetComponent(Index);
		}
		/// <summary>
		/// Selecting the root clears the selection instead of adding the root to it. Either way,
		/// any Component returns true.
		/// </summary>
		protected internal bool   Select(bool AddToSelection)
		{
			if (FPersistent is Component)
			{
			  if (Object.Equals(FPersistent, FComponentRoot.GetRoot()))
				FComponentRoot.ClearSelection();
			  else
				FComponentRoot.Select(FPersistent as Component, AddToSelection);
			  return true;
			}
			else
			  return false;
		}

		bool IOTAComponent.Select(bool AddToSelection)
		{
			return Select(AddToSelection);
		}
		/// <summary>
		/// A non-root component is selected first. If exactly one item is then selected, that item
		/// is opened for editing; with zero or several items selected, the root is shown instead.
		/// Focusing the root only shows it.
		/// </summary>
		protected internal bool   Focus(bool AddToSelection)
		{
			 IRoot root;
			 TComponentRoot componentRoot;

			if (FPersistent is Component)
			{
			  root = FComponentRoot as IRoot;
			  if (!Object.Equals(FPersistent, FComponentRoot.GetRoot()))
			  {
				FComponentRoot.Select(FPersistent, AddToSelection);
				componentRoot = FComponentRoot;
				if (componentRoot.Selections.Count == 1)
				  componentRoot.Selections.Items[0].Edit();
				else
				  root.Show();
			  }
			  else
				root.Show();
			  return true;
			}
			else
			  return false;
		}

		bool IOTAComponent.Focus(bool AddToSelection)
		{
			return Focus(AddToSelection);
		}
		protected internal bool   Delete()
		{
			bool result = true;

			// Frees the object only when the root itself is its owner; every other case returns
			// false and leaves the object alive.
			if ((FPersistent is Component) && (Object.Equals(TComponentHelper.get_Owner(FPersistent as Component), FComponentRoot.GetRoot())))
			  TObjectHelper.Free(FPersistent);
			else
			  result = false;
			return result;
		}

		bool IOTAComponent.Delete()
		{
			return Delete();
		}

		// INTAComponent members
		protected internal MarshalByRefObject   INTAComponent_GetPersistent()
		{
			 return  FPersistent;
		}

		MarshalByRefObject INTAComponent.GetPersistent()
		{
			return INTAComponent_GetPersistent();
		}
		/// <summary>
		/// Returns null when the wrapped object is not a Component.
		/// </summary>
		protected internal Component   INTAComponent_GetComponent()
		{
			if (FPersistent is Component)
			  return  FPersistent as Component;
			else
			  return  null;
		}

		Component INTAComponent.GetComponent()
		{
			return INTAComponent_GetComponent();
		}

		/// <summary>
		/// Stores both references as given. Every wrapper created from this one passes the same
		/// root along.
		/// </summary>
		public TOTAComponent(MarshalByRefObject AObject, TComponentRoot AComponentRoot)
		{
			FComponentRoot = AComponentRoot;
			FPersistent = AObject;
		}
		/// <summary>
		/// Only sets the Disposed_ flag; it releases nothing itself.
		/// </summary>
		public virtual void    Dispose()
		{
			if (!Disposed_)
			  Disposed_ = true;
		}
		public void    Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference   ClassType()
		{
			 return  TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The static helpers from here on take a metaclass as Self and forward to the matching
		/// TObjectHelper call.
		/// </summary>
		public static string   ClassName(TOTAComponentMeta Self)
		{
			 return  TObjectHelper.ClassName(Self);
		}

		public static bool   ClassNameIs(TOTAComponentMeta Self, [In] string Name)
		{
			 return  TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference   ClassParent(TOTAComponentMeta Self)
		{
			 return  TObjectHelper.ClassParent(Self);
		}

		public static Type   ClassInfo(TOTAComponentMeta Self)
		{
			 return  TObjectHelper.ClassInfo(Self);
		}

		public static bool   InheritsFrom(TOTAComponentMeta Self, ClassReference AClass)
		{
			 return  TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo   MethodAddress(TOTAComponentMeta Self, [In] string AName)
		{
			 return  TObjectHelper.MethodAddress(Self, AName);
		}

		public static string   MethodName(TOTAComponentMeta Self, MemberInfo ACode)
		{
			 return  TObjectHelper.MethodName(Self, ACode);
		}

		public object   FieldAddress([In] string AName)
		{
			 return  TObjectHelper.FieldAddress(this, AName);
		}

		public void   Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TOTAComponentMeta : ClassReference
		{

			public TOTAComponentMeta()
			{
				FInstanceTypeHandle = typeof(TOTAComponent).TypeHandle;
			}

			public virtual  object CreateInstance(MarshalByRefObject AObject, TComponentRoot AComponentRoot)
			{
				return new TOTAComponent(AObject, AComponentRoot);
			}
		}

		/// <summary>
		/// Forces Unit's class constructor to run before TOTAComponent is first used.
		/// </summary>
		static TOTAComponent()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
