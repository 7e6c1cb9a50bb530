using System;
using System.Reflection;
using Elrevia.Delphi;

namespace Elrevia.Vcl.TypInfo
{
	/// <summary>
	/// The TypInfo unit's readers over .NET reflection, as the design-time property editors (036)
	/// call them: a property's value by kind, an enum's or set element's name and ordinal, a
	/// class's property list by kind. Written from those callers; the writers are in Unit.cs.
	/// </summary>
	public partial class Unit
	{
		public const TTypeKinds tkAny = (TTypeKinds) 0x3FFFF;
		public static readonly string[] BooleanIdents = { "False", "True" };

		public static TTypeData GetTypeData(Type ATypeInfo)
		{
			return TTypeInfoHelper.TypeData(ATypeInfo);
		}

		static object GetValue(object Instance, MemberInfo APropInfo)
		{
			return ((PropertyInfo) APropInfo).GetValue(Instance, null);
		}

		/// <summary>
		/// An ordinal: an enum's, a bool's, a char's or an integer's value.
		/// </summary>
		public static int GetOrdProp(object Instance, MemberInfo APropInfo)
		{
			object Value = GetValue(Instance, APropInfo);
			if (Value == null) return 0;
			if (Value is char) return (char) Value;
			return unchecked((int) System.Convert.ToInt64(Value is Enum ? System.Convert.ChangeType(Value, Enum.GetUnderlyingType(Value.GetType())) : Value));
		}

		public static long GetInt64Prop(object Instance, MemberInfo APropInfo)
		{
			return System.Convert.ToInt64(GetValue(Instance, APropInfo));
		}

		public static double GetFloatProp(object Instance, MemberInfo APropInfo)
		{
			object Value = GetValue(Instance, APropInfo);
			return Value is TDateTime ? ((TDateTime) Value).ToOADate() : System.Convert.ToDouble(Value);
		}

		public static string GetStrProp(object Instance, MemberInfo APropInfo)
		{
			object Value = GetValue(Instance, APropInfo);
			return Value == null ? "" : Value.ToString();
		}

		public static string GetWideStrProp(object Instance, MemberInfo APropInfo)
		{
			return GetStrProp(Instance, APropInfo);
		}

		public static object GetVariantProp(object Instance, MemberInfo APropInfo)
		{
			return GetValue(Instance, APropInfo);
		}

		public static object GetInterfaceProp(object Instance, MemberInfo APropInfo)
		{
			return GetValue(Instance, APropInfo);
		}

		public static object GetObjectProp(object Instance, MemberInfo APropInfo)
		{
			return GetValue(Instance, APropInfo);
		}

		/// <summary>The published property (or event) named PropName of the type TypeInfo; null
		/// when there is none.</summary>
		public static MemberInfo GetPropInfo(Type TypeInfo, string PropName)
		{
			return GetPropInfo((ClassReference)TypeInfo, PropName, 0);
		}

		/// <summary>The published property named PropName of the instance's class, of a kind in
		/// AKinds; null when there is none.</summary>
		public static MemberInfo GetPropInfo(object Instance, string PropName, TTypeKinds AKinds)
		{
			return GetPropInfo(TObjectHelper.ClassType(Instance), PropName, AKinds);
		}

		/// <summary>
		/// The method a delegate-typed property points at, with its target; an empty method when
		/// none.
		/// </summary>
		public static TMethod GetMethodProp(object Instance, MemberInfo APropInfo)
		{
			TMethod Result = new TMethod();
			Delegate Handler = APropInfo is PropertyInfo ? GetValue(Instance, APropInfo) as Delegate : null;
			if (Handler != null)
			{
				Result.Code = Handler.Method;
				Result.Data = Handler.Target;
			}
			return Result;
		}

		public static bool CanRead(MemberInfo APropInfo)
		{
			return APropInfo is PropertyInfo && ((PropertyInfo) APropInfo).CanRead;
		}

		/// <summary>
		/// Stored unless a DefaultValue attribute names the property's present value.
		/// </summary>
		public static bool IsStoredProp(object Instance, MemberInfo APropInfo)
		{
			System.ComponentModel.DefaultValueAttribute Default = (System.ComponentModel.DefaultValueAttribute) Attribute.GetCustomAttribute(APropInfo, typeof(System.ComponentModel.DefaultValueAttribute));
			return Default == null || !Equals(Default.Value, GetValue(Instance, APropInfo));
		}

		/// <summary>
		/// The name of an enum's (or a bool's) value, or the value itself for other ordinals.
		/// </summary>
		public static string GetEnumName(Type ATypeInfo, int Value)
		{
			Type T = UnderlyingRetTypeInfo(ATypeInfo);
			if (T == typeof(bool)) return Value != 0 ? "True" : "False";
			if (T.IsEnum) return Enum.GetName(T, Enum.ToObject(T, Value)) ?? Value.ToString();
			return Value.ToString();
		}

		/// <summary>
		/// The ordinal of an enum's value name, without regard to case; -1 for an unknown name.
		/// </summary>
		public static int GetEnumValue(Type ATypeInfo, string Name)
		{
			Type T = UnderlyingRetTypeInfo(ATypeInfo);
			if (T == typeof(bool))
				return string.Equals(Name, "True", StringComparison.OrdinalIgnoreCase) ? 1 : string.Equals(Name, "False", StringComparison.OrdinalIgnoreCase) ? 0 : -1;
			foreach (string N in Enum.GetNames(T))
				if (string.Equals(N, Name, StringComparison.OrdinalIgnoreCase))
					return (int) System.Convert.ToInt64(Enum.Parse(T, N));
			return -1;
		}

		public static string GetSetElementName(Type ATypeInfo, int Value)
		{
			return GetEnumName(ATypeInfo, Value);
		}

		/// <summary>
		/// The published properties whose kinds are in Filter, by name when SortList.
		/// </summary>
		public static MemberInfo[] GetPropList(Type ATypeInfo, TTypeKinds Filter, bool SortList)
		{
			var Result = GetProperties(ATypeInfo).FindAll(P => (((uint) Filter) & (1u << (int) KindOf(((PropertyInfo) P).PropertyType))) != 0);
			if (SortList) Result.Sort((A, B) => string.CompareOrdinal(A.Name, B.Name));
			return Result.ToArray();
		}
	}
}
