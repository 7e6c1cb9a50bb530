/*
 * Lazily resolves, for one DelphiProject, the project's parse manager service and the node helper
 * obtained from it, and caches each once a lookup returns a non-null value. ParseManager must
 * resolve before DeepNodeHelper can. If the project, its platform project or the service is
 * missing, both stay null and are looked up again on the next access.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl.Delphi;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects
{
    /// <summary>
    /// Encapsulates access to main delphi interface
    /// </summary>
	internal class DeepNodesGate
	{
        public DeepNodesGate(DelphiProject delphiProject)
        {            
            this.delphiProject = delphiProject;
        }
    
        /// <summary>
        /// Returns null rather than throwing when the project or its platformProject is absent; the
        /// `as` cast also yields null if the service has another type.
        /// </summary>
        static IProjectParseManager GetParseManager(DelphiProject p)
        {
            if (p == null) 
                return null;

            VFS.PlatformProject pp = p.platformProject;
            if (pp == null) 
                return null;
            
            IProjectParseManager ppm = pp.GetService(typeof(IProjectParseManager)) as IProjectParseManager;
            
            return ppm;
        }

        public IDelphiNode GetDeepNode(SciFile file, Node node)
        {
            // Returns the node unchanged; the file argument is not used.
            return node;
        }

        // returns IProjectParseManager if any
        internal IProjectParseManager ParseManager
        {
            get
            {
                if( parseManager == null )
                    parseManager = GetParseManager( delphiProject );

                return parseManager;
            }
        }

        // returns doc interface that is used for manipulating nodes
        internal INodeHelper DeepNodeHelper
        {
            get
            {
                if( nodesHelper == null && ParseManager != null )
                    nodesHelper = ParseManager.GetNodesHelper();

                return nodesHelper;
            }
        }

        private DelphiProject delphiProject;
        private IProjectParseManager parseManager;
        private INodeHelper nodesHelper;
	}
}
