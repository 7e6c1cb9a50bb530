/*
 * Keeps a platform name and two ordered extension lists, one for output and one for clean. Each
 * list can be added to, removed from, or replaced wholesale.
 */
namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary>
	/// The extensions a tool writes, and cleans, for one node type on one platform.
	/// </summary>
	public class BasicBuildToolNodeTypePlatformOutput : BuildToolNodeTypePlatformOutput
	{
		private string platform;
		/// <summary>
		/// The lists allow duplicates. Add appends at the end, and remove drops only the first
		/// match.
		/// </summary>
		private java.util.List outputExtensions = new java.util.ArrayList();
		private java.util.List cleanExtensions = new java.util.ArrayList();

		public BasicBuildToolNodeTypePlatformOutput(string platform)
		{
			this.platform = platform;
		}

		public virtual string getPlatform() { return platform; }
		public virtual void setPlatform(string platform) { this.platform = platform; }
		public virtual string[] getOutputExtension() { return toArray(outputExtensions); }
		public virtual void addOutputExtension(string ext) { outputExtensions.add(ext); }
		public virtual void removeOutputExtension(string ext) { outputExtensions.remove(ext); }
		public virtual void setOutputExtensions(string[] exts) { set(outputExtensions, exts); }
		public virtual string[] getCleanExtension() { return toArray(cleanExtensions); }
		public virtual void addCleanExtension(string ext) { cleanExtensions.add(ext); }
		public virtual void removeCleanExtension(string ext) { cleanExtensions.remove(ext); }
		public virtual void setCleanExtensions(string[] exts) { set(cleanExtensions, exts); }

		/// <summary>
		/// Each get returns a new array, so changing that array leaves the list untouched.
		/// </summary>
		private static string[] toArray(java.util.List list)
		{
			return (string[]) list.toArray(new string[list.size()]);
		}

		private static void set(java.util.List list, string[] exts)
		{
			// The list is cleared first, so a null array leaves it empty rather than unchanged.
			list.clear();
			if (exts != null)
				foreach (string ext in exts)
					list.add(ext);
		}
	}
}
