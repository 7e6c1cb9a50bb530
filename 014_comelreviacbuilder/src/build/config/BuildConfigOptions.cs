namespace com.elrevia.cbuilder.build.config
{
	using com.elrevia.cbuilder.properties;

	/// <summary>
	/// The project properties that hold its build configurations: the active one's ID, how many
	/// there are besides the default, and whether the default is left out when there are none.
	/// </summary>
	public class BuildConfigOptions
	{
		public const string CATEGORY = "buildconfig";
		public static readonly NodeProperty ACTIVECONFIG = new NodeProperty(CATEGORY, "activeconfig", "-1");
		public static readonly NodeProperty CONFIGURATIONCOUNT = new NodeProperty(CATEGORY, "configurationcount", "0");
		public static readonly NodeBooleanProperty EXCLUDEDEFAULTWHENZERO = new NodeBooleanProperty(CATEGORY, "excludedefaultwhenzero", false);
	}
}
