/*
 * Design-time support types that answer questions about events, selections and selected objects.
 * TEventInfo wraps a TTypeData record and forwards each event query to it. TDesignerSelections
 * keeps an ordered list of selected objects, compares two selections item by item, and wraps any
 * item in a new DesignObject on request. DesignObject wraps one persistent object and reports its
 * class, name, name path and component index. Each interface member is an explicit implementation
 * that delegates to a protected internal method, and every class but the type modifier runs the
 * DesignIntf unit's class constructor before its own first use.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design
{
	public class DesignTypeModifier : global::Elrevia.Delphi.TUniqueTypeModifier
	{
		public DesignTypeModifier()
		{
		}
	}
}

namespace Elrevia.Vcl.Design
{
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public class TEventInfo : IEventInfo
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used, so it must be assigned before any
		/// getter runs or the call throws.
		/// </summary>
		internal TTypeData TypeData;

		protected internal TMethodKind GetMethodKind()
		{
			return TypeData.MethodKind();
		}

		TMethodKind IEventInfo.GetMethodKind()
		{
			return GetMethodKind();
		}

		protected internal int GetParamCount()
		{
			return TypeData.ParamCount();
		}

		int IEventInfo.GetParamCount()
		{
			return GetParamCount();
		}

		/// <summary>
		/// Index goes straight to TypeData with no range check here.
		/// </summary>
		protected internal string GetParamName(int Index)
		{
			return TypeData.ParamName(Index);
		}

		string IEventInfo.GetParamName(int Index)
		{
			return GetParamName(Index);
		}

		protected internal string GetParamType(int Index)
		{
			return TypeData.ParamTypeName(Index);
		}

		string IEventInfo.GetParamType(int Index)
		{
			return GetParamType(Index);
		}

		protected internal TParamFlags GetParamFlags(int Index)
		{
			return TypeData.ParamFlags(Index);
		}

		TParamFlags IEventInfo.GetParamFlags(int Index)
		{
			return GetParamFlags(Index);
		}

		protected internal string GetResultType()
		{
			return TypeData.ResultTypeName();
		}

		string IEventInfo.GetResultType()
		{
			return GetResultType();
		}

		public TEventInfo(global::System.Reflection.MemberInfo APropInfo)
		{
			// Reads the type information of the given member and builds a fresh TTypeData from it,
			// so each instance owns its own record.
			TypeData = new TTypeData(TPropInfoHelper.TypeInfo(APropInfo));
		}

		public TEventInfo(TTypeData ATypeData)
		{
			TypeData = ATypeData;
		}

		public TEventInfo()
		{
		}

		static TEventInfo()
		{
			// Makes the DesignIntf unit's static setup finish before this type is used; the
			// runtime runs a class constructor only once, so repeating this in each class costs
			// nothing after the first.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
		}
	}
}

namespace Elrevia.Vcl.Design
{
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public abstract class TBasePropertyEditor
	{
		protected internal abstract void Initialize();

		/// <summary>
		/// Called once per edited instance, with Index naming that instance's slot.
		/// </summary>
		protected internal abstract void SetPropEntry(int Index, global::System.MarshalByRefObject AInstance, global::System.Reflection.MemberInfo APropInfo);

		public TBasePropertyEditor([In] IDesigner ADesigner, int APropCount)
		{
		}

		static TBasePropertyEditor()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
		}
	}
}

namespace Elrevia.Vcl.Design
{
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public class TBaseComponentEditor
	{
		public TBaseComponentEditor(global::System.ComponentModel.Component AComponent, IDesigner ADesigner)
		{
		}

		static TBaseComponentEditor()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
		}
	}
}

namespace Elrevia.Vcl.Design
{
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public class TBaseSelectionEditor
	{
		public TBaseSelectionEditor([In] IDesigner ADesigner)
		{
		}

		static TBaseSelectionEditor()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
		}
	}
}

namespace Elrevia.Vcl.Design
{
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public class TBaseCustomModule
	{
		public TBaseCustomModule(global::System.ComponentModel.Component ARoot, [In] IDesigner Designer)
		{
		}

		static TBaseCustomModule()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
		}
	}
}

namespace Elrevia.Vcl.Design
{
	[global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public class TDesignerSelections : IDesignerSelections, IDisposable
	{
		/// <summary>
		/// Created by the parameterless constructor and released by Dispose; it holds references
		/// and does not own the objects.
		/// </summary>
		internal TList ItemList;
		/// <summary>
		/// Makes Dispose run only once, so a second call does not free the list again.
		/// </summary>
		protected internal bool Disposed_;

		protected internal int Add([In] global::System.MarshalByRefObject Item)
		{
			return ItemList.Add(Item);
		}

		int IDesignerSelections.Add(global::System.MarshalByRefObject Item)
		{
			return Add(Item);
		}

		/// <summary>
		/// Order matters: [A, B] and [B, A] have the same count but differ at index 0, so the
		/// result is false. A count mismatch returns before any item is read, and object.Equals
		/// treats two null entries as equal.
		/// </summary>
		protected internal bool Equals([In] IDesignerSelections List)
		{
			if (List.Count != Count)
			{
				return false;
			}
			for (int Index = 0; Index < Count; Index++)
			{
				if (!object.Equals(this[Index], List[Index]))
				{
					return false;
				}
			}
			return true;
		}

		bool IDesignerSelections.Equals(IDesignerSelections List)
		{
			return Equals(List);
		}

		protected internal global::System.MarshalByRefObject Get(int Index)
		{
			// The as cast gives null for any stored item that is not a MarshalByRefObject.
			return ItemList[Index] as global::System.MarshalByRefObject;
		}

		global::System.MarshalByRefObject IDesignerSelections.Get(int Index)
		{
			return Get(Index);
		}

		protected internal IDesignObject GetDesignObject(int Index)
		{
			// Each call builds a new wrapper, so two calls for one index return distinct objects
			// that still compare equal through DesignObject.Equals.
			return new DesignObject(Get(Index));
		}

		IDesignObject IDesignerSelections.GetDesignObject(int Index)
		{
			return GetDesignObject(Index);
		}

		protected internal int GetCount()
		{
			return ItemList.Count;
		}

		int IDesignerSelections.GetCount()
		{
			return GetCount();
		}

		protected internal int Count
		{
			get
			{
				return GetCount();
			}
		}

		[global::System.Runtime.CompilerServices.IndexerName("Items")]
		protected internal global::System.MarshalByRefObject this[int Index]
		{
			get
			{
				return Get(Index);
			}
		}

		public TDesignerSelections()
		{
			ItemList = new TList();
		}

		[global::Elrevia.Delphi.TIdentifier("Copy")]
		public TDesignerSelections([In] IDesignerSelections Selections, [In] [DefaultParameterValue(SelectionCopyMode.Default)] SelectionCopyMode Mode)
			: this()
		{
			// Copies references in their original order, so the copy passes Equals against its
			// source. Mode is not read.
			for (int Index = 0; Index < Selections.Count; Index++)
			{
				Add(Selections[Index]);
			}
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				ItemList.Free();
				Disposed_ = true;
			}
		}

		static TDesignerSelections()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
		}

		/// <summary>
		/// Default is the only value.
		/// </summary>
		public enum SelectionCopyMode : byte
		{
			Default = 0
		}
	}
}

namespace Elrevia.Vcl.Design
{
	internal class DesignObject : IDesignObject, IDesignPersistent
	{
		/// <summary>
		/// The wrapped object; every query below reads it, and it may be null.
		/// </summary>
		internal global::System.MarshalByRefObject Persistent2;

		/// <summary>
		/// Hides object.Equals and compares Obj with the wrapped object, not with this wrapper.
		/// </summary>
		protected internal new bool Equals(object Obj)
		{
			return object.Equals(Obj, Persistent2);
		}

		bool IDesignObject.Equals(object Obj)
		{
			return Equals(Obj);
		}

		protected internal bool Equals([In] IDesignObject ADesignObject)
		{
			object Intf;
			// Supports returns false when the other object does not expose IDesignPersistent. The
			// && below then stops before DesignPersistent, which would be null, is dereferenced.
			bool Supported = global::Elrevia.Vcl.Units.SysUtils.Supports(ADesignObject, typeof(IDesignPersistent).TypeHandle, out Intf);
			IDesignPersistent DesignPersistent = Intf as IDesignPersistent;
			// Two separate wrappers around the same object are therefore equal.
			return Supported && object.Equals(DesignPersistent.Persistent, Persistent2);
		}

		bool IDesignObject.Equals(IDesignObject ADesignObject)
		{
			return Equals(ADesignObject);
		}

		protected internal string GetClassName()
		{
			return TObjectHelper.ClassName(global::Elrevia.Delphi.Units.System.ClassOfObject(Persistent2));
		}

		string IDesignObject.GetClassName()
		{
			return GetClassName();
		}

		protected internal IClass GetClassType()
		{
			return new ClassProxy(TObjectHelper.ClassType(Persistent2));
		}

		IClass IDesignObject.GetClassType()
		{
			return GetClassType();
		}

		/// <summary>
		/// Non-components report -1 rather than an index.
		/// </summary>
		protected internal int GetComponentIndex()
		{
			if (GetIsComponent())
			{
				return TComponentHelper.get_ComponentIndex(Persistent2 as global::System.ComponentModel.Component);
			}
			return -1;
		}

		int IDesignObject.GetComponentIndex()
		{
			return GetComponentIndex();
		}

		/// <summary>
		/// A non-component falls back to its class name, so the result is never taken from a
		/// Component that is missing.
		/// </summary>
		protected internal string GetComponentName()
		{
			if (GetIsComponent())
			{
				return TComponentHelper.get_Name(Persistent2 as global::System.ComponentModel.Component);
			}
			return GetClassName();
		}

		string IDesignObject.GetComponentName()
		{
			return GetComponentName();
		}

		protected internal bool GetIsComponent()
		{
			return Persistent2 is global::System.ComponentModel.Component;
		}

		bool IDesignObject.GetIsComponent()
		{
			return GetIsComponent();
		}

		protected internal string GetNamePath()
		{
			// Fetches the TPersistentHelper class helper for the wrapped object and asks it for
			// the name path through IPersistentObject.
			return (global::Elrevia.Delphi.Units.System.GetClassHelper(Persistent2, typeof(TPersistentHelper)) as global::Elrevia.Vcl.IPersistentObject).GetNamePath();
		}

		string IDesignObject.GetNamePath()
		{
			return GetNamePath();
		}

		protected internal global::System.MarshalByRefObject GetPersistent()
		{
			return Persistent2;
		}

		global::System.MarshalByRefObject IDesignPersistent.GetPersistent()
		{
			return GetPersistent();
		}

		public DesignObject(global::System.MarshalByRefObject APersistent)
		{
			Persistent2 = APersistent;
		}

		static DesignObject()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Design.Units.DesignIntf).TypeHandle);
		}
	}
}
