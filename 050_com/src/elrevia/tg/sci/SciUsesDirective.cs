/*
 * Models a uses directive with a referenced SciFile, editable text and a settable from-interface
 * flag.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciDirective;")]
    public interface SciUsesDirective : SciDirective {
        SciFile getReferencedFile();
        string getText();
        void setText(string text);
        bool isFromInterface();
        void setIsFromInterface(bool val);
    }
}
