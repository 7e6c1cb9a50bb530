using System.Runtime.InteropServices;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset;
namespace com.elrevia.cbuilder.build.explorer
{
	/// <summary> This is the context within a 3 dimentional space.  The three dimentions are
	/// the IProject, IBuildConfiguration, and TargetPlatform.
	///
	/// </summary>
	[GuidAttribute("B1022BF7-7590-42f6-88F5-ED7F64517090")]
	[ComVisible(true)]
	public interface BuildContext
	{
		/// <summary>
		/// A node paired with a configuration, platform and tool identifies which settings are read
		/// or written.
		/// </summary>
		INode getNode();
		IBuildConfiguration getBuildConfiguration();
		TargetPlatform getTargetPlatform();
		BuildTool getBuildTool();
		
		/// <summary> This Base Class holds a context that is set at creation.
		///
		/// </summary>
		public class Basic : BuildContext
		{
			private INode node;
			
			private IBuildConfiguration buildConfig;
			
			private TargetPlatform platform;
			
			private BuildTool buildTool;
			
			public static BuildContext getBuildContext(INode node, IBuildConfiguration buildConfig, TargetPlatform platform, BuildTool buildTool)
			{
				return new BuildContext.Basic(node, buildConfig, platform, buildTool);
			}
			
			public Basic(INode node, IBuildConfiguration buildConfig, TargetPlatform platform, BuildTool buildTool)
			{
				this.node = node;
				this.buildConfig = buildConfig;
				this.platform = platform;
				this.buildTool = buildTool;
			}
			
			public virtual INode getNode()
			{
				return this.node;
			}
			
			public virtual IBuildConfiguration getBuildConfiguration()
			{
				return buildConfig;
			}
			
			public virtual TargetPlatform getTargetPlatform()
			{
				return this.platform;
			}
			
			public virtual BuildTool getBuildTool()
			{
				return buildTool;
			}
		}
	}
}
