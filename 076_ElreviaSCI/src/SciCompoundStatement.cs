/*
 * A statement whose body is exposed as a single SciCodeBlock.
 */
namespace Elrevia.SCI
{
	public interface SciCompoundStatement: SciStatement, SciObject
	{
		SciCodeBlock CodeBlock { get; }
	}
}
