/*
 * Builds a structure parser over a file, a reader or both, and sets one extra parser flag bit on
 * construction.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/parser/ICPPBlockParser;")]
    public class CPPBlockParser : CPPStructureParser, ICPPBlockParser {
        	public CPPBlockParser(java.io.Reader reader):this((java.io.File)null, reader) {
		}

		public CPPBlockParser(java.io.File root):this(root, (java.io.Reader)null) {
		}

		public CPPBlockParser(java.io.File root, java.io.Reader reader):base(root, reader) {
			// ORs in bit 128 so that flag bits already set by the base constructor are kept.
			setParserFlags(getParserFlags() | 128);
		}
    }
}
