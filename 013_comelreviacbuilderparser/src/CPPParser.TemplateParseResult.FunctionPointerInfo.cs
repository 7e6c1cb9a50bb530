/*
 * Clears a FunctionPointerInfo before isFunctionPtr fills in its member type, name, parameter
 * tokens and const mark.
 */
namespace com.elrevia.cbuilder.parser
{
	public partial class CPPParser
	{
		public partial class FunctionPointerInfo
		{
			public FunctionPointerInfo()
			{
				InitBlock();
			}
			private void  InitBlock()
			{
				memberType = null;
				name = null;
				@params = null;
				isConst = false;
			}
		}
	}
}
