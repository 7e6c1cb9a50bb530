/*
 * Declares ToolKeyword, a class with no fields of its own, having only a public default
 * constructor, a shallow MemberwiseClone and a ToString that delegates to ObjectImpl.jloToString.
 */
namespace com.elrevia.cbuilder.parser
{
    using System.Runtime.InteropServices;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;
    
    [ComVisible(false)]
    public class ToolKeyword
    {
        public ToolKeyword()
        {
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
