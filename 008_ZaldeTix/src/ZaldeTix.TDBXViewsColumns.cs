using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
	/// <summary>
	/// <para>
	///   Defines the column names of the view metadata collection.</para>
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public class TDBXViewsColumns : System.Object
	{
		///<summary>
		/// <para>
		///   Get <c>CatalogName</c> column from <see cref="TDBXViewsColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const string CatalogName = @"CatalogName";
		///<summary>
		/// <para>
		///   Get <c>SchemaName</c> column from <see cref="TDBXViewsColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const string SchemaName = @"SchemaName";
		///<summary>
		/// <para>
		///   Get <c>ViewName</c> column from <see cref="TDBXViewsColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const string ViewName = @"ViewName";
		///<summary>
		/// <para>
		///   Get <c>Definition</c> column from <see cref="TDBXViewsColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const string Definition = @"Definition";
		///<remarks>
		/// Calls destructor
		///</remarks>
		public void Free()
        {
			// Frees through the shared helper; CatalogName, SchemaName, ViewName and Definition
			// are constants and need no instance.
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
        {
			return TObjectHelper.ClassType(this);
		}
		[TMethodAttribute(4)]
		public static string ClassName(Elrevia.Delphi.ClassReference Self)
        {
			// Self is the class asked about, because class methods are exposed as statics taking a
			// type argument.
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
			// Answers whether Self derives from AClass, using the same helper as the matching
			// TDBXViewsIndex class.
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
			// Looks up a named field through the helper; the names declared here are constants
			// matching TDBXViewsIndex positions 0 to 3.
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
        {
			// Message is a ref parameter so the helper can hand back a changed message.
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXViewsColumns()
        {
            // Runs the DBXMetaDataNames unit initializer before this class is first used, so
            // shared unit setup always precedes access to the view column names.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
    }
}
