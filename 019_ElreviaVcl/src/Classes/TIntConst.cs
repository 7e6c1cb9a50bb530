/*
 * Holds an integer type together with two delegates of types TIdentToInt and TIntToIdent, set once
 * by the constructor and exposed as public fields. The other members give object-style operations
 * by forwarding each call to TObjectHelper, passing either this instance or a given class
 * reference. Loading the class first runs the Unit type's static initializer.
 */
namespace Elrevia.Vcl.Classes
{
	using System;
	using System.Runtime;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;

	internal partial class TIntConst
	{
		public Type IntegerType;
		public TIdentToInt IdentToInt;
		public TIntToIdent IntToIdent;
		/// <summary>
		/// Stores the arguments as given with no checks, so null values are kept as they are.
		/// </summary>
		public TIntConst(Type AIntegerType, TIdentToInt AIdentToInt, TIntToIdent AIntToIdent)
		{
			IntegerType = AIntegerType;
			IdentToInt = AIdentToInt;
			IntToIdent = AIntToIdent;
		}
		public void Free()
		{
			// Freeing is left entirely to TObjectHelper, and nothing here clears the three fields.
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Static members take the class reference as Self instead of an instance, so they can be
		/// called without an object.
		/// </summary>
		public static System.String ClassName(Elrevia.Delphi.ClassReference Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		public static System.Boolean ClassNameIs(Elrevia.Delphi.ClassReference Self, [In] System.String Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(Elrevia.Delphi.ClassReference Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		public static Type ClassInfo(Elrevia.Delphi.ClassReference Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		public static System.Boolean InheritsFrom(Elrevia.Delphi.ClassReference Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, [In] System.String AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		public static System.String MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] System.String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Message is passed by ref, so any change TObjectHelper makes to it is seen by the caller.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs Unit's static constructor before any TIntConst member is used; RunClassConstructor
		/// does nothing if that constructor has already run.
		/// </summary>
		static TIntConst()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
