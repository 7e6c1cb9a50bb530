/*
 * Pairs a macro value with the platform it applies to. Both are fixed at construction, since the
 * class offers getters only.
 */
namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary>
	/// A macro's initial value for one platform.
	/// </summary>
	public class BasicBuildToolMacroInitialValue : BuildToolRequiredMacroInitialValue
	{
		private string value;
		private string platform;

		public BasicBuildToolMacroInitialValue(string value, string platform)
		{
			this.value = value;
			this.platform = platform;
		}

		public virtual string getPlatform() { return platform; }
		public virtual string getValue() { return value; }
	}
}
