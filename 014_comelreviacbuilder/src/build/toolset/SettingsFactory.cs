using System;

namespace com.elrevia.cbuilder.build.toolset
{

	/// <summary>SettingsFactory creates Settings objects.
	/// </summary>
	public class SettingsFactory
	{
		/// <summary>
		/// The basic settings factory until one is registered; a later registration replaces the
		/// earlier one.
		/// </summary>
		private static ISettingsFactory settingsFactory = com.elrevia.cbuilder.build.toolset.basic.BasicSettings.getSettingsFactory();

		public static void   registerSettingsFactory(ISettingsFactory factory)
		{
			// A null factory is ignored, so a factory that is already set can never be cleared.
			if (factory != null)
			{
				settingsFactory = factory;
			}
		}

		/// <summary>Factory method to create Settings objects.
		/// </summary>
		/// <param name="buildTool">The tool that the Settings will be nested within.
		/// </param>
		/// <param name="key">Key identifier for the Settings object.
		/// </param>
		/// <returns> Settings
		/// </returns>
		public static Settings   newSettings(BuildTool buildTool, System.String key)
		{
			// The basic settings factory serves until another is registered.
			return settingsFactory.newSettings(buildTool, key);
		}

		/// <summary>Factory method to create Settings objects.
		/// </summary>
		/// <param name="buildTool">The tool that the Settings will be nested within.
		/// </param>
		/// <param name="key">Key identifier for the Settings object.
		/// </param>
		/// <param name="displayName">Display name for the Settings object.
		/// </param>
		/// <param name="description">Description for the Settings object.
		/// </param>
		/// <returns> Settings
		/// </returns>
		public static Settings   newSettings(BuildTool buildTool, System.String key, System.String displayName, System.String description)
		{
			return settingsFactory.newSettings(buildTool, key, displayName, description);
		}
	}
}
