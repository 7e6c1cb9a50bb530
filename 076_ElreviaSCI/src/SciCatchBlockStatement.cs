/*
 * A compound statement, so it has a CodeBlock, that also declares one SciParameter.
 */
namespace Elrevia.SCI
{
	public interface SciCatchBlockStatement: SciCompoundStatement, SciStatement, SciObject
	{
		SciParameter Parameter { get; }
	}
}
