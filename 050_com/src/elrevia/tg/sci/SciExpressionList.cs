/*
 * A container of expressions whose whole text can be read, checked with canSetText and replaced.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciContainer;")]
    public interface SciExpressionList : SciContainer {
        enums.SciExpressionEnumeration expressions();
        System.String getText();
        void setText(System.String text);
        bool canSetText(System.String text);
    }
}
