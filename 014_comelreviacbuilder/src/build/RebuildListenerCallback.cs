/*
 * Callback contract for additions of projects and nodes, each in two overloads, one of which also
 * passes the BuildTool involved.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build
{



using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.build.toolset;

public interface RebuildListenerCallback
{
	void projectAdded(IProjectNode project);
	void nodeAdded(INode node);
	void projectAdded(IProjectNode project, BuildTool buildTool);
	void nodeAdded(INode node, BuildTool buildTool);
} // RebuildListenerCallback
}
