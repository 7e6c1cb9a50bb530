/*
 * Integer codes for directive kinds: none, using, and alias.
 */
namespace com.tormera.openapi.sci
{
    public interface SciDirectiveKind
    {
        public const int N_A = 0;

        public const int USING = 1;

        public const int ALIAS = 2;
    }
}
