/*
 * Stores and reads arbitrary objects under string keys.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IPropertyProvider {
        void setCustomProperty(string key, object value);
        object getCustomProperty(string key);
    }
}
