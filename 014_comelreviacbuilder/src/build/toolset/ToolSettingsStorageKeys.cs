/*
 * Builds the string keys under which per-option and per-parameter settings are stored, and the
 * category names that scope those keys. Each overload that takes an Option or Param unwraps its
 * OptionInfo or ParamInfo and produces the same key as the info overload, so both call paths reach
 * one entry. optionEnabledPattern turns an enable key back into its option key.
 */
#pragma warning disable 1591

namespace com.elrevia.cbuilder.build.toolset
{
	using com.elrevia.cbuilder.build;

	public class ToolSettingsStorageKeys : BuildIntf
	{
		protected ToolSettingsStorageKeys() : base()
		{
		}
		/// <summary>
		/// Group 1 captures the option key, and only letters, digits and underscores match there.
		/// The pattern is unanchored, so it can also match inside a longer string.
		/// </summary>
		public static readonly System.Text.RegularExpressions.Regex optionEnabledPattern = new System.Text.RegularExpressions.Regex("option\\.([_A-Za-z0-9]*)\\.enabled");
		public static System.String getOptionEnableProperty(OptionInfo optionInfo)
		{
			// An option key "warn" yields "option.warn.enabled". The arg, arg merge, param and
			// param merge keys use the same dotted form.
			return System.String.Format("option.{0}.enabled", new System.Object[] { optionInfo.getKey() });
		}
		public static System.String getOptionEnableProperty(Option option)
		{
			return ToolSettingsStorageKeys.getOptionEnableProperty(option.getOptionInfo());
		}
		public static System.String getOptionArgMergeProperty(OptionInfo optionInfo)
		{
			return System.String.Format("option.{0}.arg.merge", new System.Object[] { optionInfo.getKey() });
		}
		public static System.String getOptionArgMergeProperty(Option option)
		{
			return ToolSettingsStorageKeys.getOptionArgMergeProperty(option.getOptionInfo());
		}
		public static System.String getParamProperty(Param param)
		{
			return ToolSettingsStorageKeys.getParamProperty(param.getParamInfo());
		}
		public static System.String getParamProperty(ParamInfo paramInfo)
		{
			return System.String.Format("param.{0}", new System.Object[] { paramInfo.getKey() });
		}
		public static System.String getParamMergeProperty(Param param)
		{
			return ToolSettingsStorageKeys.getParamMergeProperty(param.getParamInfo());
		}
		public static System.String getParamMergeProperty(ParamInfo paramInfo)
		{
			return System.String.Format("param.{0}.merge", new System.Object[] { paramInfo.getKey() });
		}
		public static System.String getOptionArgProperty(Option option)
		{
			return System.String.Format("option.{0}.arg", new System.Object[] { option.getOptionInfo().getKey() });
		}
		public static System.String getOptionArgProperty(OptionInfo optionInfo)
		{
			return System.String.Format("option.{0}.arg", new System.Object[] { optionInfo.getKey() });
		}
		/// <summary>
		/// When platform and configuration are both null, the category is only "toolset.tool", for
		/// example "ts.cc". When just one is null it becomes "*", so platform "win" with no
		/// configuration gives "win.*.ts.cc".
		/// </summary>
		public static System.String getOptionParamCategory(System.String platformKey, System.String configKey, System.String toolsetKey, System.String buildToolKey)
		{
			if (platformKey == null && configKey == null)
			{
				return System.String.Format("{0}.{1}", new System.Object[] { toolsetKey, buildToolKey });
			}
			if (platformKey == null)
				platformKey = "*";
			if (configKey == null)
				configKey = "*";
			return System.String.Format("{0}.{1}.{2}.{3}", new System.Object[] { platformKey, configKey, toolsetKey, buildToolKey });
		}
    }
}
