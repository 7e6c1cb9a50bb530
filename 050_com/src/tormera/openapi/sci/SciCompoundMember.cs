/*
 * Describes a member that also contains objects, exposing its accessors and a type that canSetType
 * can test before setType.
 */
namespace com.tormera.openapi.sci
{
    public interface SciCompoundMember : SciMember, SciContainer
    {
        com.tormera.openapi.sci.@enum.SciAccessorEnumeration accessors();
        SciType getType();

        void setType(SciType type);

        bool canSetType(SciType type);
    }
}
