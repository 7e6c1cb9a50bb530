/*
 * Holds a static set of storages for which UnifiedDiagramDataLoader.Load returns at once; register
 * and unregister add and remove them.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl.unified
{

	using Elrevia.Together.InternalAPI;
	using Elrevia.Together.InternalAPI.Util;

	internal class Watchdog
	{
		internal static void register(IDSStorage c)
		{
			s_skip.Add(c);
		}

		internal static bool contains(IDSStorage c)
		{
			return s_skip.Contains(c);
		}

		internal static void unregister(IDSStorage c)
		{
			s_skip.Remove(c);
		}

		private static Hashset s_skip = new Hashset();
	}
}
