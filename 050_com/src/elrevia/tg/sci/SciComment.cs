/*
 * A comment object whose text can be read, checked with canSetContent and replaced. The constants
 * 0, 1 and 2 name the block, line and doc kinds for the int that getKind returns.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciObject;")]
    public interface SciComment : SciObject {
        public const int BLOCK = 0;
        public const int LINE = 1;
        public const int DOC = 2;
        System.String getContent();
        void setContent(System.String content);
        bool canSetContent(System.String content);
        int getKind();
    }
}
