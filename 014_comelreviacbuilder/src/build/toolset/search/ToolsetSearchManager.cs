using System;

namespace com.elrevia.cbuilder.build.toolset.search
{

	/// <summary>The ToolsetSearchManager provides a centralized means to register/unregister
	/// as part of the toolset search list used by the ToolsetManager.
	/// 
	/// </summary>
	public class ToolsetSearchManager
	{

		/// <summary>list of search paths set by users - use to preserver registration order.
		/// 
		/// </summary>
		private static readonly System.Collections.ArrayList searchPaths = new System.Collections.ArrayList();

		/// <summary>Registers a search path with the global toolset search manager.
		/// Ignores a null searchPath.
		/// 
		/// </summary>
		///<param name="searchPath">Directory containing toolset data.
		///Alternativly can be a file that references toolset data.
		///
		///</param>
		public static void registerToolsetSearchPath(java.io.File searchPath)
		{
			if (searchPath != null)
			{
				searchPaths.Add(searchPath);
			}
		}

		/// <summary>Unregisters a search path from the global toolset search manager.
		/// Removes any number of toolset search paths that reference the same
		/// path as the one passed in.
		/// 
		/// </summary>
		///<param name="searchPath">Directory containing toolset data.
		///Alternativly can be a file that references toolset data.
		///
		///</param>
		public static void unregisterToolsetSearchPath(java.io.File searchPath)
		{
			if (searchPath != null)
			{
				for (int i = 0; i < searchPaths.Count; i++)
				{
					// Comparison uses getPath() strings, not File identity, so every entry with
					// the same path text is removed.
					if (System.String.Equals(searchPath.getPath(), ((java.io.File) searchPaths[i]).getPath()))
					{
						searchPaths.RemoveAt(i);
						// Step back after RemoveAt, because the next entry has moved into index i;
						// without this, adjacent duplicates would survive the unregister.
						i--;
					}
				}
			}
		}

		/// <summary>Gets array of registered/unregisted paths known by
		/// the ToolsetManager.  The paths can be directories containing
		/// toolsets or they can be .xml files that reference toolset
		/// data.
		/// 
		/// </summary>
		public static java.io.File[] getToolsetSearchPaths()
		{
			// Returns a copy in registration order; an empty array when nothing is registered.
			return (java.io.File[]) searchPaths.ToArray(typeof(java.io.File));
		}
	}
}
