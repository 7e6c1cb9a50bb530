using System;
using System.ComponentModel;
using System.Reflection;

namespace Elrevia.Together.Core.Config
{
	/// <summary>
	/// The types a config file names its options' values by, and their converters.
	/// </summary>
	internal static class TypeResolver
	{
		/// <summary>
		/// The type of the full name, in the framework or in any loaded assembly (an option's enum
		/// is declared by the plug-in that reads it); null when none declares it.
		/// </summary>
		internal static Type GetType(string typeName)
		{
			Type type = Type.GetType(typeName);
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (type != null)
					break;
				type = assembly.GetType(typeName);
			}
			return type;
		}

		internal static TypeConverter GetTypeConverter(Type type)
		{
			return TypeDescriptor.GetConverter(type);
		}
	}
}
