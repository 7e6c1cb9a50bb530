/*
 * C# rules: a parameter is written with an out, ref or params prefix picked from its modifier, and
 * an argument expression gets a ref or out prefix from the project's C# language helper.
 */
using com.elrevia.tg.sci;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changesign
{
	[JavaFlags(32)]
	public class ChangeSignatureCSHelper : ChangeSignatureBaseHelper
	{
		public override string createMethodParameter(string type, string name, int modifier)
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			string prefix;
			// Example: modifier 42, type "int" and name "x" give "ref int x"; 40 gives out, 45
			// gives params, and any other value adds no prefix.
			switch (modifier)
			{
			case 40:
				prefix = "out ";
				break;
			case 42:
				prefix = "ref ";
				break;
			default:
				if (modifier != 45)
				{
					prefix = "";
				}
				else
				{
					prefix = "params ";
				}
				break;
			}
			stringBuffer.append(prefix).append(type).append(' ').append(name);
			return stringBuffer.ToString();
		}

		public override int[] getAvailableParameterModifiers()
		{
			return new int[]
			{
				42,
				40,
				45
			};
		}

		public override void applyModifierToParameterExpression(SciExpression expr, java.lang.StringBuffer sb)
		{
			SciCSharpHelper sciCSharpHelper = (SciCSharpHelper)((SciObject)expr).getProject().getLanguageHelper();
			int parameterPassingMode = sciCSharpHelper.getParameterPassingMode(expr);
			string str;
			switch (parameterPassingMode)
			{
			case 2:
				str = "ref ";
				break;
			case 3:
				str = "out ";
				break;
			default:
				str = "";
				break;
			}
			// Inserting at 0 puts the prefix ahead of whatever text the buffer already holds.
			sb.insert(0, str);
		}

		[JavaFlags(0)]
		public ChangeSignatureCSHelper()
		{
		}
	}
}
