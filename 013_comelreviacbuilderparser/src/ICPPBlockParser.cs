/*
 * Extends the structure parser contract with a block manager, returned as the concrete
 * BlockManager type rather than IBlockManager.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/ICPPStructureParser;")]
    [System.Runtime.InteropServices.GuidAttribute("DD2F1F8D-B570-475A-A66A-879F02E2BE40")]
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ICPPBlockParser : com.elrevia.cbuilder.parser.ICPPStructureParser {
        BlockManager getBlockManager();
    }
}
