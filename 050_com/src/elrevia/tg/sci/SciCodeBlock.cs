/*
 * A scope that holds an enumeration of statements and can report the object that owns the block.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciScope;")]
    public interface SciCodeBlock : SciScope {
        enums.SciStatementEnumeration statements();
        SciObject getOwner();
    }
}
