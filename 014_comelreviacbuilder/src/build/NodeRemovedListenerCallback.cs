/*
 * Callback contract with two removal notifications, one for a single INode and one for a whole
 * IProjectNode.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build
{



using com.elrevia.cbuilder.node;

public interface NodeRemovedListenerCallback
{
	void nodeRemoved(INode nodeRemoved);
	void projectRemoved(IProjectNode project);
} // NodeRemovedListenerCallback
}
