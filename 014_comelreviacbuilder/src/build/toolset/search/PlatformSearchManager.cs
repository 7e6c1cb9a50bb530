using System;
using System.Collections;

namespace com.elrevia.cbuilder.build.toolset.search
{

	/// <summary>The PlatformSearchManager provides a centralized means to regisiter/unregister
	/// as part of the platformsearch list.</summary>
	public class PlatformSearchManager
	{

		/// <summary>list of search paths set by users - use to preserver registration order.</summary>
		private static readonly ArrayList searchPaths = new ArrayList();

		/// <summary>Registers a search path with the global toolset search manager.
		/// Ignores a null searchPath.</summary>
		///<param name="searchPath">Directory containing toolset data.
		///Alternativly can be a file that references toolset data.
		///</param>
		public static void registerPlatformSearchPath(java.io.File searchPath)
		{
			if (searchPath != null)
			{
				searchPaths.Add(searchPath);
			}
		}

		/// <summary>Unregisters a search path from the global toolset search manager.
		/// Removes any number of toolset search paths that reference the same
		/// path as the one passed in.</summary>
		///<param name="searchPath">Directory containing toolset data.
		///Alternativly can be a file that references toolset data.
		///</param>
		public static void unregisterPlatformSearchPath(java.io.File searchPath)
		{
			if (searchPath != null)
			{
				for (int i = 0; i < searchPaths.Count; i++)
				{
					// Paths match by their getPath() text, so the same folder written two
					// different ways counts as two entries.
					if (System.String.Equals(searchPath.getPath(), ((java.io.File)searchPaths[i]).getPath()))
					{
						searchPaths.RemoveAt(i);
						// Step back after a removal so the element that shifted into this slot is
						// still checked; without it, two adjacent equal paths would leave the
						// second one registered.
						i--;
					}
				}
			}
		}

		/// <summary>Gets array of registered/unregisted paths known by
		/// the ToolsetManager. </summary>
		public static java.io.File[] getPlatformSearchPaths()
		{
			// Hands back a copy in registration order, so callers cannot change the registered
			// list through the array.
			return (java.io.File[])searchPaths.ToArray(typeof(java.io.File));
		}
	}
}
