/*
 * Resets a new DeclInfo to its empty state: both start flags false, every count zero and fresh
 * name and flag lists, ready for getDeclInfo to fill while it looks ahead over a declaration.
 */
namespace com.elrevia.cbuilder.parser
{
	public partial class CPPParser
	{
		public partial class DeclInfo
		{
			public DeclInfo()
			{
				InitBlock();
			}
			private void  InitBlock()
			{
				startsWithClassKey = false;
				startsWithEnum = false;
				declCount = 0;
				declNames = new java.util.ArrayList();
				declFlags = new java.util.ArrayList();
				tokens = 0;
				parenGroupCount = 0;
			}
		}
	}
}
