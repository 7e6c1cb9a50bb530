/*
 * Picks the change-signature helper for a language and caches one instance per language name in a
 * static map. The project and object overloads read the language from their argument, passing null
 * when the argument is null, and the string overload does the lookup. A null language is looked up
 * as "Default".
 */
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changesign
{
	[JavaFlags(32)]
	public class ChangeSignatureLanguageHelperAccess
	{
		/// <summary>
		/// Keyed by language string; entries are never removed, so later calls for a language get
		/// the same helper instance.
		/// </summary>
		private static java.util.Map helpers = new java.util.HashMap();

		public static ChangeSignatureLanguageHelper getHelper(SciProject proj)
		{
			return ChangeSignatureLanguageHelperAccess.getHelper((proj != null) ? proj.getLanguage() : null);
		}

		public static ChangeSignatureLanguageHelper getHelper(SciObject obj)
		{
			return ChangeSignatureLanguageHelperAccess.getHelper((obj != null) ? obj.getLanguage() : null);
		}

		public static ChangeSignatureLanguageHelper getHelper(string language)
		{
			if (language == null)
			{
				language = "Default";
			}
			// The check-then-put has no locking.
			ChangeSignatureLanguageHelper changeSignatureLanguageHelper = (ChangeSignatureLanguageHelper)ChangeSignatureLanguageHelperAccess.helpers.get(language);
			// On a miss, the name selects the helper: "csharp", "delphi", "vbnet", "java" and
			// "cpp" get their own classes, and any other name, "Default" included, gets the base
			// helper, which is then stored under that name.
			if (changeSignatureLanguageHelper == null)
			{
				if (StringImpl.equals("csharp", language))
				{
					changeSignatureLanguageHelper = new ChangeSignatureCSHelper();
				}
				else
				{
					if (StringImpl.equals("delphi", language))
					{
						changeSignatureLanguageHelper = new ChangeSignatureDelphiHelper();
					}
					else
					{
						if (StringImpl.equals("vbnet", language))
						{
							changeSignatureLanguageHelper = new ChangeSignatureVBHelper();
						}
						else
						{
							if (StringImpl.equals("java", language))
							{
								changeSignatureLanguageHelper = new ChangeSignatureJavaHelper();
							}
							else
							{
								if (StringImpl.equals("cpp", language))
								{
									changeSignatureLanguageHelper = new ChangeSignatureCppHelper();
								}
								else
								{
									changeSignatureLanguageHelper = new ChangeSignatureBaseHelper();
								}
							}
						}
					}
				}
				ChangeSignatureLanguageHelperAccess.helpers.put(language, changeSignatureLanguageHelper);
			}
			return changeSignatureLanguageHelper;
		}

		[JavaFlags(0)]
		public ChangeSignatureLanguageHelperAccess()
		{
		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
