/*
 * The three comment forms that SciComment.Kind reports: block, line and doc.
 */
namespace Elrevia.SCI
{
	public enum  SciCommentKind { Block, Line, Doc }
}
