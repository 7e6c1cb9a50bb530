/*
 * Produces an array of ToolOptionPageInfo for a given ToolOptionsPageHost.
 */
#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



public interface ToolOptionPageFactory
{
	ToolOptionPageInfo [] getToolOptionPages(ToolOptionsPageHost host);
} // ToolOptionPageFactory
}
