/*
 * Hands out a method navigator. Its method takes no file name, because each Navigate call is given
 * one.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.GuidAttribute("E8D5A13D-076A-4A7E-B89C-F74299E3E001")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ICPPMethodNavigateFactory {
        com.elrevia.cbuilder.parser.ICPPMethodNavigate getCPPMethodNavigate();
    }
}
