/*
 * Holds the name of the single column in the user metadata collection as a string constant. Its
 * instance and class-level members each forward to TObjectHelper, passing either this object or a
 * given class reference. The static constructor forces the ZaldeTix.Units.DBXMetaDataNames type
 * initializer to run, so that unit's static setup is done before this type is used at run time.
 */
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
			TObjectHelper.Free(this);
		}
		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
        {
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// Class-level methods take the class reference as an explicit Self argument instead of an
		/// instance, so they can be called without creating an object.
		/// </summary>
		[TMethodAttribute(4)]
		public static string ClassName(Elrevia.Delphi.ClassReference Self)
        {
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
		/// <summary>
		/// Looks up the field by the given name on this instance through TObjectHelper. The result
		/// is typed as object, so callers must cast it.
		/// </summary>
		public object FieldAddress([In] string AName)
        {
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
        {
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXUsersColumns()
        {
            // RunClassConstructor runs a type initializer at most once, so repeating this call in
            // each sibling class costs nothing after the first run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
    }
}
