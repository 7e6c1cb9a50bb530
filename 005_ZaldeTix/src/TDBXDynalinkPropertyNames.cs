/*
 * Holds constant property-name keys for the dynalink driver and a set of object-style members that
 * all forward to TObjectHelper. The instance members pass this; the static ones take the object as
 * an explicit Self argument of type ho.
 */
using Elrevia.Delphi;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXDynalink")]
	public partial class TDBXDynalinkPropertyNames
	{
		/// <summary>
		/// Every key's value is spelled the same as its constant's name, so a lookup by the literal
		/// string and a lookup by the constant match.
		/// </summary>
		public const System.String BlobSize = "BlobSize";
		public const System.String ErrorResourceFile = "ErrorResourceFile";
		public const System.String LocaleCode = "LocaleCode";
		public const System.String Compressed = "Compressed";
		public const System.String Encrypted = "Encrypted";
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType() 
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// The static forwarding methods here carry TMethod(4) and take Self explicitly rather than
		/// using this.
		/// </summary>
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ho Self) 
		{
			return TObjectHelper.ClassParent(Self);
		}
		public void Free() 
		{
			TObjectHelper.Free(this);
		}
		[TMethod(4)] public static String ClassName(ho Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4)] public static Boolean ClassNameIs(ho Self, [In] String Name) 
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4)] public static Type ClassInfo(ho Self) 
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)] public static Boolean InheritsFrom(ho Self, ClassReference AClass) 
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4)] public static MemberInfo MethodAddress(ho Self, [In] String AName) 
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4)] public static String MethodName(ho Self, MemberInfo ACode) 
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] String AName) 
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Message is passed by reference, so the helper may replace it.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the DBXDynalink unit's static setup to run before any member here is used.
		/// </summary>
		static TDBXDynalinkPropertyNames()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXDynalink).TypeHandle);
		}
	}
}
