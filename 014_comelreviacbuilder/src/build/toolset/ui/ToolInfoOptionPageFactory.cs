/*
 * Registers a factory with the build option explorer that contributes exactly one debug info page
 * per host, describing that host's build tool.
 */
using com.elrevia.cbuilder.build.explorer;
using com.ms.vjsharp.cor;
namespace com.elrevia.cbuilder.build.toolset.ui
{	[JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPageFactory;")]
	public class ToolInfoOptionPageFactory : com.elrevia.cbuilder.build.explorer.ToolOptionPageFactory
	{
		/// <summary>
		/// The version arguments are not read; each call registers a new factory instance.
		/// </summary>
		static public void initOpenTool(sbyte majorVersion, sbyte minorVersion)
		{
			BuildOptionExplorer.registerToolOptionPageFactory(new ToolInfoOptionPageFactory());
		}
		
		public ToolOptionPageInfo [] getToolOptionPages(ToolOptionsPageHost host)
		{
			ToolOptionPageInfo [] ret = new ToolOptionPageInfo[] 
			{
				new ToolInfoOptionPageInfo(host.getBuildTool())
			};
			return ret;
		}
	}
}
