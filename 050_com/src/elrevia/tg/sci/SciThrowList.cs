/*
 * Declares a SciContainer of throw specifiers, enumerated by throwSpecifiers(), whose text can be
 * read, checked with canSetText and replaced.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciContainer;")]
    public interface SciThrowList : SciContainer {
        com.elrevia.tg.sci.enums.SciThrowSpecifierEnumeration throwSpecifiers();
        string getText();
        void setText(string text);
        bool canSetText(string text);
    }
}
