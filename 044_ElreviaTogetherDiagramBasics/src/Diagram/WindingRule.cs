/*
 * Winding rule codes: even-odd is 0 and non-zero is 1.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram
{
    public struct WindingRule
    {
        public const int WIND_EVEN_ODD = 0;
        public const int WIND_NON_ZERO = 1;
    }
}
