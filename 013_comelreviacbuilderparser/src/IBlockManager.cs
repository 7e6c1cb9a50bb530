/*
 * Reports the line and column of the last block, takes a cursor position, and tells whether a
 * block is incomplete or still needs a semicolon.
 */
namespace com.elrevia.cbuilder.parser {
    [System.Runtime.InteropServices.GuidAttribute("18A0589B-8F5C-4087-A5DE-099172DADC9D")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface IBlockManager {
        int getLastBlockCol();
        int getLastBlockLine();
        void setCursor(int line, int col);
        bool isIncomplete();
        bool isSemiColonNeeded();
    }
}
