/*
 * Delphi rules: parameters are written name first as "name: type", with var, out or const prefixes
 * for modifiers 42, 40 and 46, and argument expressions are left unchanged.
 */
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changesign
{
	[JavaFlags(32)]
	public class ChangeSignatureDelphiHelper : ChangeSignatureBaseHelper
	{
		public override string createMethodParameter(string type, string name, int modifier)
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			string prefix;
			switch (modifier)
			{
			case 40:
				prefix = "out ";
				break;
			case 42:
				prefix = "var ";
				break;
			default:
				if (modifier != 46)
				{
					prefix = "";
				}
				else
				{
					prefix = "const ";
				}
				break;
			}
			stringBuffer.append(prefix).append(name).append(": ").append(type);
			return stringBuffer.ToString();
		}

		public override int[] getAvailableParameterModifiers()
		{
			return new int[]
			{
				42,
				40,
				46
			};
		}

		/// <summary>
		/// Decorates the type with the Delphi language helper, keeps only its last
		/// whitespace-separated word, maps that through getPrimitiveType, and decorates the result
		/// again against the same type.
		/// </summary>
		public override string getCanonicalType(SciType type)
		{
			LanguageHelper languageHelper = LanguageHelperAccess.getLanguageHelper("delphi");
			string decorated = languageHelper.decorateType(null, type);
			string text = this.stripArrayCharsFromType(decorated);
			text = languageHelper.getPrimitiveType(text);
			return languageHelper.decorateType(text, type);
		}

		public override void applyModifierToParameterExpression(SciExpression expr, java.lang.StringBuffer sb)
		{
		}

		/// <summary>
		/// Keeps the last whitespace-separated token, so "array of Integer" becomes "Integer"; an
		/// empty or blank string gives "".
		/// </summary>
		public override string stripArrayCharsFromType(string type)
		{
			java.util.StringTokenizer stringTokenizer = new java.util.StringTokenizer(type);
			string text = "";
			while (stringTokenizer.hasMoreTokens())
			{
				text = stringTokenizer.nextToken();
			}
			return text;
		}

		[JavaFlags(0)]
		public ChangeSignatureDelphiHelper()
		{
		}
	}
}
