/*
 * Clears a ParenGroupInfo before parenGroupCount records how many paren groups it found, the
 * tokens inside them and how far it looked ahead.
 */
namespace com.elrevia.cbuilder.parser
{
	public partial class CPPParser
	{
		public partial class ParenGroupInfo
		{
			public ParenGroupInfo()
			{
				InitBlock();
			}
			private void  InitBlock()
			{
				parenGroupCount = 0;
				tokenCount = 0;
				firstGroup = null;
				secondGroup = null;
			}
		}
	}
}
