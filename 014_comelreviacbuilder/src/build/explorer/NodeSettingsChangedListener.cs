/*
 * Listener notified with the ExplorerNode whose settings changed.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



public interface NodeSettingsChangedListener
{
	void  nodeSettingsChanged(ExplorerNode node);
}
}
