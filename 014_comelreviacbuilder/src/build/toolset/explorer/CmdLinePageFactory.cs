/*
 * Registers a factory with the build option explorer that offers exactly one command-line page for
 * each host, built for the host's build tool.
 */
using com.elrevia.cbuilder.build.explorer;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
	[
	JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPageFactory;")
	]
	public class CmdLinePageFactory : ToolOptionPageFactory
	{

		public CmdLinePageFactory()
			: base()
		{
		}

		/// <summary>
		/// Creates one factory and registers it; neither version argument is used.
		/// </summary>
		public static void initOpenTool(sbyte majorVersion, sbyte minorVersion)
		{
			CmdLinePageFactory cmdLinePageFactory = new CmdLinePageFactory();
			BuildOptionExplorer.registerToolOptionPageFactory(cmdLinePageFactory);
		}

		/// <summary>
		/// Always returns a one-element array; the host must be a BuildContext for the cast.
		/// </summary>
		public virtual ToolOptionPageInfo[] getToolOptionPages(ToolOptionsPageHost host)
		{
			ToolOptionPageInfo[] toolOptionPageInfoArray = new ToolOptionPageInfo[1];
			toolOptionPageInfoArray[0] = new CmdLinePageInfo(((BuildContext)host).getBuildTool());
			return toolOptionPageInfoArray;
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
