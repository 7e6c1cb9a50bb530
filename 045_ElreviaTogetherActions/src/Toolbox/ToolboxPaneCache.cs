using System.Collections.Generic;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.ToolBox;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Actions.Toolbox
{
    /// <summary>
    /// This is a singleton which caches toolbox pane verbs. The cache is associated to
    /// diagram domains.
    /// 
    /// This class is a singleton because it has a single instance per process. All the plugins requests
    /// share the same instance.
    /// </summary>
    internal sealed class ToolboxPaneCache
    {
        /// <summary>
        /// This map keeps a list of verbs, usualy associated to a toolbox, per model tree root.
        /// The model tree root is the one which keeps all diagrams, hence we locate a domain.
        /// </summary>
        private Dictionary< string , List< IToolboxPane > > cachedPanes;

        /// <summary>
        /// A reference on the single instance of this class.
        /// </summary>
        static ToolboxPaneCache toolboxPanes;

        private ToolboxPaneCache() 
        {
            cachedPanes = new Dictionary< string , List< IToolboxPane > >();
        }

        /// <summary>
        /// Finds a list of toolbox pane for the specified domain nd the specified diagram representation.
        /// The list will return all panes for the domain even if the representation is different from
        /// the one specified.
        /// </summary>
        /// <param name="representation">the representation id, e.g. class.</param>
        /// <param name="domainName">the diagram domain, e.g. Together 7.</param>
        internal List< IToolboxPane > Find ( string representation , string domainName ) 
        {
            string key = GetKey( representation , domainName );
            
            List< IToolboxPane > panes = null;
            // Gives null, not an empty list, when nothing is cached for the key.
            cachedPanes.TryGetValue( key , out panes );

            return panes;
        }

        /// <summary>
        /// Adds a toolbox pane to the internal cache under a for the specified domain 
        /// and representation.
        /// </summary>
        /// <param name="representation">the representation id, e.g. class.</param>
        /// <param name="domainName">the diagram domain, e.g. Together 7.</param>
        /// <param name="pane">the pane to cache.</param>
        internal void Put ( string representation , string domainName , IToolboxPane pane )
        {
            string key = GetKey( representation , domainName );
            
            List< IToolboxPane > panes = null;
            cachedPanes.TryGetValue( key , out panes );

            if( panes != null ) 
            {
                // Panes are appended with no duplicate check, so putting the same pane twice
                // stores it twice.
                panes.Add( pane );
                return;
            }

            panes = new List<IToolboxPane>();
            panes.Add (pane );
            cachedPanes[ key ] = panes;
        }

        private string GetKey( string representation , string domainName )
        {
            // The key is the domain, then "#", then the representation; for example "Together 7"
            // and "class" give "Together 7#class". A null part just becomes empty, so a name
            // containing "#" could collide with another pair.
            return domainName + "#" + representation;
        }

        /// <summary>
        /// This method returns an instance of the cache, creating it if one was not created yet.
        /// </summary>
        internal static ToolboxPaneCache GetInstance() 
        {
            // Lazy creation without a lock; two threads calling this at the same time could each
            // create an instance.
            if(toolboxPanes == null) 
            {
                toolboxPanes = new ToolboxPaneCache();
            }
            return toolboxPanes;
        }
    }
}
