/*
 * Extends ExplorerUIIntf with a getter and setter for a remembered boolean merge setting.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset;

public interface ExplorerArgumentUI : ExplorerUIIntf
{
	
	bool getLastMergeSetting();

	void setLastMergeSetting(bool lastMergeSetting);
} // ExplorerArgumentUI
}
