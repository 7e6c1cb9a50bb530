/*
 * Gives the design-time types a Delphi-style object surface by forwarding class-reference queries
 * such as ClassType, ClassName and InheritsFrom to TObjectHelper, and each static constructor runs
 * Unit's class constructor before the type is first used. TDesignerSelections keeps selected
 * objects in order in a TList and exposes them through IDesignerSelections, wrapping one entry at
 * a time in a fresh TDesignObject on request. TDesignObject answers questions about one wrapped
 * object, such as its name, class and component index, and falls back to class-based answers when
 * the object is not a Component. Its class is reported as a TClassWrapper, which climbs the parent
 * chain by building a new wrapper per step. TDragTarget keeps the designer given at construction
 * for subclasses that implement DragOver and DragDrop.
 */
using Elrevia.Delphi;
using _TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.DesignIntf
{
    public partial class TBaseSelectionEditor
    {
        /// <summary>
        /// The instance ClassType reports this object's runtime class. The static members below
        /// take a class reference instead, convert it explicitly to ClassReference, and pass it to
        /// the matching TObjectHelper call.
        /// </summary>
        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(bv Self) => TObjectHelper.ClassName((_TClass)Self);

        public static bool ClassNameIs(bv Self, [In] string Name) => TObjectHelper.ClassNameIs((_TClass)Self, Name);

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(bv Self) => TObjectHelper.ClassParent((_TClass)Self);

        public static Type ClassInfo(bv Self) => TObjectHelper.ClassInfo((_TClass)Self);

        public static bool InheritsFrom(bv Self, _TClass AClass) => TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        public static MemberInfo MethodAddress(bv Self, [In] string AName) => TObjectHelper.MethodAddress((_TClass)Self, AName);
        public static string MethodName(bv Self, MemberInfo ACode) => TObjectHelper.MethodName((_TClass)Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// RunClassConstructor guarantees Unit's static constructor has finished before any member
        /// of this type runs, so unit-level setup is in place first.
        /// </summary>
        static TBaseSelectionEditor()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TBaseSelectionEditor([In] IDesigner ADesigner) { }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    /// <summary>
    /// GetOriginalType returns the nested bv type of TBaseSelectionEditor, which is the type this
    /// alias class stands for.
    /// </summary>
    public class TSelectionEditorClass : TAliasTypeBase
    {
        public Type GetOriginalType() => typeof(TBaseSelectionEditor.bv);
    }

    public partial class TBaseCustomModule
    {
        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(bw Self) => TObjectHelper.ClassName((_TClass)Self);

        public static bool ClassNameIs(bw Self, [In] string Name) => TObjectHelper.ClassNameIs((_TClass)Self, Name);

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(bw Self) => TObjectHelper.ClassParent((_TClass)Self);

        public static Type ClassInfo(bw Self) => TObjectHelper.ClassInfo((_TClass)Self);

        public static bool InheritsFrom(bw Self, _TClass AClass) => TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        public static MemberInfo MethodAddress(bw Self, [In] string AName) => TObjectHelper.MethodAddress((_TClass)Self, AName);
        public static string MethodName(bw Self, MemberInfo ACode) => TObjectHelper.MethodName((_TClass)Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TBaseCustomModule()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TBaseCustomModule(Component ARoot, [In] IDesigner Designer) { }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    /// <summary>
    /// GetOriginalType returns the nested bw type of TBaseCustomModule.
    /// </summary>
    public class TCustomModuleClass : TAliasTypeBase
    {
        public Type GetOriginalType() => typeof(TBaseCustomModule.bw);
    }

    public partial class TDesignerSelections : IDesignerSelections, IDisposable
    {
        /// <summary>
        /// Holds the selection in insertion order. It is created by the parameterless constructor,
        /// which every constructor runs first, and freed once by Dispose. Index access and Count
        /// both read it directly.
        /// </summary>
        internal TList FList;

        /// <summary>
        /// Returns whatever index TList.Add reports for the new entry. This method does not check
        /// for duplicates, so the same object may be added twice.
        /// </summary>
        protected internal int Add([In] MarshalByRefObject Item)
        {
            return FList.Add(Item);
        }

        /// <summary>
        /// Compares two selections entry by entry with object.Equals, so order matters. For
        /// example, [A, B] against [B, A] has equal counts, but the first pair differs, so the
        /// result is false. Two empty selections give true because the loop never runs and Result
        /// is set after it. A count mismatch gives false without comparing any entries.
        /// </summary>
        protected internal bool Equals([In] IDesignerSelections List)
        {
            bool Result = false;
            if (List.Count == Count)
            {
                for (int I = 0; I < Count; I++)
                {
                    if (!object.Equals(this[I], List[I]))
                    {
                        return Result;
                    }
                }
                Result = true;
            }
            return Result;
        }

        /// <summary>
        /// The entry is read with an `as` cast, so an entry that is not a MarshalByRefObject comes
        /// back as null instead of throwing.
        /// </summary>
        protected internal MarshalByRefObject Get(int Index)
        {
            return FList[Index] as MarshalByRefObject;
        }

        /// <summary>
        /// Every call builds a new TDesignObject, so two calls for the same index return different
        /// wrappers. To compare them, use IDesignObject.Equals, which compares the wrapped objects
        /// rather than the wrappers.
        /// </summary>
        protected internal IDesignObject GetDesignObject(int Index)
        {
            return new TDesignObject(Get(Index)) as IDesignObject;
        }

        protected internal int GetCount()
        {
            return FList.Count;
        }

        public TDesignerSelections() : base()
        {
            FList = new TList();
        }

        /// <summary>
        /// Chaining to this() creates FList before the loop calls Add. Entries are copied in index
        /// order, and the same object references are added, so the new selection shares its objects
        /// with the source.
        /// </summary>
        public TDesignerSelections([In] IDesignerSelections Selections, [In, DefaultParameterValue(false)] bool ACopy)
            : this()
        {
            for (int I = 0; I < Selections.Count; I++)
            {
                Add(Selections[I]);
            }
        }

        /// <summary>
        /// The Disposed_ flag ensures FList.Free runs at most once. Later calls to Dispose do
        /// nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FList.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(Meta Self) => TObjectHelper.ClassName((_TClass)Self);

        public static bool ClassNameIs(Meta Self, [In] string Name) => TObjectHelper.ClassNameIs((_TClass)Self, Name);

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(Meta Self) => TObjectHelper.ClassParent((_TClass)Self);

        public static Type ClassInfo(Meta Self) => TObjectHelper.ClassInfo((_TClass)Self);

        public static bool InheritsFrom(Meta Self, _TClass AClass) => TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        public static MemberInfo MethodAddress(Meta Self, [In] string AName) => TObjectHelper.MethodAddress((_TClass)Self, AName);
        public static string MethodName(Meta Self, MemberInfo ACode) => TObjectHelper.MethodName((_TClass)Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TDesignerSelections()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Both the indexer and Count go through Get and GetCount. The explicit IDesignerSelections
        /// members below forward to the same methods, so callers see the same results either way.
        /// </summary>
        [IndexerName("Items")]
        protected internal MarshalByRefObject this[int Index] { get { return Get(Index); } }

        protected internal int Count { get { return GetCount(); } }

        int IDesignerSelections.Add(MarshalByRefObject Item)
        {
            return Add(Item);
        }

        bool IDesignerSelections.Equals([In] IDesignerSelections List)
        {
            return Equals(List);
        }

        MarshalByRefObject IDesignerSelections.this[int Index]
        {
            get { return Get(Index); }
        }

        IDesignObject IDesignerSelections.GetDesignObject(int Index)
        {
            return GetDesignObject(Index);
        }

        int IDesignerSelections.Count
        {
            get { return GetCount(); }
        }

        /// <summary>
        /// Becomes true on the first Dispose and stops any later Dispose from freeing FList again.
        /// </summary>
        protected internal bool Disposed_;
    }

    internal partial class TDesignObject : IDesignObject, IDesignPersistent
    {
        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(Meta Self) => TObjectHelper.ClassName((_TClass)Self);

        public static bool ClassNameIs(Meta Self, [In] string Name) => TObjectHelper.ClassNameIs((_TClass)Self, Name);

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(Meta Self) => TObjectHelper.ClassParent((_TClass)Self);

        public static Type ClassInfo(Meta Self) => TObjectHelper.ClassInfo((_TClass)Self);

        public static bool InheritsFrom(Meta Self, _TClass AClass) => TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        public static MemberInfo MethodAddress(Meta Self, [In] string AName) => TObjectHelper.MethodAddress((_TClass)Self, AName);
        public static string MethodName(Meta Self, MemberInfo ACode) => TObjectHelper.MethodName((_TClass)Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TDesignObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Compares the argument with the wrapped object itself using object.Equals. It does not
        /// unwrap a design object passed as the argument.
        /// </summary>
        protected internal bool Equals(object Obj)
        {
            return object.Equals(Obj, FPersistent);
        }

        /// <summary>
        /// If the other design object does not support IDesignPersistent, the result is false.
        /// Otherwise the two underlying objects are compared, so two separate wrappers around the
        /// same object count as equal.
        /// </summary>
        protected internal bool Equals([In] IDesignObject ADesignObject)
        {
            return Elrevia.Vcl.Units.SysUtils.Supports(ADesignObject, typeof(IDesignPersistent).TypeHandle, out object DesignPersistent) && object.Equals((DesignPersistent as IDesignPersistent).Persistent, FPersistent);
        }

        /// <summary>
        /// Takes the name of the wrapped object's runtime class, not a name stored on the wrapper.
        /// </summary>
        protected internal string GetClassName()
        {
            return TObjectHelper.ClassName(TObjectHelper.ClassType(FPersistent));
        }

        protected internal IClass GetClassType()
        {
            // Builds a new class wrapper on every call, so the result should be compared by class
            // name rather than by reference.
            return new TClassWrapper(TObjectHelper.ClassType(FPersistent)) as IClass;
        }

        /// <summary>
        /// Only a Component has a position in its owner's list. Any other object reports -1.
        /// </summary>
        protected internal int GetComponentIndex()
        {
            if (GetIsComponent())
                return TComponentHelper.get_ComponentIndex(FPersistent as Component);
            else
                return -1;
        }

        /// <summary>
        /// A Component reports its Name. For any other object the class name is used instead, so
        /// the result is never left empty because the object lacks a Name.
        /// </summary>
        protected internal string GetComponentName()
        {
            if (GetIsComponent())
                return TComponentHelper.get_Name(FPersistent as Component);
            else
                return GetClassName();
        }

        protected internal bool GetIsComponent()
        {
            return FPersistent is Component;
        }

        protected internal string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(FPersistent);
        }

        protected internal MarshalByRefObject GetPersistent()
        {
            return FPersistent;
        }

        /// <summary>
        /// Stores the object to wrap. Every query in this class reads FPersistent, and the
        /// constructor does not check it for null.
        /// </summary>
        public TDesignObject(MarshalByRefObject APersistent) { FPersistent = APersistent; }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        MarshalByRefObject IDesignPersistent.Persistent
        {
            get { return GetPersistent(); }
        }

        bool IDesignObject.Equals(object Obj)
        {
            return Equals(Obj);
        }

        bool IDesignObject.Equals([In] IDesignObject ADesignObject)
        {
            return Equals(ADesignObject);
        }

        string IDesignObject.ClassName
        {
            get { return GetClassName(); }
        }

        IClass IDesignObject.ClassType
        {
            get { return GetClassType(); }
        }

        int IDesignObject.ComponentIndex
        {
            get { return GetComponentIndex(); }
        }

        string IDesignObject.ComponentName
        {
            get { return GetComponentName(); }
        }

        bool IDesignObject.IsComponent
        {
            get { return GetIsComponent(); }
        }

        string IDesignObject.NamePath
        {
            get { return GetNamePath(); }
        }
        /// <summary>
        /// The wrapped object. It is set only by the constructor and returned unchanged through
        /// IDesignPersistent.Persistent.
        /// </summary>
        internal MarshalByRefObject FPersistent;
    }

    internal partial class TClassWrapper : IClass
    {
        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(Meta Self) => TObjectHelper.ClassName((_TClass)Self);
        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(Meta Self) => TObjectHelper.ClassParent((_TClass)Self);

        public static Type ClassInfo(Meta Self) => TObjectHelper.ClassInfo((_TClass)Self);

        public static bool InheritsFrom(Meta Self, _TClass AClass) => TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        public static MemberInfo MethodAddress(Meta Self, [In] string AName) => TObjectHelper.MethodAddress((_TClass)Self, AName);
        public static string MethodName(Meta Self, MemberInfo ACode) => TObjectHelper.MethodName((_TClass)Self, ACode);

        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TClassWrapper()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Checks the name of the stored class reference, not the runtime class of this wrapper.
        /// </summary>
        protected internal bool ClassNameIs([In] string AClassName)
        {
            return TObjectHelper.ClassNameIs(FObjectClass, AClassName);
        }

        protected internal string GetClassName()
        {
            return TObjectHelper.ClassName(FObjectClass);
        }

        /// <summary>
        /// Returns null at the root of the class chain. Otherwise it wraps the parent in a new
        /// TClassWrapper, so a caller can walk to the root by reading ClassParent until it gets
        /// null.
        /// </summary>
        protected internal IClass GetClassParent()
        {
            if (TObjectHelper.ClassParent(FObjectClass) != null)
                return new TClassWrapper(TObjectHelper.ClassParent(FObjectClass)) as IClass;
            else
                return null;
        }

        /// <summary>
        /// Stores the class reference that every IClass query on this wrapper reads.
        /// </summary>
        public TClassWrapper([TAliasType(typeof(TClass))] _TClass AClass) { FObjectClass = AClass; }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        bool IClass.ClassNameIs(string AClassName)
        {
            return ClassNameIs(AClassName);
        }

        string IClass.ClassName
        {
            get { return GetClassName(); }
        }

        IClass IClass.ClassParent
        {
            get { return GetClassParent(); }
        }

        /// <summary>
        /// The wrapped class reference, set once by the constructor.
        /// </summary>
        private _TClass FObjectClass;
    }

    public abstract partial class TDragTarget
    {
        /// <summary>
        /// Subclasses decide whether a drop is accepted during the drag through DragOver, and carry
        /// out the drop in DragDrop.
        /// </summary>
        public abstract bool DragOver([In] object Target, [In] object Source, int X, int Y, TDragState State);
        public abstract void DragDrop([In] object Target, [In] object Source, int X, int Y);

        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType() => TObjectHelper.ClassType(this);

        public static string ClassName(cc Self) => TObjectHelper.ClassName((_TClass)Self);

        public static bool ClassNameIs(cc Self, [In] string Name) => TObjectHelper.ClassNameIs((_TClass)Self, Name);

        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(cc Self) => TObjectHelper.ClassParent((_TClass)Self);

        public static Type ClassInfo(cc Self) => TObjectHelper.ClassInfo((_TClass)Self);

        public static bool InheritsFrom(cc Self, _TClass AClass) => TObjectHelper.InheritsFrom((_TClass)Self, AClass);
        public static MemberInfo MethodAddress(cc Self, [In] string AName) => TObjectHelper.MethodAddress((_TClass)Self, AName);
        public static string MethodName(cc Self, MemberInfo ACode) => TObjectHelper.MethodName((_TClass)Self, ACode);

        /// <summary>
        /// A read-only property that returns the designer given to the constructor.
        /// BrowsableAttribute(false) keeps it out of property browsers.
        /// </summary>
        [BrowsableAttribute(false)]
        public IDesigner Designer
        {
            get
            {
                return FDesigner;
            }
        }
        public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TDragTarget()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>
        /// Stores the designer so subclasses can reach it through the Designer property.
        /// </summary>
        public TDragTarget([In] IDesigner ADesigner) { FDesigner = ADesigner; }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
        internal IDesigner FDesigner;
    }

    /// <summary>
    /// GetOriginalType returns the nested cc type of TDragTarget, which this alias class stands
    /// for.
    /// </summary>
    public class TDragTargetClass : TAliasTypeBase
    {
        public Type GetOriginalType() => typeof(TDragTarget.cc);
    }
}
