/*
 * Combines named document window factories behind a single IDocumentWindowFactory. A request goes
 * to the first registered factory that reports support for the given designer host and root
 * designer. Factories are kept in a hashtable keyed by name, so adding a factory under an existing
 * name replaces the earlier one.
 */
namespace Elrevia.Studio.Host {
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class DocumentWindowFactoryContainer : IDocumentWindowFactoryContainer, IDocumentWindowFactory{
        public DocumentWindowFactoryContainer(){
            // dictionary stores name of the factory and the factory reference. the name may be used to remove a factory
            this.dictionary = new Hashtable();
        }
        void IDocumentWindowFactoryContainer.AddFactory( string name, IDocumentWindowFactory factory){
            this.dictionary[ name ] = factory;
        }
        void IDocumentWindowFactoryContainer.RemoveFactory( string name ){
            // The name stays as a key with a null value, and both lookups below skip null entries.
            this.dictionary[ name ] = null;
        }

        #region IDocumentWindowFactory Members
        IElreviaDocumentWindow IDocumentWindowFactory.CreateDocumentWindow( IDesignerHost designerHost, IRootDesigner rootDesigner ) {
            // Hashtable order is not insertion order, so when several factories support a
            // designer, registration order does not decide which one wins.
            foreach( IDocumentWindowFactory factory in this.dictionary.Values )
            {
                if( factory != null && factory.SupportsDesigner( designerHost, rootDesigner ) )
                    return factory.CreateDocumentWindow( designerHost, rootDesigner );
            }
            // With no supporting factory, a WinForms document window is returned, so the caller
            // gets a window even when SupportsDesigner would answer false.
            return ( new WinFormDocumentWindow( designerHost ) ); // try to do at least something....
        }
        bool IDocumentWindowFactory.SupportsDesigner( IDesignerHost designerHost, IRootDesigner rootDesigner ) {
            foreach( IDocumentWindowFactory factory in this.dictionary.Values )
            {
                if( factory != null && factory.SupportsDesigner( designerHost, rootDesigner ) )
                    return true;
            }
            return false;
        }
        #endregion

        private IDictionary dictionary;
    }
}
