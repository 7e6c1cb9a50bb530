/*
 * Starts a DeclInfoHolder with no info and both kind flags false; guessTypeDeclaration sets
 * enumDecl or classDecl from the keyword that begins the type.
 */
namespace com.elrevia.cbuilder.parser
{
	public partial class CPPParser
	{
		public partial class DeclInfoHolder
		{
			public DeclInfoHolder()
			{
				InitBlock();
			}
			private void  InitBlock()
			{
				info = null;
				enumDecl = false;
				classDecl = false;
			}
		}
	}
}
