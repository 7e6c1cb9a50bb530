/*
 * Language-specific text helpers for changing a method signature. They build parameter text from
 * type, name and an int modifier, read that modifier back, and handle canonical and array type
 * strings.
 */
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.changesign
{
    [JavaInterface]
    [JavaFlags(1544)]
    public interface ChangeSignatureLanguageHelper
    {
        string createMethodParameter(string type, string name, int modifier);
        int getModifierFromParameter(SciParameter parameter);
        string applyModifiers(string type, int[] modifier);
        string getCanonicalType(SciType type);
        void applyModifierToParameterExpression(SciExpression expr, java.lang.StringBuffer sb);
        string stripArrayCharsFromType(string type);
    }
}
