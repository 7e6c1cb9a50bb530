/*
 * Holds three small helper classes whose instance and class-level TObject members all forward to
 * TObjectHelper. TPropFixup records a pending object-property assignment: the target instance, its
 * root component, the property member and a name. Callers can split a dotted name with
 * MakeGlobalReference and later call ResolveReference to assign the found object through
 * TypInfo.SetObjectProp. TComponentNameComparer orders components by comparing their names with
 * SysUtils.CompareText. TIntConst pairs an integer Type with a delegate for each direction of
 * identifier-to-integer conversion, and each class's static constructor first runs the class
 * constructor of Units.Classes.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	
	/// <summary>
	/// Data for one deferred object-property assignment; fields are public and set only by the
	/// constructor or rewritten by MakeGlobalReference.
	/// </summary>
	internal class TPropFixup
	{
		/// <summary>
		/// Object whose property ResolveReference sets, together with FPropInfo.
		/// </summary>
		public MarshalByRefObject FInstance;
		
		public Component FInstanceRoot;
		
		public MemberInfo FPropInfo;
		
		/// <summary>
		/// Starts as given; after a successful MakeGlobalReference it holds the part of FName
		/// before the first dot.
		/// </summary>
		public string FRootName;
		
		public string FName;
		
		/// <summary>
		/// Forces the Units.Classes class constructor to run before this type is used, so any
		/// static state it sets up already exists; the runtime does not rerun it if it has already
		/// run.
		/// </summary>
		static TPropFixup()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		
		public TPropFixup(MarshalByRefObject Instance, Component InstanceRoot, MemberInfo PropInfo, [In] string RootName, [In] string Name)
		{
			this.FInstance = Instance;
			this.FInstanceRoot = InstanceRoot;
			this.FPropInfo = PropInfo;
			this.FRootName = RootName;
			this.FName = Name;
		}
		
		/// <summary>
		/// Splits FName at its first dot, e.g. "Form1.Button1" finds the dot at i = 6, sets
		/// FRootName = Copy(FName, 1, 5) = "Form1" and FName = "Button1", and returns true; with no
		/// dot, or a null or empty FName, both fields stay unchanged and the result is false.
		/// </summary>
		public bool MakeGlobalReference()
		{
			int i;
			bool Result = false;
			// The index i is 1-based, hence FName[i - 1]; a null FName counts as length 0, and the
			// length test is checked first so the character read never passes the end.
			for (i = 1; i <= ((this.FName != null ) ? (this.FName.Length) : (0)) && this.FName[i - 1] != '.'; i++)
			{
			}
			// i still within the length means the loop stopped on a dot rather than running off
			// the end at length + 1.
			if (i <= ((this.FName != null ) ? (this.FName.Length) : (0)))
			{
				this.FRootName = Elrevia.Delphi.Units.System.Copy(this.FName, 1, i - 1);
				// Starts just after the dot; the Int32.MaxValue count asks Copy for the remainder
				// of the string.
				this.FName = Elrevia.Delphi.Units.System.Copy(this.FName, i + 1, Int32.MaxValue);
				Result = true;
			}
			return Result;
		}
		
		/// <summary>
		/// Virtual so a subclass can resolve the fixup another way; the base version assigns
		/// Reference to FPropInfo on FInstance.
		/// </summary>
		public virtual void ResolveReference(Object Reference)
		{
			Elrevia.Vcl.Units.TypInfo.SetObjectProp(this.FInstance, this.FPropInfo, Reference, true);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public TClass ClassType()
		{
			TClass Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		/// <summary>
		/// Typed class reference used as the Self parameter of the static class-level members
		/// below.
		/// </summary>
		public class TPropFixupClass : TClass
		{
		}
		
		public static string ClassName(TPropFixupClass Self)
		{
			string Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		public static bool ClassNameIs(TPropFixupClass Self, [In] string Name)
		{
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		public static TClass ClassParent(TPropFixupClass Self)
		{
			TClass Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		public static Type ClassInfo(TPropFixupClass Self)
		{
			Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		public static bool InheritsFrom(TPropFixupClass Self, TClass AClass)
		{
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		public static MemberInfo MethodAddress(TPropFixupClass Self, [In] string AName)
		{
			MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		public static string MethodName(TPropFixupClass Self, MemberInfo ACode)
		{
			string Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		public Object FieldAddress([In] string AName)
		{
			Object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
	/// <summary>
	/// IComparer for sorting or searching collections of components by name.
	/// </summary>
	internal class TComponentNameComparer : System.Collections.IComparer
	{
		static TComponentNameComparer()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		
		public TComponentNameComparer()
		{
		}
		
		public int Compare(Object Item1, Object Item2)
		{
			// Each item is cast with "as", so an item that is not a Component reaches get_Name as
			// null; the result's sign is whatever CompareText returns for the two names.
			int Result = Elrevia.Vcl.Units.SysUtils.CompareText(TComponentHelper.get_Name(Item1 as Component), TComponentHelper.get_Name(Item2 as Component));
			return Result;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public TClass ClassType()
		{
			TClass Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		public class TComponentNameComparerClass : TClass
		{
		}
		
		public static string ClassName(TComponentNameComparerClass Self)
		{
			string Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		public static bool ClassNameIs(TComponentNameComparerClass Self, [In] string Name)
		{
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		public static TClass ClassParent(TComponentNameComparerClass Self)
		{
			TClass Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		public static Type ClassInfo(TComponentNameComparerClass Self)
		{
			Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		public static bool InheritsFrom(TComponentNameComparerClass Self, TClass AClass)
		{
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		public static MemberInfo MethodAddress(TComponentNameComparerClass Self, [In] string AName)
		{
			MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		public static string MethodName(TComponentNameComparerClass Self, MemberInfo ACode)
		{
			string Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		public Object FieldAddress([In] string AName)
		{
			Object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
	/// <summary>
	/// Links an integer type to its pair of conversion delegates; holds no logic of its own.
	/// </summary>
	internal class TIntConst
	{
		public Type IntegerType;
		
		public TIdentToInt IdentToInt;
		
		public TIntToIdent IntToIdent;
		
		static TIntConst()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
		}
		
		/// <summary>
		/// Stores the three arguments as given, without null checks.
		/// </summary>
		public TIntConst(Type AIntegerType, TIdentToInt AIdentToInt, TIntToIdent AIntToIdent)
		{
			this.IntegerType = AIntegerType;
			this.IdentToInt = AIdentToInt;
			this.IntToIdent = AIntToIdent;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public TClass ClassType()
		{
			TClass Result = TObjectHelper.ClassType(this);
			return Result;
		}
		
		public class TIntConstClass : TClass
		{
		}
		
		public static string ClassName(TIntConstClass Self)
		{
			string Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		
		public static bool ClassNameIs(TIntConstClass Self, [In] string Name)
		{
			bool Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		
		public static TClass ClassParent(TIntConstClass Self)
		{
			TClass Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		
		public static Type ClassInfo(TIntConstClass Self)
		{
			Type Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		
		public static bool InheritsFrom(TIntConstClass Self, TClass AClass)
		{
			bool Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		
		public static MemberInfo MethodAddress(TIntConstClass Self, [In] string AName)
		{
			MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		
		public static string MethodName(TIntConstClass Self, MemberInfo ACode)
		{
			string Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		
		public Object FieldAddress([In] string AName)
		{
			Object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
	
}
