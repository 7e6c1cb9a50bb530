/*
 * Keeps a registered persistent class reference together with its assembly-qualified type name.
 * The constructor that takes a class records both. GetClassRef rebuilds the reference from the
 * stored name through Type.GetType and GetMetaFromHandle when the reference is null, and caches
 * the result. SetClassRef throws EFilerError when a non-null reference replaces another non-null
 * one. ClassRefValid tells whether a reference is held without doing that lookup, and the other
 * members forward to TObjectHelper.
 */
#region Uses

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

#endregion

using type_TRegClassEntry = Elrevia.Delphi.ClassReference;
using TClass = Elrevia.Delphi.ClassReference;
namespace Elrevia.Vcl.Classes
{
	internal partial class TRegClassEntry
	{
	    /// <summary>
	    /// Holds the assembly-qualified type name so the class reference can be recovered later by looking the
	    /// type up again when _classRef is null.
	    /// </summary>
	    string _className;

		public TRegClassEntry([TAliasType(typeof(TPersistentClass))] TClass AClassRef)
		{
		    _classRef = AClassRef;
		    // Takes the name from the persistent class the metaclass object stands for.
		    _className = TObjectHelper.ClassInfo(_classRef).AssemblyQualifiedName;
		}

		/// <summary>
		/// With no class given, _className stays null, so the name-based lookup in GetClassRef has
		/// nothing to resolve until a reference is set.
		/// </summary>
		public TRegClassEntry()
		{
		}

		/// <summary>
		/// Looks only at the cached field; unlike GetClassRef it never resolves the type name.
		/// </summary>
		public bool ClassRefValid()
		{
			return _classRef != null;
		}

		[return: TAliasType(typeof(TPersistentClass))]
		public TClass GetClassRef()
		{
		    // The lookup runs only while no reference is held; its result is stored in _classRef,
		    // so later calls return it directly.
		    if (_classRef == null)
				_classRef = Elrevia.Delphi.Units.System.GetMetaFromHandle(Type.GetType(_className, false).TypeHandle);
			return _classRef;
		}

		public void SetClassRef([TAliasType(typeof(TPersistentClass))] TClass Value)
		{
			// Clearing with null always succeeds, and a non-null value is accepted only into an
			// empty entry; setting A then B throws, while A, then null, then B succeeds.
			if ((Value != null) && (_classRef != null))
				throw new EFilerError(string.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SDuplicateClass"), new object[] { TObjectHelper.ClassName(Value) }));
            _classRef = Value;
		}

		public void  Free()
		{
			TObjectHelper.Free((object)(this));
		}

		[return: TAliasType(typeof(TClass))]
		public TClass  ClassType()
		{
			return TObjectHelper.ClassType((object)(this));
		}

		public static string  ClassName(type_TRegClassEntry Self)
		{
			return TObjectHelper.ClassName((TClass) Self);
		}

		public static bool  ClassNameIs(type_TRegClassEntry Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClass) Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static TClass  ClassParent(type_TRegClassEntry Self)
		{
			return TObjectHelper.ClassParent((TClass) Self);
		}

		public static Type  ClassInfo(type_TRegClassEntry Self)
		{
			return TObjectHelper.ClassInfo((TClass) Self);
		}

		public static bool  InheritsFrom(type_TRegClassEntry Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom((TClass) Self, AClass);
		}

		public static MemberInfo  MethodAddress(type_TRegClassEntry Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((TClass) Self, AName);
		}

		public static string  MethodName(type_TRegClassEntry Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClass) Self, ACode);
		}

		public object  FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress((object)(this), AName);
		}

		public void  Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch((object)(this), ref Message);
		}
	}
}
