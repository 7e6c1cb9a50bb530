/*
 * Holds one static, replaceable factory for SettingsManager instances. newSettingsManager
 * delegates to whichever factory is registered, starting with the BOESettingsManager one.
 */
using System.Windows.Forms;
using java.io;
using java.util;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.node;

namespace com.elrevia.cbuilder.build.explorer
{
 	public class SettingsManagerFactory
	{
		private static ISettingsManagerFactory factory = new BOESettingsManager.SettingsManagerFactory();

		public static void RegisterSettingsManagerFactory(ISettingsManagerFactory fact)
		{
			// A null argument is ignored, so the current factory stays in place.
			if (fact != null)
				factory = fact;
		}

		public static SettingsManager newSettingsManager(int flags)
		{
			return factory.newSettingsManager(flags);
		}
	}
}
