/*
 * Defines a message base class whose type-conversion methods all reject conversion by throwing,
 * while its remaining members hand object-introspection work to TObjectHelper. The introspection
 * work covers class name, parent, inheritance test, method and field lookup, freeing and message
 * dispatch. Instance members pass this to the helper, and static members take a TMessageBase.cz
 * value as Self. The static constructor makes sure the Messages unit type has been initialised
 * before this class is first used.
 */
using System;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Messages")]
	public class TMessageBase
	{
		protected internal void Invalid()
		{
			// The message text is loaded from the SysConst resource keyed SInvalidTypeConversion,
			// so every caller of Invalid leaves by exception and never returns normally.
			throw new System.Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.SysConst), "Elrevia.Vcl.SysConst:SInvalidTypeConversion"));
		}
		
		protected internal System.TypeCode GetTypeCode()
		{
			// This is the only conversion-related member that completes without throwing; it
			// always reports Object.
			System.TypeCode result = System.TypeCode.Object;
			return result;
		}
		
		protected internal bool ToBoolean(System.IFormatProvider Provider)
		{
			// Invalid always throws, so the assignment and return below are never reached. They
			// exist only because C# requires every path of a non-void method to return a value,
			// and the same pattern repeats in each To method that follows.
			Invalid();
			bool result = false;
			return result;
		}
		
		protected internal byte ToByte(System.IFormatProvider Provider)
		{
			Invalid();
			byte result = (byte)0;
			return result;
		}
		
		protected internal char ToChar(System.IFormatProvider Provider)
		{
			Invalid();
			char result = (char)0;
			return result;
		}
		
		protected internal System.DateTime ToDateTime(System.IFormatProvider Provider)
		{
			Invalid();
			System.DateTime result = default(System.DateTime);
			return result;
		}
		
		protected internal decimal ToDecimal(System.IFormatProvider Provider)
		{
			Invalid();
			decimal result = default(decimal);
			return result;
		}
		
		protected internal System.Double ToDouble(System.IFormatProvider Provider)
		{
			Invalid();
			System.Double result = 0;
			return result;
		}
		
		protected internal Int16 ToInt16(System.IFormatProvider Provider)
		{
			Invalid();
			Int16 result = 0;
			return result;
		}
		
		protected internal int ToInt32(System.IFormatProvider Provider)
		{
			Invalid();
			int result = 0;
			return result;
		}
		
		protected internal Int64 ToInt64(System.IFormatProvider Provider)
		{
			Invalid();
			Int64 result = 0;
			return result;
		}
		
		protected internal sbyte ToSByte(System.IFormatProvider Provider)
		{
			Invalid();
			sbyte result = (sbyte)0;
			return result;
		}
		
		protected internal System.Single ToSingle(System.IFormatProvider Provider)
		{
			Invalid();
			System.Single result = 0;
			return result;
		}
		
		protected internal string ToString(System.IFormatProvider Provider)
		{
			Invalid();
			string result = "";
			return result;
		}
		
		protected internal object ToType(System.Type ToType, System.IFormatProvider Provider)
		{
			// Neither the requested target type nor the provider is examined; the call fails the
			// same way for any input.
			Invalid();
			object result = null;
			return result;
		}
		
		protected internal UInt16 ToUInt16(System.IFormatProvider Provider)
		{
			Invalid();
			UInt16 result = (ushort)0;
			return result;
		}
		
		protected internal UInt32 ToUInt32(System.IFormatProvider Provider)
		{
			Invalid();
			UInt32 result = 0;
			return result;
		}
		
		protected internal UInt64 ToUInt64(System.IFormatProvider Provider)
		{
			Invalid();
			UInt64 result = 0;
			return result;
		}
		
		public void Free()
		{
			// Freeing is left entirely to the helper, which receives this instance.
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClassRef_TObject))]
		public Elrevia.Delphi.TClassRef_TObject ClassType()
		{
			Elrevia.Delphi.TClassRef_TObject result = Elrevia.Delphi.TObjectHelper.ClassType(this);
			return result;
		}
		
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodFlags.Static)]
		public static string ClassName(TMessageBase.cz Self)
		{
			// Self is passed through unchanged, so the name reported is whatever the helper
			// derives from that class reference.
			string result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
			return result;
		}
		
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodFlags.Static)]
		public static bool ClassNameIs(TMessageBase.cz Self, [System.Runtime.InteropServices.In] string Name)
		{
			// The comparison of Name against the class name is done inside the helper, so rules
			// such as case sensitivity are whatever it applies.
			bool result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}
		
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodFlags.Static)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.TClassRef_TObject))]
		public static Elrevia.Delphi.TClassRef_TObject ClassParent(TMessageBase.cz Self)
		{
			Elrevia.Delphi.TClassRef_TObject result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
			return result;
		}
		
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodFlags.Static)]
		public static System.Type ClassInfo(TMessageBase.cz Self)
		{
			System.Type result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
			return result;
		}
		
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodFlags.Static)]
		public static bool InheritsFrom(TMessageBase.cz Self, Elrevia.Delphi.TClassRef_TObject AClass)
		{
			bool result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}
		
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodFlags.Static)]
		public static System.Reflection.MemberInfo MethodAddress(TMessageBase.cz Self, [System.Runtime.InteropServices.In] string AName)
		{
			// The lookup is by name and yields reflection metadata (MemberInfo) rather than a raw
			// code address.
			System.Reflection.MemberInfo result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
			return result;
		}
		
		[Elrevia.Delphi.TMethod(Elrevia.Delphi.MethodFlags.Static)]
		public static string MethodName(TMessageBase.cz Self, System.Reflection.MemberInfo ACode)
		{
			// This is the reverse of MethodAddress: given a MemberInfo, the helper supplies its
			// name.
			string result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
			return result;
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			// Field lookup is per instance, so this is passed rather than a class reference.
			object result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
			return result;
		}
		
		public void Dispatch(ref object Message)
		{
			// Message is passed by reference, so any replacement value the helper stores in it is
			// seen by the caller.
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

        static TMessageBase()
        {
            // The runtime runs a type's class constructor at most once, so forcing it here is
            // harmless if the Messages unit was already initialised.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
        }
	}
	
}
