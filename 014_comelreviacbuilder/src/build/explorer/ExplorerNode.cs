#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



using com.elrevia.cbuilder.node;

/// <summary>
/// Access to a Node -- enables a node to act for a source file,
/// a project or a toolset
/// </summary>
public interface ExplorerNode
{
	/// <summary>
	/// One abstraction stands for a source file, a project or a toolset.
	/// </summary>
	INode getNode();
        
	java.io.File getUrl();
	IProjectNode getProject();

	System.String getDisplayName();

	/// <summary>
	/// When true, getProjectBuildToolKey returns a key. Otherwise it returns null.
	/// </summary>
	bool isProjectOutputNode();
    
	/// <summary>
	/// The Key of the project output node for a project output tool, or null
	/// if is not a project output node.
	/// </summary>
	/// <returns>Key for project output tool</returns>
	System.String getProjectBuildToolKey();

	/// <summary>
	/// Set if this node is the default application node for a project
	/// </summary>
	/// <returns>default project node</returns>
	bool isDefaultProjectNode();
    
	/// <summary>
	/// Marks nodes that stand for option sets and not real files.
	/// </summary>
	bool isOptionSet();
} // ExplorerNode
}
