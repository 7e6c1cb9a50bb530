/*
 * Creates a structure parser for a file given by name and returns it through the
 * ICPPStructureParser interface.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.GuidAttribute("D32EE57B-E643-4A86-9A16-6199E14E38CC")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ICPPStructureParserFactory {
        com.elrevia.cbuilder.parser.ICPPStructureParser getCPPStructureParser(string fileName);
    }
}
