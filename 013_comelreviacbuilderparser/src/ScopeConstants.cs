/*
 * Defines scope kind codes 0 to 6, with SCOPE_ANY at 0, the :: separator, and placeholder names
 * for unnamed scopes and anonymous classes.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface ScopeConstants {
        public const int SCOPE_ANY = 0;
        public const int SCOPE_NAMESPACE = 1;
        public const int SCOPE_CLASS = 2;
        public const int SCOPE_BLOCK = 3;
        public const int SCOPE_ENUM = 4;
        public const int SCOPE_COMMENT = 5;
        public const int SCOPE_PREPROCESSOR = 6;
        public static readonly string[] SCOPE_DESC;
        /// <summary>
        /// Joins scope names into a full name, as in outer::inner.
        /// </summary>
        public const string SCOPE_STR = "::";
        public const string UNNAMED_SCOPE = "<local>";
        public const string ANON_CLASS = "<anon>";
    }
}
