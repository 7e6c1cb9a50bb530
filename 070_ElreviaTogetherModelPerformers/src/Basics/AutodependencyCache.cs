/*
 * Keeps a process-wide, two-way index of autodependency entries: each entry put here is stored
 * both by its uin and by its origin element, so it can be found or removed from either side, and
 * removing by one key also drops the other.
 */
using System;
using System.Collections;

namespace Elrevia.Together.ModelPerformers.Basics
{

	public class AutodependencyCache
	{
		// stores as key the uin of the origin element and as value the AutodependencyCacheEntry object 
		private static Hashtable uinCache = new Hashtable();

		// stores as key the SCI origin element and as value the AutodependencyCacheEntry object
		private static Hashtable elementCache = new Hashtable();

		/// <summary>
		/// Wraps the four values in a new entry; a later put with the same uin or origin replaces
		/// the earlier mapping for that key.
		/// </summary>
		public static void putAutodependency(String uin, SCI.SciElement origin, SCI.SciElement source, SCI.SciElement destination)
		{
			AutodependencyCacheEntry ends = new AutodependencyCacheEntry(uin, origin, source, destination);
			putAutodependency(uin, ends);
		}

		public static void putAutodependency(String uin, AutodependencyCacheEntry ends)
		{
			uinCache[uin] = ends;
			// Hashtable rejects a null key, so the entry's origin must be non-null here.
			elementCache[ends.Origin] = ends;
		}

		public static AutodependencyCacheEntry getAutodependency(String uin)
		{
			return (AutodependencyCacheEntry)uinCache[uin];
		}

		public static AutodependencyCacheEntry getAutodependency(SCI.SciElement origin)
		{
			return (AutodependencyCacheEntry)elementCache[origin];
		}

		public static void remove(String uin)
		{
			AutodependencyCacheEntry ends = (AutodependencyCacheEntry)uinCache[uin];
			if (ends != null)
			{
				if (ends.Origin != null) elementCache.Remove(ends.Origin);
				uinCache.Remove(uin);
			}
		}

		public static void remove(SCI.SciElement origin)
		{
			AutodependencyCacheEntry ends = (AutodependencyCacheEntry)elementCache[origin];
			if (ends != null)
			{
				if (ends.Uin != null) uinCache.Remove(ends.Uin);
				elementCache.Remove(origin);
			}
		}

		public static void clearAll()
		{
			uinCache.Clear();
			elementCache.Clear();
		}
	}
}
