/*
 * Abstract base for option page factories that leaves getToolOptionPages for each subclass to
 * implement.
 */
using com.elrevia.cbuilder.build.explorer;
using com.ms.vjsharp.cor;
namespace com.elrevia.cbuilder.build.toolset.ui
{
	[JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPageFactory;")]
	abstract public class ToolOptionPageHelper : ToolOptionPageFactory
	{
		abstract public ToolOptionPageInfo [] getToolOptionPages(ToolOptionsPageHost host);
	}
}
