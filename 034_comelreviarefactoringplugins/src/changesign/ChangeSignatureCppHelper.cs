/*
 * C++ rules: only modifier 42 is offered, and it is written as an ampersand after the type, so
 * type "int" and name "x" give "int& x".
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.refactoring.plugins.changesign
{
	[JavaFlags(32)]
	public class ChangeSignatureCppHelper : ChangeSignatureBaseHelper
	{
		public override string createMethodParameter(string type, string name, int modifier)
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			stringBuffer.append(type);
			if (modifier == 42)
			{
				stringBuffer.append("&");
			}
			stringBuffer.append(' ').append(name);
			return stringBuffer.ToString();
		}

		public override int[] getAvailableParameterModifiers()
		{
			return new int[]
			{
				42
			};
		}

		[JavaFlags(0)]
		public ChangeSignatureCppHelper()
		{
		}
	}
}
