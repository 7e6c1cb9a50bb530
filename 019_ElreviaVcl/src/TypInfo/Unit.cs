/*
 * Maps .NET types onto the TypInfo unit's type kinds and reads and writes published properties
 * through reflection. KindOf classifies a type, GetProperties picks the published properties, and
 * GetPropInfo finds one by name, filtered by a kinds bit set in which each kind's bit is 1 shl its
 * ordinal. Most setters pass their value to SetVariantProp, which converts it to the property's
 * type before PropertyInfo.SetValue. SetMethodProp first offers the request to ProxyTypInfoSupport
 * when one is assigned. TTypeData works out a delegate type's Invoke signature once and derives
 * ordinal bounds from enum members or integer ranges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;

namespace Elrevia.Vcl.TypInfo
{
	/// <summary>
	/// The TypInfo unit's routines: run-time type information over reflection. A class's
	/// published properties are its public instance properties that are not Browsable(false);
	/// enums are enumerations (or sets when [Flags]), delegates methods.
	/// </summary>
	[TUnitName("Elrevia.Vcl.TypInfo")]
	public partial class Unit
	{
		public const string DotSep = ".";
		internal static readonly Hashtable FTypeDataCache = new Hashtable();
		/// <summary>
		/// When assigned, SetMethodProp asks it first, and a true return ends the call; left null,
		/// reflection alone does the work.
		/// </summary>
		public static IProxyTypInfoSupport ProxyTypInfoSupport;

		public static string DelphiTypeName(Type ATypeInfo)
		{
			return ATypeInfo.Name;
		}

		public static TTypeKind KindOf(Type ATypeInfo)
		{
			// Enums must be caught before the switch, because Type.GetTypeCode of an enum gives
			// its underlying integer code and the enum would otherwise come out as tkInteger.
			if (ATypeInfo.IsEnum)
				return ATypeInfo.IsDefined(typeof(FlagsAttribute), false) ? TTypeKind.tkSet : TTypeKind.tkEnumeration;
			switch (Type.GetTypeCode(ATypeInfo))
			{
				// Bool counts as an enumeration, matching GetEnumName and GetEnumValue, which
				// treat it as False (0) and True (1).
				case TypeCode.Boolean: return TTypeKind.tkEnumeration;
				case TypeCode.Char: return TTypeKind.tkWChar;
				case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
				case TypeCode.Int32: case TypeCode.UInt32: return TTypeKind.tkInteger;
				case TypeCode.Int64: case TypeCode.UInt64: return TTypeKind.tkInt64;
				case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: case TypeCode.DateTime: return TTypeKind.tkFloat;
				case TypeCode.String: return TTypeKind.tkWString;
			}
			// Only types with TypeCode.Object (or another code not listed) reach these checks;
			// value types not matched above fall to tkRecord, everything else to tkClass.
			if (ATypeInfo == typeof(object)) return TTypeKind.tkVariant;
			if (ATypeInfo == typeof(TDateTime)) return TTypeKind.tkFloat;
			if (typeof(Delegate).IsAssignableFrom(ATypeInfo)) return TTypeKind.tkMethod;
			if (ATypeInfo.IsInterface) return TTypeKind.tkInterface;
			if (ATypeInfo.IsArray) return TTypeKind.tkDynArray;
			if (ATypeInfo.IsValueType) return TTypeKind.tkRecord;
			return TTypeKind.tkClass;
		}

		public static Type UnderlyingRetTypeInfo(Type ATypeInfo)
		{
			// A by-reference type (a ref or out parameter's type) is reduced to its element type;
			// null is passed back unchanged.
			return ATypeInfo != null && ATypeInfo.IsByRef ? ATypeInfo.GetElementType() : ATypeInfo;
		}

		public static Type UnderlyingRetTypeInfo(Type ATypeInfo, ICustomAttributeProvider AProvider)
		{
			return UnderlyingRetTypeInfo(ATypeInfo);
		}

		/// <summary>
		/// The element enum of a set type (its TSetElementType attribute), else the set type.
		/// </summary>
		public static Type GetSetEnumType(Type ASetType)
		{
			object[] Attrs = ASetType.GetCustomAttributes(typeof(TSetElementTypeAttribute), false);
			return Attrs.Length > 0 ? ((TSetElementTypeAttribute) Attrs[0]).ElementType : ASetType;
		}

		public static List<MemberInfo> GetProperties(Type ATypeInfo)
		{
			List<MemberInfo> Result = new List<MemberInfo>();
			// Indexed properties and properties without a getter are skipped, and a property with
			// no Browsable attribute counts as browsable.
			foreach (PropertyInfo P in ATypeInfo.GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				if (P.GetIndexParameters().Length > 0 || !P.CanRead) continue;
				BrowsableAttribute B = (BrowsableAttribute) Attribute.GetCustomAttribute(P, typeof(BrowsableAttribute));
				if (B == null || B.Browsable) Result.Add(P);
			}
			return Result;
		}

		public static MemberInfo[] GetPropInfos(Type ATypeInfo)
		{
			return GetProperties(ATypeInfo).ToArray();
		}

		public static bool FindAttribute(Type ATypeInfo, ClassReference AAttributeClass, out Attribute AAttribute)
		{
			// Inherited attributes are searched too, and only the first one found is returned.
			object[] Attrs = ATypeInfo.GetCustomAttributes(TObjectHelper.ClassInfo(AAttributeClass), true);
			AAttribute = Attrs.Length > 0 ? (Attribute) Attrs[0] : null;
			return AAttribute != null;
		}

		public static void BadPropertyType(string PropName)
		{
			throw new EPropertyTypeInfoError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SInvalidPropertyType") + ": " + PropName);
		}

		/// <summary>
		/// The published property (or event) named PropName of AClass, whatever its case; null
		/// when there is none or its kind is not in AKinds (when AKinds is not empty).
		/// </summary>
		public static MemberInfo GetPropInfo(ClassReference AClass, string PropName, TTypeKinds AKinds)
		{
			Type T = TObjectHelper.ClassInfo(AClass);
			MemberInfo Result = null;
			// The loop keeps the last case-insensitive match, so of two properties differing only
			// in case the later one in reflection order wins.
			foreach (MemberInfo P in GetProperties(T))
				if (string.Equals(P.Name, PropName, StringComparison.OrdinalIgnoreCase)) Result = P;
			// An event declared below the property's class hides it (a splitter's OnCanResize hides the control's).
			EventInfo E = T.GetEvent(PropName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
			// The event replaces the property when no property matched, or when the event is
			// declared in a class derived from the property's declaring class.
			if (E != null && (Result == null || Result.DeclaringType != E.DeclaringType && Result.DeclaringType.IsAssignableFrom(E.DeclaringType)))
				Result = E;
			// An empty AKinds means no filter; otherwise the kind's bit must be set, e.g. a method
			// kind (ordinal 8) needs bit 256.
			if (Result != null && AKinds != 0 && ((uint) AKinds & (1u << (int) TPropInfoHelper.TypeKind(Result))) == 0)
				Result = null;
			return Result;
		}

		public static bool CanWrite(MemberInfo APropInfo)
		{
			// An event always counts as writable, since SetMethodProp adds handlers to it.
			return APropInfo is EventInfo || APropInfo is PropertyInfo && ((PropertyInfo) APropInfo).CanWrite;
		}

		public static object GetObjectProp(object Instance, MemberInfo APropInfo, ClassReference MinClass)
		{
			return ((PropertyInfo) APropInfo).GetValue(Instance, null);
		}

		public static void SetObjectProp(object Instance, MemberInfo APropInfo, object Value, bool ValidateClass)
		{
			SetVariantProp(Instance, APropInfo, Value);
		}

		/// <summary>
		/// Sets a property from a value of another type: an enum from its ordinal, a number or char
		/// from a number, a string from anything.
		/// </summary>
		public static void SetVariantProp(object Instance, MemberInfo APropInfo, object Value)
		{
			PropertyInfo P = (PropertyInfo) APropInfo;
			Type T = P.PropertyType;
			// Conversion happens only when the value is not already of the property's type; null
			// goes straight to SetValue.
			if (Value != null && !T.IsInstanceOfType(Value))
			{
				// An enum property takes the member with that ordinal, e.g. 2 becomes the enum
				// value 2 whether or not a member is named for it.
				if (T.IsEnum) Value = Enum.ToObject(T, System.Convert.ToInt64(Value));
				else if (T == typeof(char)) Value = (char) System.Convert.ToInt32(Value);
				else if (T == typeof(TDateTime)) Value = new TDateTime(System.Convert.ToDouble(Value));
				else if (Value is IConvertible && typeof(IConvertible).IsAssignableFrom(T)) Value = global::System.Convert.ChangeType(Value, T);
			}
			P.SetValue(Instance, Value, null);
		}

		public static void SetOrdProp(object Instance, MemberInfo APropInfo, long Value) { SetVariantProp(Instance, APropInfo, Value); }
		public static void SetInt64Prop(object Instance, MemberInfo APropInfo, long Value) { SetVariantProp(Instance, APropInfo, Value); }
		public static void SetFloatProp(object Instance, MemberInfo APropInfo, double Value) { SetVariantProp(Instance, APropInfo, Value); }
		/// <summary>
		/// The Ansi bytes are decoded with the system unit's AnsiEncoding before the string is
		/// stored.
		/// </summary>
		public static void SetAnsiStrProp(object Instance, MemberInfo APropInfo, AnsiString Value) { SetVariantProp(Instance, APropInfo, Elrevia.Delphi.Units.System.AnsiEncoding.GetString(Value.Data)); }
		public static void SetWideStrProp(object Instance, MemberInfo APropInfo, string Value) { SetVariantProp(Instance, APropInfo, Value); }
		public static void SetStrProp(object Instance, MemberInfo APropInfo, string Value) { SetVariantProp(Instance, APropInfo, Value); }

		public static void SetEnumProp(object Instance, MemberInfo APropInfo, string Value)
		{
			Type T = ((PropertyInfo) APropInfo).PropertyType;
			// Enum names are matched without regard to case; a non-enum property is parsed as a
			// bool.
			SetVariantProp(Instance, APropInfo, T.IsEnum ? Enum.Parse(T, Value, true) : (object) bool.Parse(Value));
		}

		/// <summary>
		/// The value of a set written as its element names, "[a,b]" or "a,b".
		/// </summary>
		public static object GetSetValue(Type ASetType, string Value)
		{
			long Result = 0;
			Type Element = GetSetEnumType(ASetType);
			// Splitting on both comma and space turns "[a, b]" into "a", "" and "b"; the empty
			// piece is skipped below.
			foreach (string Name in Value.Trim('[', ']').Split(',', ' '))
			{
				if (Name.Trim() == "") continue;
				long Ordinal = System.Convert.ToInt64(Enum.Parse(Element, Name.Trim(), true));
				// Without a TSetElementType attribute the set's own values are already bit masks
				// and are ORed in directly; otherwise an element ordinal of 2 becomes bit 4, e.g.
				// ifDispatch in TIntfFlags.
				Result |= Element == ASetType ? Ordinal : 1L << (int) Ordinal;
			}
			// A set type that is not an enum gets the bits as a boxed long.
			return ASetType.IsEnum ? Enum.ToObject(ASetType, Result) : (object) Result;
		}

		public static void SetSetProp(object Instance, MemberInfo APropInfo, string Value)
		{
			SetVariantProp(Instance, APropInfo, GetSetValue(((PropertyInfo) APropInfo).PropertyType, Value));
		}

		/// <summary>
		/// Points an event (or a delegate-typed property) at AMethod, or clears it when AMethod has
		/// no code.
		/// </summary>
		public static void SetMethodProp(object Instance, MemberInfo APropInfo, TMethod AMethod)
		{
			if (ProxyTypInfoSupport != null && ProxyTypInfoSupport.SetMethodProp(Instance, APropInfo, AMethod)) return;
			Type HandlerType = APropInfo is EventInfo ? ((EventInfo) APropInfo).EventHandlerType : ((PropertyInfo) APropInfo).PropertyType;
			// A TMethod with no Code gives a null delegate; otherwise Data is the delegate's
			// target and Code must be a MethodInfo.
			Delegate Handler = AMethod.Code == null ? null : Delegate.CreateDelegate(HandlerType, AMethod.Data, (MethodInfo) AMethod.Code);
			// For an event the handler is added alongside any already attached, and no Code leaves
			// the event unchanged; a property is overwritten, including with null.
			if (APropInfo is EventInfo) { if (Handler != null) ((EventInfo) APropInfo).AddEventHandler(Instance, Handler); }
			else ((PropertyInfo) APropInfo).SetValue(Instance, Handler, null);
		}
	}

	public partial class TTypeData
	{
		/// <summary>
		/// True for a method (delegate) type; its Invoke signature is then kept.
		/// </summary>
		internal bool IsMethodTypeInfo()
		{
			// The Invoke method and its parameters are looked up on the first call for a delegate
			// type and reused afterwards; for other types the check is repeated on each call.
			if (FMethodInfo == null && typeof(Delegate).IsAssignableFrom(FRetFromUnderlyingType))
			{
				FMethodInfo = FRetFromUnderlyingType.GetMethod("Invoke");
				FParamInfo = FMethodInfo.GetParameters();
			}
			return FMethodInfo != null;
		}

		/// <summary>
		/// The smallest ordinal of the type: of its enum values, or of its integer or char range.
		/// </summary>
		public long MinValue()
		{
			if (FRetFromUnderlyingType.IsEnum)
			{
				// Starting at long.MaxValue lets any member lower it, so an enum with no members
				// returns long.MaxValue.
				long Result = long.MaxValue;
				foreach (object V in Enum.GetValues(FRetFromUnderlyingType)) Result = System.Math.Min(Result, System.Convert.ToInt64(V));
				return Result;
			}
			switch (FTypeCode)
			{
				case TypeCode.SByte: return sbyte.MinValue;
				case TypeCode.Int16: return short.MinValue;
				case TypeCode.Int32: return int.MinValue;
				case TypeCode.Int64: return long.MinValue;
			}
			// Unsigned integers, bool, char and every other type not listed start at 0.
			return 0;
		}

		public long MaxValue()
		{
			if (FRetFromUnderlyingType.IsEnum)
			{
				long Result = long.MinValue;
				foreach (object V in Enum.GetValues(FRetFromUnderlyingType)) Result = System.Math.Max(Result, System.Convert.ToInt64(V));
				return Result;
			}
			switch (FTypeCode)
			{
				case TypeCode.Boolean: return 1;
				case TypeCode.SByte: return sbyte.MaxValue;
				case TypeCode.Byte: return byte.MaxValue;
				case TypeCode.Int16: return short.MaxValue;
				case TypeCode.UInt16: case TypeCode.Char: return ushort.MaxValue;
				case TypeCode.Int32: return int.MaxValue;
				case TypeCode.UInt32: return uint.MaxValue;
			}
			// Int64, UInt64 and every type not listed above get long.MaxValue.
			return long.MaxValue;
		}
	}
}
