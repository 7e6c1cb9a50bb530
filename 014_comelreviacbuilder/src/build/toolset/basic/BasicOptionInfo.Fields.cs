/*
 * Fields of an option's description: its texts, flags, argument description and ID lists.
 * showOnDefaultPropertyPage starts true, and the empty arrays are shared by every instance.
 */
namespace com.elrevia.cbuilder.build.toolset.basic
{
	public partial class BasicOptionInfo
	{
		private static readonly string[] EMPTY_STRING = new string[0];
		private static readonly InternalToolDefine[] EMPTY_TOOL_DEFINES = new InternalToolDefine[0];
		protected string key;
		protected string displayName;
		protected string description;
		protected string enabledText;
		protected string disabledText;
		protected string classification;
		protected string dependentOf;
		protected bool enabledByDefault;
		protected bool hasArg;
		protected bool argRequired;
		protected bool project;
		protected bool hasPropertyPage;
		protected bool showOnDefaultPropertyPage = true;
		protected OptionArgInfo argInfo;
		protected java.util.List infoIDs;
		protected java.util.List inputIDs;
		protected java.util.List iDefines;

		/// <summary>
		/// MemberwiseClone copies shallowly, so the clone shares argInfo and the infoIDs, inputIDs
		/// and iDefines lists with this object.
		/// </summary>
		public virtual object Clone() { return MemberwiseClone(); }
	}
}
