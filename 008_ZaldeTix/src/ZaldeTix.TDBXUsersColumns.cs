using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
	/// <summary>
	/// <para>
	///   Defines the column names of the user metadata collection.</para>
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public class TDBXUsersColumns : System.Object
	{
		///<summary>
		/// <para>
		///   Get <c>UserName</c> column from <see cref="TDBXUsersColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const string UserName = @"UserName";
		///<remarks>
		/// Calls destructor
		///</remarks>
		public void Free()
        {
			// Frees through the shared helper; UserName is a compile-time constant and remains
			// readable without any instance.
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(System.Type))]
		public System.Type ClassType()
        {
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(DispatchKinds.dkClassMethod)]
		public static string ClassName(System.Type Self)
        {
			// Self stands for the class itself, because this class method is exposed as a static
			// member taking its type.
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(DispatchKinds.dkClassMethod)]
		public static bool ClassNameIs(System.Type Self, [In] string Name)
        {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(DispatchKinds.dkClassMethod)]
		[return: TAliasTypeAttribute(typeof(System.Type))]
		public static System.Type ClassParent(System.Type Self)
        {
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(DispatchKinds.dkClassMethod)]
		public static System.Type ClassInfo(System.Type Self)
        {
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(DispatchKinds.dkClassMethod)]
		public static bool InheritsFrom(System.Type Self, System.Type AClass)
        {
			// Returns whether Self derives from AClass, using the same helper as every other
			// metadata-name class.
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(DispatchKinds.dkClassMethod)]
		public static MemberInfo MethodAddress(System.Type Self, [In] string AName)
        {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(DispatchKinds.dkClassMethod)]
		public static string MethodName(System.Type Self, MemberInfo ACode)
        {
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
        {
			// Field lookup by name goes through the helper; the only declared member here is the
			// UserName constant.
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
        {
			// Message is a ref parameter so the helper can replace the message seen by the caller.
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXUsersColumns()
        {
            // Runs the DBXMetaDataNames unit initializer first, so reading this class cannot
            // observe the unit before its setup has run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
    }
}
