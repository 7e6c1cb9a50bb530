using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
	/// <summary>
	/// <para>
	///   Defines the column ordinals of the view metadata collection described by
	///   <see cref="TDBXViewsColumns"/>.</para>
	/// </summary>
	[TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public class TDBXViewsIndex : System.Object
	{
		///<summary>
		/// <para>
		///   Get <c>CatalogName</c> column from <see cref="TDBXViewsColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const byte CatalogName = 0;
		///<summary>
		/// <para>
		///   Get <c>SchemaName</c> column from <see cref="TDBXViewsColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const byte SchemaName = 1;
		///<summary>
		/// <para>
		///   Get <c>ViewName</c> column from <see cref="TDBXViewsColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const byte ViewName = 2;
		///<summary>
		/// <para>
		///   Get <c>Definition</c> column from <see cref="TDBXViewsColumns"/> data set for current row.
		/// </para>
		///</summary>
		public const byte Definition = 3;
		///<summary>
		/// <para>
		///   The last <see cref="TDBXViewsIndex"/> value in enumeration.
		/// </para>
		///</summary>
		public const byte Last = Definition;
		///<remarks>
		/// Calls destructor
		///</remarks>
		public void Free()
        {
			// Frees via the shared helper; Last is Definition, 3, so a view row has 4 columns:
			// positions 0 to 3.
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
			// Self is the queried class, passed in because class methods map to static members.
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
			// Checks inheritance of Self from AClass with the same helper used across the
			// metadata-name classes.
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
			// Looks up a named field through the helper; every position here must match the column
			// order named in TDBXViewsColumns.
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
        {
			// Message is by reference so the helper can return a changed message.
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXViewsIndex()
        {
            // Forces the DBXMetaDataNames unit class to initialize first, so unit setup runs
            // whichever of the view classes is used first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
    }
}
