using System;
using System.Collections;

namespace Elrevia.CSharp
{
	/// <summary>
	/// The predefined types as the current project's imported symbols hold them (System.Object,
	/// System.Void ...), looked up again whenever the project's imports change, and the C# names
	/// they are written with.
	/// </summary>
	internal class CSharpTypes
	{
		internal static Type Void, Bool, Int, SystemType;
		internal static ClassType Object, ValueType, SystemEnum;

		static readonly string[,] aliases = {
			{ "System.Boolean", "bool" }, { "System.Byte", "byte" }, { "System.SByte", "sbyte" },
			{ "System.Char", "char" }, { "System.Decimal", "decimal" }, { "System.Double", "double" },
			{ "System.Single", "float" }, { "System.Int32", "int" }, { "System.UInt32", "uint" },
			{ "System.Int64", "long" }, { "System.UInt64", "ulong" }, { "System.Int16", "short" },
			{ "System.UInt16", "ushort" }, { "System.Object", "object" }, { "System.String", "string" },
			{ "System.Void", "void" } };

		internal static void ResolveTypes()
		{
			Void = Resolvers.FindType(typeof(void));
			Bool = Resolvers.FindType(typeof(bool));
			Int = Resolvers.FindType(typeof(int));
			SystemType = Resolvers.FindType(typeof(System.Type));
			Object = Resolvers.FindType(typeof(object)) as ClassType;
			ValueType = Resolvers.FindType(typeof(System.ValueType)) as ClassType;
			SystemEnum = Resolvers.FindType(typeof(System.Enum)) as ClassType;
		}

		/// <summary>The keyword of a predefined type's full name, or null.</summary>
		internal static string KeywordFor(string fullName)
		{
			for (int i = 0; i < aliases.GetLength(0); i++)
				if (aliases[i, 0] == fullName)
					return aliases[i, 1];
			return null;
		}

		/// <summary>A type's name as C# source writes it: the keyword of a predefined type, else its full name.</summary>
		internal static string GetTypeName(Type type)
		{
			if ((object)type == null)
				return null;
			ArrayType array = type as ArrayType;
			if (array != null)
				return GetTypeName(array.elementType) + "[" + new string(',', array.rank > 0 ? array.rank - 1 : 0) + "]";
			return KeywordFor(type.FullName) ?? type.FullName;
		}
	}

	/// <summary>
	/// The conversions of the C# specification between the current project's types: identity,
	/// the implicit numeric ones, null and reference conversions, boxing; casts add the explicit
	/// numeric ones, unboxing and downcasts.
	/// </summary>
	internal class CSharpConversions
	{
		static Hashtable implicitNumeric;
		static readonly string[] numeric = { "System.SByte", "System.Byte", "System.Int16", "System.UInt16",
			"System.Int32", "System.UInt32", "System.Int64", "System.UInt64", "System.Char",
			"System.Single", "System.Double", "System.Decimal" };

		/// <summary>The implicit numeric conversions, each "from>to" by full name.</summary>
		internal static void BuildStandardTables()
		{
			Hashtable t = new Hashtable();
			Add(t, "System.SByte", "System.Int16", "System.Int32", "System.Int64", "System.Single", "System.Double", "System.Decimal");
			Add(t, "System.Byte", "System.Int16", "System.UInt16", "System.Int32", "System.UInt32", "System.Int64", "System.UInt64", "System.Single", "System.Double", "System.Decimal");
			Add(t, "System.Int16", "System.Int32", "System.Int64", "System.Single", "System.Double", "System.Decimal");
			Add(t, "System.UInt16", "System.Int32", "System.UInt32", "System.Int64", "System.UInt64", "System.Single", "System.Double", "System.Decimal");
			Add(t, "System.Int32", "System.Int64", "System.Single", "System.Double", "System.Decimal");
			Add(t, "System.UInt32", "System.Int64", "System.UInt64", "System.Single", "System.Double", "System.Decimal");
			Add(t, "System.Int64", "System.Single", "System.Double", "System.Decimal");
			Add(t, "System.UInt64", "System.Single", "System.Double", "System.Decimal");
			Add(t, "System.Char", "System.UInt16", "System.Int32", "System.UInt32", "System.Int64", "System.UInt64", "System.Single", "System.Double", "System.Decimal");
			Add(t, "System.Single", "System.Double");
			implicitNumeric = t;
		}

		static void Add(Hashtable t, string from, params string[] to)
		{
			foreach (string s in to)
				t[from + ">" + s] = true;
		}

		static bool IsReference(Type t)
		{
			return t.kind == Type.Kind.Class || t.kind == Type.Kind.Interface || t.kind == Type.Kind.Array
				|| t.kind == Type.Kind.Delegate;
		}

		internal static bool IsArray(Type t)
		{
			return (object)t != null && t.kind == Type.Kind.Array;
		}

		internal static bool ConvertsTo(Type from, Type to)
		{
			if ((object)from == null || (object)to == null)
				return false;
			if (from.kind == Type.Kind.Error || to.kind == Type.Kind.Error || from.Matches(to))
				return true;
			if (implicitNumeric != null && implicitNumeric.ContainsKey(from.FullName + ">" + to.FullName))
				return true;
			if (from.kind == Type.Kind.Null)
				return IsReference(to);
			if (from.kind == Type.Kind.Zero)
				return to.kind == Type.Kind.Enum || Array.IndexOf(numeric, to.FullName) >= 0;
			if ((object)to == (object)CSharpTypes.Object)
				return true;
			// reference conversions and boxing: to a base class or an implemented interface
			if (from.InheritsFrom(to) || from.Implements(to))
				return true;
			ArrayType a = from as ArrayType, b = to as ArrayType;
			if (a != null && b != null)
				return a.rank == b.rank && IsReference(a.elementType) && ConvertsTo(a.elementType, b.elementType);
			return a != null && to.FullName == "System.Array";
		}

		internal static bool CastsTo(Type from, Type to)
		{
			if (ConvertsTo(from, to) || ConvertsTo(to, from))
				return true;
			bool fromNumeric = from.kind == Type.Kind.Enum || Array.IndexOf(numeric, from.FullName) >= 0;
			bool toNumeric = to.kind == Type.Kind.Enum || Array.IndexOf(numeric, to.FullName) >= 0;
			if (fromNumeric && toNumeric)
				return true;
			// any interface from a class that isn't sealed, and back
			return (from.kind == Type.Kind.Interface && IsReference(to)) || (to.kind == Type.Kind.Interface && IsReference(from));
		}
	}
}
