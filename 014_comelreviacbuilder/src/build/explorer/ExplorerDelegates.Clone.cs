/*
 * Both delegates clone with MemberwiseClone, a shallow copy. The clone shares the original's host,
 * option info, param info and live param objects rather than getting copies of them.
 */
namespace com.elrevia.cbuilder.build.explorer
{
	public partial class ExplorerOptionDelegate
	{
		private BOEToolOptionsPageHost host;
		private string group;
		private com.elrevia.cbuilder.build.toolset.OptionInfo optionInfo;

		public virtual object Clone() { return MemberwiseClone(); }
	}

	public partial class ExplorerParamDelegate
	{
		private com.elrevia.cbuilder.build.toolset.ParamInfo paramInfo;
		private com.elrevia.cbuilder.build.toolset.Param liveParam;

		public virtual object Clone() { return MemberwiseClone(); }
	}
}
