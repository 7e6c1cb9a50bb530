/*
 * Extension that strips one leading occurrence of a prefix, returning the string unchanged
 * otherwise.
 */
using System.Diagnostics.CodeAnalysis;

namespace Elrevia.Build.Tasks.Shared {

	internal static class StringExtensions {

		internal static string RemovePrefix(this string str, string prefix) {
			if (str.StartsWith(prefix)) {
				return str.Substring(prefix.Length);
			}
			return str;
		}

	}

}
