/*
 * A statement that changes the flow of control and exposes its target statement and label text.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciStatement;")]
    public interface SciFlowChangeStatement : SciStatement {
        SciStatement getTargetStatement();
        System.String getLabelText();
    }
}
