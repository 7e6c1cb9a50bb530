/*
 * Describes a statement that wraps a nested code block.
 */
namespace com.tormera.openapi.sci
{
    public interface SciCompoundStatement : SciStatement
    {
        SciCodeBlock getCodeBlock();
    }
}
