/*
 * Declares class SL, which has only an empty public constructor.
 */
namespace Elrevia.Studio.TypeMappings
{
    public class SL {
        public SL() {}
    }
}
