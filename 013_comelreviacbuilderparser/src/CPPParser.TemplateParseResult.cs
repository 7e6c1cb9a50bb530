/*
 * Builds the result of parseTemplate either from a parsed class declaration, with the found flag
 * false, or from a found flag alone, with no class.
 */
namespace com.elrevia.cbuilder.parser
{
	public partial class CPPParser
	{
		public partial class TemplateParseResult
		{
			public TemplateParseResult(IBaseDecl cls)
			{
				this.cls = cls;
				this.decl = false;
			}
			public TemplateParseResult(bool foundDecl)
			{
				this.cls = null;
				this.decl = foundDecl;
			}
		}
	}
}
