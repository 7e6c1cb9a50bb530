/*
 * Supports design-time property editing by exposing each bit of a set-valued property as its own
 * True/False sub-property, nested under the parent editor. PropInfoList keeps two parallel lists:
 * the properties of an instance's class, filtered by kind, and a cache of editor factories that is
 * filled in lazily. Delete removes from both lists, so filtering and intersection keep every
 * cached factory at the same index as its property. Editor registrations record a group number
 * when they are created, and an owning list can later remove one whole group at once. Several
 * classes forward their class-level helpers to TObjectHelper.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public class TSetElementProperty : TNestedProperty
	{
		/// <summary>
		/// ElementIndex is the element's ordinal within the set type and is used only to look up
		/// its name. BitMask is the single bit this editor reads and writes in the ordinal value.
		/// </summary>
		internal int ElementIndex;
		internal int BitMask;

		/// <summary>
		/// The mask is built from ABit rather than from AElement. For example, ABit 3 gives BitMask
		/// 8, so only that bit of the ordinal is ever tested or changed.
		/// </summary>
		protected internal TSetElementProperty(TPropertyEditor Parent, int AElement, int ABit) : base(Parent)
		{
			ElementIndex = AElement;
			BitMask = 1 << ABit;
		}
		
		protected internal int Element
		{
			get
			{
				int Result = ElementIndex;
				
				return Result;
			}
		}
		
		/// <summary>
		/// Adds no logic of its own and returns the base result unchanged.
		/// </summary>
		protected internal override bool GetIsDefault()
		{
			bool Result = base.GetIsDefault();
			
			return Result;
		}
		
		/// <summary>
		/// Compares only whether this bit is set, not whole values. Other set elements may differ
		/// between components and the result can still be true. The first component's state is the
		/// reference, and each later one is checked against it. For example, with mask 1, the
		/// values 5 and 4 give true then false, so the result is false. With one component or none,
		/// the loop is skipped and the result is true.
		/// </summary>
		public override bool AllEqual()
		{
			int Value;
			int i;
			int _i;
			bool IsSet;
			if (PropCount > 1)
			{
				Value = GetOrdValue();
				IsSet = (BitMask & Value) != 0;
				_i = PropCount - 1;
				for (i = 1; i <= _i; i++)
				{
					Value = GetOrdValueAt(i);
					// The bit test binds first, so a component that differs from the first only in
					// other bits still counts as equal.
					if ((BitMask & Value) != 0 != IsSet)
						return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Offers a sorted list of the two Boolean names that works across multi-selection. The
		/// read-only flags are added only when the first sr entry holds a PropertyInfo that
		/// TypInfo.CanWrite reports as not writable.
		/// </summary>
		public override TPropertyAttributes GetAttributes()
		{
			TPropertyAttributes Result;
			Result = TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList;
			if (sr[0].PropInfo is System.Reflection.PropertyInfo && !TypInfo.CanWrite(sr[0].PropInfo)) Result |= TPropertyAttributes.paReadOnly | TPropertyAttributes.paDisplayReadOnly;
			return Result;
		}
		
		public override string GetName()
		{
			// Resolves the element type from the property's set type, then names element
			// ElementIndex. This name labels the sub-property row.
			string Result = TypInfo.GetSetElementName(TypInfo.GetTypeData(GetPropType()).CompType(), ElementIndex);
			
			return Result;
		}
		
		public override string GetValue()
		{
			// Reads only the first component's ordinal. BooleanIdents index 1 is chosen when the
			// masked bit is set, and index 0 otherwise.
			string Result = TypInfo.BooleanIdents[(BitMask & GetOrdValue()) > 0 ? 1 : 0];
			
			return Result;
		}
		
		/// <summary>
		/// Always offers exactly the two Boolean names, in index order. GetAttributes requests
		/// sorting, so the display order does not depend on this call order.
		/// </summary>
		public override void GetValues(TGetStrProc Proc)
		{
			Proc(TypInfo.BooleanIdents[0]);
			Proc(TypInfo.BooleanIdents[1]);
		}
		
		/// <summary>
		/// Does a read-modify-write, so the other elements of the set keep their bits. Text
		/// matching BooleanIdents[1] ignoring case sets the bit, and any other text clears it. For
		/// example, ordinal 5 with mask 2 and the True name gives 7, and ordinal 5 with mask 4 and
		/// any other text gives 1.
		/// </summary>
		public override void SetValue(string Value)
		{
			int i;
			
			i = GetOrdValue();
			if (SysUtils.SameText(Value, TypInfo.BooleanIdents[1]))
			{
				i |= BitMask;
			}
			else
			{
				i &= ~BitMask;
			}
			SetOrdValue(i);
		}
		
	}

	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public class TNestedProperty : TPropertyEditor
	{
		/// <summary>
		/// Takes the parent's Designer, sr and PropCount, so the nested editor's ordinal reads and
		/// writes go through the same sr entries as its parent.
		/// </summary>
		public TNestedProperty(TPropertyEditor Parent) : base(Parent.Designer, Parent.PropCount)
		{
			sq = Parent.Designer;
			sr = Parent.sr;
			ss = Parent.PropCount;
		}
		
		/// <summary>
		/// Only sets the disposed flag. A second call does nothing, and nothing else is released
		/// here.
		/// </summary>
		public override void Dispose()
		{
			if (!Disposed_)
			{
				Disposed_ = true;
			}
		}
		
	}

	internal partial class PropInfoList
	{
		/// <summary>
		/// The two lists are parallel. EditorClasses[i] holds the factory for Members[i], or null
		/// until GetEditorClass or InitEdClasses looks it up.
		/// </summary>
		internal System.Collections.ArrayList Members;
		internal System.Collections.ArrayList EditorClasses;
		
		internal System.Reflection.MemberInfo GetMember(int i)
		{
			System.Reflection.MemberInfo Result = Members[i] as System.Reflection.MemberInfo;
			
			return Result;
		}
		
		internal int GetMemberCount()
		{
			int Result = Members.Count;
			
			return Result;
		}
		
		public PropInfoList(MarshalByRefObject Instance, TTypeKinds Filter)
		{
			System.Array Data;
			
			// The property list comes from the instance's runtime class, restricted to the kinds
			// in Filter.
			Data = TypInfo.GetPropList(TObjectHelper.ClassInfo(TObjectHelper.ClassType(Instance)), Filter, true);
			Members = new System.Collections.ArrayList(Data);
			// An array of nulls with the same length starts EditorClasses aligned with Members and
			// every cache slot empty.
			Data = new object[Members.Count];
			EditorClasses = new System.Collections.ArrayList(Data);
		}
		
		public PropInfoList(PropInfoList APropInfoList)
		{
			// ArrayList.Clone is shallow. The copy can be trimmed on its own without changing the
			// source, but both share the same MemberInfo and factory objects.
			Members = (System.Collections.ArrayList)APropInfoList.Members.Clone();
			EditorClasses = (System.Collections.ArrayList)APropInfoList.EditorClasses.Clone();
		}
		
		/// <summary>
		/// Does a linear search that matches on name ignoring case plus an equal property type. For
		/// example, "caption" matches "Caption" only if both have the same PropType.
		/// </summary>
		public bool Contains(System.Reflection.MemberInfo P)
		{
			System.Reflection.MemberInfo p;
			int i;
			int _i;
			System.Type PType;
			PType = TPropInfoHelper.PropType(P);
			_i = Count - 1;
			for (i = 0; i <= _i; i++)
			{
				p = Members[i] as System.Reflection.MemberInfo;
				if (SysUtils.CompareText(p.Name, P.Name) == 0 && object.Equals(TPropInfoHelper.PropType(p), PType))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Removing from both lists at once keeps each cached factory beside its property.
		/// </summary>
		public void Delete(int Index)
		{
			Members.RemoveAt(Index);
			EditorClasses.RemoveAt(Index);
		}
		
		/// <summary>
		/// Looks up the factory on first use and caches it. The Obj given on that first call
		/// decides the cached result, and later calls reuse it for any Obj. A null lookup result is
		/// not remembered, so the next call searches again.
		/// </summary>
		public TBasePropertyEditor.BasePropertyEditorFactory GetEditorClass(int Index, MarshalByRefObject Obj)
		{
			TBasePropertyEditor.BasePropertyEditorFactory Result = EditorClasses[Index] as TBasePropertyEditor.BasePropertyEditorFactory;
			if (Result == null)
			{
				Result = Units.DesignEditors.FindPropertyEditorClass(this[Index], Obj);
				EditorClasses[Index] = Result;
			}
			
			return Result;
		}
		
		/// <summary>
		/// Eagerly fills every slot still empty, using the same lookup as GetEditorClass. Slots
		/// that are already cached are left alone.
		/// </summary>
		public void InitEdClasses(MarshalByRefObject Obj)
		{
			int i;
			int _i;
			_i = Count - 1;
			for (i = 0; i <= _i; i++)
			{
				if (EditorClasses[i] == null)
					EditorClasses[i] = Units.DesignEditors.FindPropertyEditorClass(this[i], Obj);
			}
		}
		
		/// <summary>
		/// Walks from the end so that Delete never shifts an index not yet visited. For example,
		/// {Left, Top, Caption} intersected with {Top, Width} leaves {Top}.
		/// </summary>
		public void Intersect(PropInfoList List)
		{
			int i;
			for (i = Count - 1; i >= 0 && i != -1; i--)
			{
				if (!List.Contains(Members[i] as System.Reflection.MemberInfo))
					Delete(i);
			}
		}
		
		[Browsable(false)]
		public int Count
		{
			get
			{
				int Result = GetMemberCount();
				
				return Result;
			}
		}
		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable(false)]
		public System.Reflection.MemberInfo this[int Index]
		{
			get
			{
				System.Reflection.MemberInfo Result = GetMember(Index);
				
				return Result;
			}
		}
		
		/// <summary>
		/// This method and the helpers below delegate to TObjectHelper. The static ones take a
		/// class reference as Self instead of an instance.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(PropInfoListClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(PropInfoListClass Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		public static ClassReference ClassParent(PropInfoListClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(PropInfoListClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(PropInfoListClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(PropInfoListClass Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(PropInfoListClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		public PropInfoList()
		{
		}
	}

	internal partial class ComponentCache
	{
		/// <summary>
		/// Holds only data here, and no method in this class reads or writes these fields.
		/// </summary>
		public int Group;
		public System.Type PropertyType;
		public string PropertyName;
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(ComponentCacheFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(ComponentCacheFactory Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		public static ClassReference ClassParent(ComponentCacheFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(ComponentCacheFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(ComponentCacheFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(ComponentCacheFactory Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(ComponentCacheFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		public ComponentCache()
		{
		}
	}

	internal partial class DesignHost
	{
		/// <summary>
		/// Group is the only data member here, and nothing in this class uses it.
		/// </summary>
		public int Group;
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(DesignHostFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(DesignHostFactory Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		public static ClassReference ClassParent(DesignHostFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(DesignHostFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(DesignHostFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(DesignHostFactory Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(DesignHostFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		public DesignHost()
		{
		}
	}

	internal partial class SelectionEditorList2 : ISelectionEditorList
	{
		/// <summary>
		/// Editors is created in the constructor, so Add, Get and GetCount can be called right
		/// after construction.
		/// </summary>
		internal IInterfaceList Editors;
		protected internal void Add(ISelectionEditor AEditor)
		{
			Editors.Add(AEditor);
		}
		
		public SelectionEditorList2()
		{
			Editors = new TInterfaceList();
		}
		
		public ISelectionEditor Get(int Index)
		{
			// The stored interface is cast back to ISelectionEditor. Add only accepts that type.
			ISelectionEditor Result = (ISelectionEditor)Editors.Get(Index);
			
			return Result;
		}
		
		public int GetCount()
		{
			int Result = Editors.GetCount();
			
			return Result;
		}
		
		[Browsable(false)]
		public int Count
		{
			get
			{
				int Result = GetCount();
				
				return Result;
			}
		}
		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable(false)]
		public ISelectionEditor this[int Index]
		{
			get
			{
				ISelectionEditor Result = Get(Index);
				
				return Result;
			}
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(SelectionEditorListClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(SelectionEditorListClass Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		public static ClassReference ClassParent(SelectionEditorListClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(SelectionEditorListClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(SelectionEditorListClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(SelectionEditorListClass Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(SelectionEditorListClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	internal class OwnedObjectList : TObjectList
	{
		protected internal ClassEditorRegistration GetItem(int Index)
		{
			// Because of the as cast, an entry that is not a ClassEditorRegistration reads as
			// null.
			ClassEditorRegistration Result = base[Index] as ClassEditorRegistration;
			
			return Result;
		}
		
		protected internal void SetItem(int Index, ClassEditorRegistration AObject)
		{
			base[Index] = AObject;
		}
		
		/// <summary>
		/// Walks backward so that deleting an entry does not skip its successor. Every entry whose
		/// Group equals AGroup is passed to Delete.
		/// </summary>
		protected internal void FreeEditorGroup(int AGroup)
		{
			int i;
			for (i = Count - 1; i >= 0 && i != -1; i--)
			{
				if (this[i].Group == AGroup)
					Delete(i);
			}
		}
		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable(false)]
		public ClassEditorRegistration this[int Index]
		{
			get
			{
				ClassEditorRegistration Result = GetItem(Index);
				
				return Result;
			}
			
			set
			{
				SetItem(Index, value);
			}
		}
		
		public OwnedObjectList() : base()
		{
		}
		/// <summary>
		/// AOwnsObjects is passed through to TObjectList unchanged.
		/// </summary>
		public OwnedObjectList(bool AOwnsObjects) : base(AOwnsObjects)
		{
		}
	}

	internal partial class ClassEditorRegistration
	{
		internal int Group;
		/// <summary>
		/// Stamps the registration with Classes.CurrentGroup when it is constructed. A later
		/// FreeEditorGroup with that number removes the registration.
		/// </summary>
		public ClassEditorRegistration(ClassReference AClass, TBaseSelectionEditor.BaseSelectionEditorFactory AEditor)
		{
			Group = Elrevia.Vcl.Units.Classes.CurrentGroup;
			sz = AClass;
			ta = AEditor;
		}
		
		/// <summary>
		/// Returns true when AClass inherits from the registered class sz, as
		/// TObjectHelper.InheritsFrom decides. The argument order matters: the tested class comes
		/// first and the registered class second.
		/// </summary>
		public bool Matches(ClassReference AClass)
		{
			bool Result = TObjectHelper.InheritsFrom(AClass, sz);
			
			return Result;
		}
		
		[Browsable(false)]
		public TBaseSelectionEditor.BaseSelectionEditorFactory Editor
		{
			// Returns the factory stored at construction, without creating an editor.
			get
			{
				TBaseSelectionEditor.BaseSelectionEditorFactory Result = ta;
				
				return Result;
			}
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(ClassEditorRegistrationFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(ClassEditorRegistrationFactory Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		public static ClassReference ClassParent(ClassEditorRegistrationFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(ClassEditorRegistrationFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(ClassEditorRegistrationFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(ClassEditorRegistrationFactory Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(ClassEditorRegistrationFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
