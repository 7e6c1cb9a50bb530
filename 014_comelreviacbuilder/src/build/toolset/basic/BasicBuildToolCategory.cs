/*
 * Holds a category's key, display name and description as set at construction, each of which can
 * be replaced through its setter.
 */
namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary>
	/// A category of build tools, as BuildToolCategoryManager registers them.
	/// </summary>
	public class BasicBuildToolCategory : BuildToolCategory
	{
		private string key;
		private string displayName;
		private string description;

		/// <summary>
		/// Values are stored exactly as given, with no check for null or empty strings, and each
		/// getter returns what was last stored.
		/// </summary>
		public BasicBuildToolCategory(string key, string displayName, string description)
		{
			this.key = key;
			this.displayName = displayName;
			this.description = description;
		}

		public virtual string getKey() { return key; }
		public virtual void setKey(string key) { this.key = key; }
		public virtual string getDisplayName() { return displayName; }
		public virtual void setDisplayName(string displayName) { this.displayName = displayName; }
		public virtual string getDescription() { return description; }
		public virtual void setDescription(string description) { this.description = description; }
	}
}
