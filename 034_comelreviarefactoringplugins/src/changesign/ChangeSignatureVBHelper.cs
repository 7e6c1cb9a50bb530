/*
 * Builds Visual Basic source text for the change-signature refactoring: a parameter declaration
 * from a type, name and modifier code; the modifier codes offered; and a type's text with array
 * brackets written as parentheses.
 */
namespace com.elrevia.refactoring.plugins.changesign
{
    using SciType = com.elrevia.tg.sci.SciType;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.cor;

    [JavaFlags(32)]
    public class ChangeSignatureVBHelper:ChangeSignatureBaseHelper
    {
        public override System.String createMethodParameter(System.String type, System.String name, int modifier)
        {
            java.lang.StringBuffer ret = new java.lang.StringBuffer();
            System.String modif;
            // Any modifier code other than the three listed cases falls to ByVal, so an unknown
            // code gives a by-value parameter.
            switch(modifier)
            {
                
                    case com.elrevia.tg.sci.SciProperty.PARAMETER_BYREF: 
                    modif = "ByRef"; 
                    break;
                
                    case com.elrevia.tg.sci.SciProperty.PARAMETER_OPTIONAL: 
                    modif = "Optional"; 
                    break;
                
                    case com.elrevia.tg.sci.SciProperty.PARAMETER_PARAMS: 
                    modif = "ParamArray"; 
                    break;
                
                    default: 
                    modif = "ByVal";
                    break;
                    
                    
            }
            ret.append(modif).append(' ').append(name);
            // An empty type leaves out the As clause; for example, BYREF, "x" and "Integer" give
            // "ByRef x As Integer", while an empty type gives "ByRef x".
            if (!ObjectImpl.equals(type, ""))
            {
                ret.append(' ').append("As").append(' ').append(type);
            }
            return ret.ToString();
        }
        public override int[] getAvailableParameterModifiers()
        {
            // ByVal is not offered here; it is the fallback in createMethodParameter.
            return new int[]{com.elrevia.tg.sci.SciProperty.PARAMETER_BYREF, com.elrevia.tg.sci.SciProperty.PARAMETER_OPTIONAL, com.elrevia.tg.sci.SciProperty.PARAMETER_PARAMS};
        }
        public override System.String getCanonicalType(SciType type)
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer(type.getReferenceText());
            System.String s = type.getCanonicalText();
            // Only the text from the first '[' onward is appended to the reference text, with
            // every bracket swapped; for example, the suffix "[][]" becomes "()()".
            int ind = StringImpl.indexOf(s, '[');
            if (ind >= 0)
            {
                s = StringImpl.substring(s, ind);
                sb.append(s.Replace('[', '(').Replace(']', ')'));
            }
            return sb.ToString();
        }
        [JavaFlags(4)]
        public override char getArrayLeftBracket()
        {
            return '(';
        }
    }
}
