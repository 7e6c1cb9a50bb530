/*
 * Describes a parsed declaration: its plain, display and fully scoped names, its enclosing scope
 * and source file, a word of flag bits, and its start and end as line, column and character
 * offset. It also inherits the parser constants, and getPos and getFlagStrings return these values
 * as text.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/CPPParserConstants;")]
    [System.Runtime.InteropServices.GuidAttribute("0638CD10-FB65-4D89-A568-58C9B22836BB")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IBaseDecl : com.elrevia.cbuilder.parser.CPPParserConstants {
        string getName();
        string getDisplayName();
        string getFullScopeName();
        com.elrevia.cbuilder.parser.IScope getScope();
        int getFlags();
        com.elrevia.cbuilder.parser.ICPPFile getFile();
        /// <summary>
        /// setFlags takes a whole flag word, while hasFlag tests one flag value against it.
        /// </summary>
        void setFlags(int flags);
        void setEnd(com.elrevia.cbuilder.parser.Token end);
        bool hasFlag(int flag);
        int getStartLine();
        int getStartCol();
        int getEndLine();
        int getEndCol();
        int getStartPos();
        int getEndPos();
        /// <summary>
        /// Sets the start and end offsets in a single call; getStartPos and getEndPos read them
        /// back.
        /// </summary>
        void setPositions(int startPos, int endPos);
        string getPos();
        string getFlagStrings();
    }
}
