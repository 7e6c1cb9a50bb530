/*
 * Extends the .NET helper with C#-specific queries: a constructor's initializer expression, and
 * listing, reading and writing attribute values on a tag by attribute name.
 */
namespace com.tormera.openapi.sci
{
    public interface SciCSharpHelper : SciNetHelper
    {
        SciExpression getConstructorInitializer(SciOperation constructor);

        com.tormera.openapi.util.@enum.StringEnumeration tagAttributeNames(SciTag tag);

        string getTagAttributeValue(SciTag tag, string attributeName);

        void setTagAttributeValue(SciTag tag, string attributeName, string value);
    }
}
