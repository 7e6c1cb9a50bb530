/*
 * Starts a FunctionDefinition with no parameter tokens and zero flags.
 */
namespace com.elrevia.cbuilder.parser
{
	public partial class CPPParser
	{
		public partial class FunctionDefinition
		{
			public FunctionDefinition()
			{
				InitBlock();
			}
			private void  InitBlock()
			{
				@params = null;
				flags = 0;
			}
		}
	}
}
