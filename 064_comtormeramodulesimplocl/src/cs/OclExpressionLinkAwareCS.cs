/*
 * Extends OclExpressionCS with refreshing its links: all of them, one by index, or only the
 * changed ones.
 */
namespace com.tormera.modules.impl.ocl.cs {
    using com.ms.vjsharp.cor;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    
    
    [JavaInterface()]
    public interface OclExpressionLinkAwareCS : OclExpressionCS {
        void updateLinks();
        void updateLink(int linkIndex);
        void updateChangedLinks();
    }
}
