/*
 * Stands in as the document window registered for a design surface and creates the real window
 * only when a designer is first set. SetDesigner asks the host's IDocumentWindowFactory for a
 * window matching the root designer. Until that happens, Activate and ShowDesignerError do
 * nothing, View returns null and DocumentVisible reads false. Dispose releases the inner window
 * and drops the host.
 */
namespace Elrevia.Studio.Host {
    using System;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using Elrevia.Studio.ToolsAPI;

    public class DocumentWindowProxy : IElreviaDocumentWindow , IDisposable {
        private IElreviaDocumentWindow documentWindow;
        private IDesignerHost designerHost;
        private static ArrayList documentWindowFactories = new ArrayList();

        internal DocumentWindowProxy( IDesignerHost designerHost ) {
            this.designerHost = designerHost;
        }   

        /// <summary>
        /// Activates the document window
        /// </summary>
        void IElreviaDocumentWindow.Activate() {
            if ( DocumentWindow != null )
            {
                DocumentWindow.Activate();
            }
        }

        bool IElreviaDocumentWindow.DocumentVisible {
            get {
                return ( documentWindow!=null && documentWindow.DocumentVisible );
            }
            set {
                if( DocumentWindow!=null )
                {
                    DocumentWindow.DocumentVisible = value;
                }
            }
        }

        /// <summary>
        /// The inner window is disposed only when it implements IDisposable, and both references
        /// are cleared so the proxy holds nothing afterwards.
        /// </summary>
        void IDisposable.Dispose () {
            if (documentWindow!=null)
            {
                IDisposable disp = documentWindow as IDisposable;
                if (disp!=null) disp.Dispose();
                documentWindow = null;
            }
            designerHost = null;
        }

        /// <summary>
        /// Display a designer error beyond the designer user interface
        /// </summary>
        /// <param name="error">The error text</param>
        void IElreviaDocumentWindow.ShowDesignerError( string error ) {
            if ( DocumentWindow != null )
            {
                DocumentWindow.ShowDesignerError ( error );
            }
        }

        void IElreviaDocumentWindow.SetDesigner( IRootDesigner rootDesigner ) {
            // The window is chosen once, from the first root designer passed in. Later calls reuse
            // it, including SetDesigner(null) after a failed load or on unload.
            if( documentWindow == null )
            {
                IDocumentWindowFactory factory =  ( IDocumentWindowFactory )designerHost.GetService( typeof( IDocumentWindowFactory ) );
                documentWindow = factory.CreateDocumentWindow( designerHost, rootDesigner );
            }
            if( documentWindow!=null ) 
            {
                // The root designer, which may be null, is then handed to the window, so the same
                // window can be cleared and attached again across loads.
                documentWindow.SetDesigner( rootDesigner );
            }
        }

        /// <summary>
        /// The main window for the document
        /// </summary>
        System.Windows.Forms.Control IElreviaDocumentWindow.View {
            get { 
                if ( DocumentWindow != null )
                {
                    return DocumentWindow.View; 
                }
                return null;
            }
        }

        private IElreviaDocumentWindow DocumentWindow { get { return documentWindow; } }

        static DocumentWindowProxy () {
        }
    }
}
