/*
 * A scope declaration named "Preprocessor" that covers a begin and an end token, is given flags
 * 4097 and scope type 6, and records whether it is collapsible.
 */
namespace com.elrevia.cbuilder.parser
{
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class CPPPreprocessorDecl : CPPScopeDecl
	{
		private bool fCollapsible = false;
		public CPPPreprocessorDecl(IScope scope, Token beginToken, Token endToken, bool isCollapsible, ICPPFile file):base(scope, "Preprocessor", beginToken, endToken, 4097, file)
		{
			setScopeType(6);
			fCollapsible = isCollapsible;
		}
		public virtual bool isCollapsible()
		{
			return fCollapsible;
		}
	}
}
