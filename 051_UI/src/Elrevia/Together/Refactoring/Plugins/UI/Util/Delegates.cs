/*
 * Declares parameterless getter and single-argument setter delegate shapes for string and boolean
 * values.
 */
namespace Elrevia.Together.Refactoring.Plugins.UI.Util
{
    internal delegate string StringGetter();
    internal delegate void StringSetter(string value);

    internal delegate bool BooleanGetter();
    internal delegate void BooleanSetter(bool value);
}
