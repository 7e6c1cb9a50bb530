/*
 * Listener with a single no-argument request to refresh option UI.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



public interface OptionParamUIListener
{
	void updateOptionUI();
}
}
