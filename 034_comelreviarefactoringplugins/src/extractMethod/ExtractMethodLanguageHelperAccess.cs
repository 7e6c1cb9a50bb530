/*
 * Picks and caches the extract-method helper for a language name, reached directly or through a
 * project's or object's language. The first request for a name creates the instance and stores it
 * in the shared map; later requests reuse it.
 */
using System;
using com.elrevia.refactoring.plugins.extractMethod;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.extractMethod
{
	
	public class ExtractMethodLanguageHelperAccess
	{
		
		public static ExtractMethodLanguageHelper getHelper(SciProject proj)
		{
			return getHelper((proj != null) ? proj.getLanguage() : null);
		}
		
		public static ExtractMethodLanguageHelper getHelper(SciObject obj)
		{
			return getHelper((obj != null) ? obj.getLanguage() : null);
		}
		
		/// <summary>
		/// A null language becomes "Default". Names are compared ordinally and case-sensitively, so
		/// "CSharp" and "Default" both get ExtractMethodBaseHelper, cached under that exact name.
		/// </summary>
		public static ExtractMethodLanguageHelper getHelper(string language)
		{
			if ((language == null))
			{
				language = "Default";
			}
			ExtractMethodLanguageHelper helper = (ExtractMethodLanguageHelper) helpers.get(language);
			if ((helper == null))
			{
				if (System.StringComparer.Ordinal.Equals("csharp", language))
				{
					helper = new ExtractMethodCSHelper();
				}
				else if (System.StringComparer.Ordinal.Equals("delphi", language))
				{
					helper = new ExtractMethodDelphiHelper();
				}
				else if (System.StringComparer.Ordinal.Equals("vbnet", language))
				{
					helper = new ExtractMethodVBHelper();
				}
				else if (System.StringComparer.Ordinal.Equals("java", language))
				{
					helper = new ExtractMethodJavaHelper();
				}
				else if (System.StringComparer.Ordinal.Equals("cpp", language))
				{
					helper = new ExtractMethodCppHelper();
				}
				else
				{
					helper = new ExtractMethodBaseHelper();
				}
				helpers.put(language, helper);
			}
			return helper;
		}
		/// <summary>
		/// The get-then-put steps are not synchronized.
		/// </summary>
		private static java.util.Map helpers = new java.util.HashMap();
	} // End of class ExtractMethodLanguageHelperAccess
} // End of namespace com.elrevia.refactoring.plugins.extractMethod
