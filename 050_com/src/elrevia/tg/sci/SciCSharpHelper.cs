/*
 * Extends the shared .NET helper with two kinds of query. One returns a constructor's initializer
 * expression; the others work with tag attributes, which can be enumerated by name and read or
 * written as strings.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciNetHelper;")]
    public interface SciCSharpHelper : SciNetHelper {
        SciExpression getConstructorInitializer(SciOperation constructor);
        com.elrevia.tg.util.enums.StringEnumeration tagAttributeNames(SciTag tag);
        System.String getTagAttributeValue(SciTag tag, System.String attributeName);
        void setTagAttributeValue(SciTag tag, System.String attributeName, System.String value);
    }
}
