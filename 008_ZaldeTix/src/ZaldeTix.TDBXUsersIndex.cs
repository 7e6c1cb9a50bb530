/*
 * Gives the zero-based ordinal of the one column in the user metadata collection, matching the
 * name in TDBXUsersColumns, so a row value can be read by position instead of by name. Last equals
 * the highest ordinal, here 0, so a loop from 0 through Last inclusive visits exactly one column.
 * The remaining members forward to TObjectHelper, and the static constructor first runs the
 * DBXMetaDataNames type initializer.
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
			TObjectHelper.Free(this);
		}
		/// <summary>
		/// Returns this instance's class reference, which can then be passed as Self to the static
		/// class-level methods below.
		/// </summary>
		[return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
        {
			return TObjectHelper.ClassType(this);
		}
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
		/// <summary>
		/// Delegates the ancestry test between Self and AClass to TObjectHelper, passing both
		/// references unchanged.
		/// </summary>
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
		public object FieldAddress([In] string AName)
        {
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Message is passed by reference, so TObjectHelper.Dispatch can replace the caller's
		/// object.
		/// </summary>
		public void Dispatch(ref object Message)
        {
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDBXUsersIndex()
        {
            // Since UserName and Last are const, their values are compiled into calling code, and
            // reading them does not run this initializer. It runs only when code touches the class
            // itself at run time, such as by creating an instance or calling a static method.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
		}
    }
}
