/*
 * Models a variable as a SciElement with a type and an initial-value expression, each readable and
 * settable and each paired with a canSet check.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciElement;")]
    public interface SciVariable : SciElement {
        SciType getType();
        void setType(SciType type);
        bool canSetType(SciType type);
        SciExpression getInitialValue();
        void setInitialValue(SciExpression expr);
        bool canSetInitialValue(SciExpression expr);
    }
}
