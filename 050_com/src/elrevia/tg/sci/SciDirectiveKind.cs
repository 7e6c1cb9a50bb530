/*
 * Integer codes for directive kinds: 0 for N_A and 1 to 4 for the four named forms.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciDirectiveKind {
        public const int N_A  = 0;
        public const int USING  = 1;
        public const int ALIAS  = 2;
        public const int USES  = 3;
        public const int EXTERN_ALIAS  = 4;
    }
}
