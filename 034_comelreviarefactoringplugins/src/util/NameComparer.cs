/*
 * Compares names from the code model with a search string, and takes case sensitivity from the
 * language helper of the element being compared.
 */
using System;
using com.elrevia.refactoring.plugins.util.sci;
using com.ms.vjsharp.lang;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util
{
	public class NameComparer
	{
		/// <summary>
		/// Strict mode requires the whole string to be equal; otherwise the pattern only has to
		/// occur somewhere in val. For example, val "GetValue" with pattern "value" fails when
		/// case-sensitive. It matches when case-insensitive, because both strings are lowercased
		/// and "value" is found at index 3.
		/// </summary>
		private static System.Boolean matches(System.String val, System.String pattern, System.Boolean strict, System.Boolean isCaseSensitive)
		{
			if (strict)
			{
				if (isCaseSensitive)
				{
					return StringImpl.equals(val, pattern);
				}
				return StringImpl.equalsIgnoreCase(val, pattern);
			}
			if (isCaseSensitive)
			{
				System.Int32 t = StringImpl.indexOf(val, pattern);
				return t >= 0;
			}
			System.Int32 t1 = StringImpl.indexOf(StringImpl.toLowerCase(val), StringImpl.toLowerCase(pattern));
			return t1 >= 0;
		}

		public static System.Boolean CompareReferenceText(SciReference sciRef, System.String refText, System.String etalon, System.Boolean strict)
		{
			LanguageHelper lh = LanguageHelperAccess.getLanguageHelper(sciRef);
			return NameComparer.matches(refText, etalon, strict, lh.isCaseSensitive());
		} //CompareReferenceText

		public static System.Boolean CompareNamespaceName(SciNamespace sciNs, System.String etalon, System.Boolean strict)
		{
			LanguageHelper lh = LanguageHelperAccess.getLanguageHelper(sciNs);
			return NameComparer.matches(sciNs.getName(), etalon, strict, lh.isCaseSensitive());
		} //CompareNamespaceName
	}
}
