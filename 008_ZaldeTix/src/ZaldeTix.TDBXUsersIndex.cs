using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
	/// <summary>
	/// <para>
	///   Defines the column ordinals of the user metadata collection described by
	///   <see cref="TDBXUsersColumns"/>.</para>
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public class TDBXUsersIndex : System.Object
	{
		///<summary>
		/// <para>
		///   Get <c>UserName</c> column by 0 index from <see cref="TDBXUsersColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const byte UserName = 0;
		///<summary>
		/// <para>
		///   The last <see cref="TDBXUsersIndex"/> value in enumeration.
		/// </para>
		///</summary>
		public const byte Last = UserName;
		///<remarks>
		/// Calls destructor
		///</remarks>
		public void Free()
        {
			// Frees through the shared helper; the ordinal constants need no instance, so they can
			// still be read after this call.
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
			// Self is the class being queried, passed explicitly because class methods become
			// static members taking a type.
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
			// Checks whether Self inherits from AClass through the helper, the same way as in the
			// column-name classes.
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
			// Looks up a field by name on this instance; Last equals UserName, 0, so a user row
			// has exactly one column.
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
        {
			// Message is by reference so the helper may return an altered message to the caller.
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXUsersIndex()
        {
            // Initializes the DBXMetaDataNames unit class before any static use of this type,
            // matching the other metadata-name classes.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
    }
}
