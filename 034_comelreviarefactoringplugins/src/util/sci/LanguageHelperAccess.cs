/*
 * Hands out one language helper per language name, creating it on first request and caching it in
 * a static map. A null object or language, or an unrecognised name, yields null, and such results
 * are not cached, so each later request tries creation again.
 */
using System;

using com.elrevia.tg.sci;
using java.util;

namespace com.elrevia.refactoring.plugins.util.sci
{
	public class LanguageHelperAccess 
	{
	    private LanguageHelperAccess() {}

	    public static LanguageHelper getLanguageHelper(com.elrevia.tg.sci.SciObject sciObject) 
	    {
	        // A null object maps to a null language and so to a null helper.
	        return getLanguageHelper(sciObject != null ? sciObject.getLanguage() : null);
	    }
	    
	    private static Map helpers = new HashMap();
		public static LanguageHelper getLanguageHelper(System.String language) 
		{
			LanguageHelper helper = (LanguageHelper)(Object)helpers.get((Object)language);
			if (helper == null) {
				helper = createHelper(language);
				if (helper != null) 
				{
					helpers.put((Object)language, (Object)helper);
				} 
			}
			
			return helper;
		}
		
        /// <summary>
        /// Language names are matched exactly, including case.
        /// </summary>
        private static LanguageHelper createHelper(System.String language) {
            if ("csharp".Equals(language)) {
                return new CSLanguageHelper();
            } else if ("delphi".Equals(language)) {
                return new DelphiLanguageHelper();
            } else if ("java".Equals(language)) {
                return new JavaLanguageHelper();
            } else if ("cpp".Equals(language)) {
                return new CppLanguageHelper();
            } else if ("vbnet".Equals(language)) {
                return new VBLanguageHelper();
            }
            return null;
        }
		
	}
}
