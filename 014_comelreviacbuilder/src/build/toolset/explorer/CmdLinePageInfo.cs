/*
 * Describes the command-line page for one build tool: a localized title and description, a help
 * context key and creation of a CmdLinePage bound to this info. It lists no options, so contains
 * always returns false and getOptParamInfos returns null.
 */
using System.Text;
using com.elrevia.cbuilder.build.explorer;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
	[
	JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPageInfo;")
	]
	public class CmdLinePageInfo : ToolOptionPageInfo
	{

		private BuildTool tool;

		public CmdLinePageInfo(BuildTool tool)
			: base()
		{
			this.tool = tool;
		}

		public virtual string getTitle()
		{
			return GlobalResources.GetString("strCommandLine");
		}

		public virtual string getDescription()
		{
			string format = GlobalResources.GetString("strCommandLineDesc");
			// If the strCommandLineDesc resource is missing, the resource name itself is used as
			// the format; the tool description fills {0} and its display name fills {1}.
			return string.Format(format ?? "strCommandLineDesc", this.tool.getDescription(), this.tool.getDisplayName());
		}

		public virtual string getHelpContext()
		{
			// Example: toolset key T and tool key C give HC_T_C_CmdLine.
			return string.Format("HC_{0}_{1}_{2}", this.tool.getToolset().getKey(), this.tool.getKey(), "CmdLine");
		}

		public virtual ToolOptionPage createPage(ToolOptionsPageHost host)
		{
			return new CmdLinePage(host, this);
		}

		public virtual BuildTool getBuildTool()
		{
			return this.tool;
		}

		public virtual bool contains(OptParamInfo optParamInfo)
		{
			return false;
		}

		public virtual OptParamInfo[] getOptParamInfos()
		{
			return null;
		}

		[JavaFlags(4227076)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
