/*
 * Compares CodeDOM type references and method signatures by structure, and looks up a type
 * declaration in a compile unit by namespace and name. IsSameType compares the base type names
 * first. It then recurses into the array element types, or pairwise into the generic type
 * arguments. IsSameSignaure applies that test to the return type and to each parameter type in
 * order.
 */
using System;
using System.CodeDom;

namespace Elrevia.Studio.Host
{
	public static class CodeDomUtils
	{
		private static bool IsSameArrayType(CodeTypeReference type1, CodeTypeReference type2)
		{
			return type1.ArrayRank == type2.ArrayRank && CodeDomUtils.IsSameType(type1.ArrayElementType, type2.ArrayElementType);
		}

		private static bool IsSameGenericType(CodeTypeReference type1, CodeTypeReference type2)
		{
			// Only type2's argument list is null-checked here, because IsSameType calls this only
			// after finding type1's list non-null.
			if (type2.TypeArguments == null || type1.TypeArguments.Count != type2.TypeArguments.Count)
			{
				return false;
			}
			for (int index = 0; index < type1.TypeArguments.Count; ++index)
			{
				if (!CodeDomUtils.IsSameType(type1.TypeArguments[index], type2.TypeArguments[index]))
				{
					return false;
				}
			}
			return true;
		}

		public static bool IsSameType(CodeTypeReference type1, CodeTypeReference type2)
		{
			if (!type1.BaseType.Equals(type2.BaseType))
			{
				return false;
			}
			if (type1.ArrayRank != 0)
			{
				return CodeDomUtils.IsSameArrayType(type1, type2);
			}
			// A non-array reference matches when type1 has no argument list or every argument
			// matches pairwise; for example, List<int> against List<string> fails on the first
			// argument.
			return type1.TypeArguments == null || CodeDomUtils.IsSameGenericType(type1, type2);
		}

		/// <summary>
		/// Compares return type and parameter types in order; the method names are left to the caller
		/// (the merger matches them by its key, with the language's case rules). Parameter names and
		/// directions are ignored.
		/// </summary>
		public static bool IsSameSignaure(CodeMemberMethod method1, CodeMemberMethod method2)
		{
			if (!CodeDomUtils.IsSameType(method1.ReturnType, method2.ReturnType) || method1.Parameters.Count != method2.Parameters.Count)
			{
				return false;
			}
			for (int index = 0; index < method1.Parameters.Count; ++index)
			{
				if (!CodeDomUtils.IsSameType(method1.Parameters[index].Type, method2.Parameters[index].Type))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Namespace and type names are compared with case-sensitive ==; the first match is
		/// returned, and null when nothing matches.
		/// </summary>
		public static CodeTypeDeclaration FindType(CodeCompileUnit sourceUnit, string typeName, string nameSpaceName)
		{
			foreach (CodeNamespace codeNamespace in sourceUnit.Namespaces)
			{
				if (nameSpaceName == codeNamespace.Name)
				{
					foreach (CodeTypeDeclaration codeTypeDeclaration in codeNamespace.Types)
					{
						if (codeTypeDeclaration.Name == typeName)
						{
							return codeTypeDeclaration;
						}
					}
				}
			}
			return (CodeTypeDeclaration) null;
		}
	}
}
