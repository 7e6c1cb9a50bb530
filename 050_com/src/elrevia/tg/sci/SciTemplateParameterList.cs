/*
 * Declares a SciContainer of template parameters, enumerated through parameters(), whose whole
 * text can be read, tested with canSetText and replaced.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciContainer;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface SciTemplateParameterList : SciContainer {
        com.elrevia.tg.sci.enums.SciTemplateParameterEnumeration parameters();
        string getText();
        void setText(string text);
        bool canSetText(string text);
    }
}
