/*
 * Creates a block parser for a file given by name and returns it through the ICPPBlockParser
 * interface.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.GuidAttribute("DA9CA576-9D81-46C2-A747-864D7439A538")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ICPPBlockParserFactory {
        com.elrevia.cbuilder.parser.ICPPBlockParser getCPPBlockParser(string fileName);
    }
}
