/*
 * Describes a declaration statement by the elements it declares.
 */
namespace com.tormera.openapi.sci
{
    public interface SciDeclarationStatement : SciStatement
    {
        com.tormera.openapi.sci.@enum.SciElementEnumeration elements();
    }
}
