/*
 * Represents a scope holding a statement enumeration and the object that owns it.
 */
namespace com.tormera.openapi.sci
{
    public interface SciCodeBlock : SciScope
    {
        com.tormera.openapi.sci.@enum.SciStatementEnumeration statements();

        SciObject getOwner();
    }
}
