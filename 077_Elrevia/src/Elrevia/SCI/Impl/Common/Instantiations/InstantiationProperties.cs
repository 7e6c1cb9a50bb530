/*
 * Presents another element's properties as read-only. Reads and readability are forwarded to the
 * wrapped element; writes are ignored, and CanSet and Writable always report false.
 */
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Instantiations {
    internal class InstantiationProperties : SciProperties {
        private readonly SciElement element;

        internal InstantiationProperties(SciElement el) {
            element = el;
        }

        #region SciProperties Members

        bool SciProperties.this[SciProperty property] {
            get {
                return element.SciProperties[property];
            }
            // The assigned value is dropped, so the wrapped element is never changed through this
            // view.
            set {}
        }

        bool SciProperties.CanSet(SciProperty property, bool value) {
            return false;
        }

        bool SciProperties.Readable(SciProperty property) {
            return element.SciProperties.Readable(property);
        }

        bool SciProperties.Writable(SciProperty property) {
            return false;
        }

        #endregion
    }
}
