/*
 * Declares a parser that adds nothing to CPPBaseParser, lists CPPTokenizerConstants among its
 * interfaces and has only a parameterless constructor.
 */
using System.Runtime.InteropServices;
using java.lang;
using com.ms.vjsharp.cor;

namespace com.elrevia.cbuilder.parser
{
	[ComVisible(false), JavaInterfaces("1;com/elrevia/cbuilder/parser/CPPTokenizerConstants;")]
    public class CPPKibitzParser : CPPBaseParser, CPPTokenizerConstants
    {
        #region Constructors

        public CPPKibitzParser()
        {

        } // CPPKibitzParser() 

        #endregion // Constructors
    } // class CPPKibitzParser
}
