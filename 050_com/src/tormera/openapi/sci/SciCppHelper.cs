/*
 * Adds C++-specific queries to the language helper: a class's friend classes and template
 * parameter text, a constructor's initializer list, and whether an object comes from a macro or a
 * class sits inside a typedef.
 */
namespace com.tormera.openapi.sci
{
    public interface SciCppHelper : SciLanguageHelper
    {
        com.tormera.openapi.sci.@enum.SciReferenceEnumeration friendClasses(SciClass sciClass);
        SciExpressionList getConstructorInitializerList(SciOperation constructor);
        System.String getTemplateParamText(SciClass sciClass);
        bool isObjectFromMacro(SciObject obj);
        bool isInsideTypedef(SciClass sciClass);
    }
}
