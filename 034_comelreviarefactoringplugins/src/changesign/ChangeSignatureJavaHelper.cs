/*
 * Java uses the base helper's rules unchanged, since this subclass overrides nothing.
 */
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.plugins.changesign
{
	[JavaFlags(32)]
	public class ChangeSignatureJavaHelper : ChangeSignatureBaseHelper
	{
		[JavaFlags(0)]
		public ChangeSignatureJavaHelper()
		{
		}
	}
}
