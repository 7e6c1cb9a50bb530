/*
 * Describes a catch block as a compound statement whose parameter is exposed alongside its code
 * block.
 */
namespace com.tormera.openapi.sci
{
    public interface SciCatchBlockStatement : SciCompoundStatement
    {
        SciParameter getParameter();
    }
}
