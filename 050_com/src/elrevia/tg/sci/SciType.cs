/*
 * Describes a type reference through its canonical text and its editable text, which is guarded by
 * canSetText. It also exposes flags for void, array, null, const and volatile, along with a base
 * type, an int kind code and an array rank.
 */
namespace com.elrevia.tg.sci {
    [com.ms.vjsharp.cor.JavaInterface]
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/tg/sci/SciReference;")]
    public interface SciType : SciReference {
        string getCanonicalText();
        void setText(string text);
        bool canSetText(string text);
        bool isVoid();
        bool isArray();
        bool isNull();
        SciType getBaseType();
        int getTypeKind();
        int getArrayRank();
        bool isConst();
        bool isVolatile();
    }
}
