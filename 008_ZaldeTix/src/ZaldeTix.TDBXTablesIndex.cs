using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
	/// <summary>
	/// <para>
	///   Defines the column ordinals of the table metadata collection described by
	///   <see cref="TDBXTablesColumns"/>.</para>
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public class TDBXTablesIndex : System.Object
	{
		///<summary>
		/// <para>
		///   Get <c>CatalogName</c> column from <see cref="TDBXTablesColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const byte CatalogName = 0;
		///<summary>
		/// <para>
		///   Get <c>SchemaName</c> column from <see cref="TDBXTablesColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const byte SchemaName = 1;
		///<summary>
		/// <para>
		///   Get <c>TableName</c> column from <see cref="TDBXTablesColumns"/> data set for currentrow.
		/// </para>
		///</summary>
		public const byte TableName = 2;
		///<summary>
		/// <para>
		///   Get <c>TableType</c> column from <see cref="TDBXTablesColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const byte TableType = 3;
		///<summary>
		/// <para>
		///   The last <see cref="TDBXTablesIndex"/> value in enumeration.
		/// </para>
		///</summary>
		public const byte Last = TableType;
		///<remarks>
		/// Calls destructor
		///</remarks>
		public void Free()
        {
			// Delegates to the shared object helper, so every metadata-name class frees itself the
			// same way; the constants stay usable after this call because they need no instance.
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
        {
			// Returns the runtime type of this instance through the helper rather than GetType,
			// keeping the call shape the same as the other class methods.
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4)]
		public static string ClassName(Elrevia.Delphi.ClassReference Self)
        {
			// Self is the class being asked about, passed explicitly because this is a class
			// method exposed as a static member.
			return TObjectHelper.ClassName(Self);
		}
		[TMethodAttribute(4)]
		public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, [In] string Name)
        {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethodAttribute(4)]
		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self)
        {
			return TObjectHelper.ClassParent(Self);
		}
		[TMethodAttribute(4)]
		public static System.Type ClassInfo(Elrevia.Delphi.ClassReference Self)
        {
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethodAttribute(4)]
		public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass)
        {
			// Compares Self against AClass through the helper; callers pass
			// typeof(TDBXTablesIndex) as Self.
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethodAttribute(4)]
		public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, [In] string AName)
        {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethodAttribute(4)]
		public static string MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode)
        {
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
        {
			// Looks up a field by name on this instance; the index class declares only constants,
			// so lookups depend on what the helper counts as a field.
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
        {
			// Message is passed by reference so the helper can hand a changed message back to the
			// caller.
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXTablesIndex()
        {
            // Forces the DBXMetaDataNames unit class to initialize before any static member of
            // this type is used, so unit-level setup runs first whichever class is touched first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
    }
}
