/*
 * A language helper for C++ queries: friend classes, constructor initializer lists, template
 * parameter text, whether an object comes from a macro or a class sits inside a typedef, whether a
 * member can get or already has a standalone definition, the expression form of a type, and how
 * deeply an expression is nested in parentheses.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciLanguageHelper;")]
    public interface SciCppHelper : SciLanguageHelper {
        enums.SciReferenceEnumeration friendClasses(SciClass sciClass);
        SciExpressionList getConstructorInitializerList(SciOperation constructor);
        System.String getTemplateParamText(SciClass sciClass);
        bool isObjectFromMacro(SciObject obj);
        bool isInsideTypedef(SciClass sciClass);
        bool canCreateMemberDefintion(SciMember member);
        bool haveStandaloneDefinition(SciMember member);
        SciExpression getExpressionFromType(SciType sciType);
        int getParenthesesLevel(SciExpression expr);
    }
}
