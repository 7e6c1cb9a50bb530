namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary>
	/// An option argument whose value is a list of strings; the limit bounds its length (-1: none).
	/// </summary>
	public class BasicStringListOptionArgInfo : BasicOptionArgInfo, StringListOptionArgInfo
	{
		private int limit = -1;

		public BasicStringListOptionArgInfo()
		{
		}

		public BasicStringListOptionArgInfo(string displayName, string description, string separator, string preValueSeparator) : base(displayName, description, separator, preValueSeparator)
		{
		}

		public virtual int getLimit() { return limit; }
		public virtual void setLimit(int limit) { this.limit = limit; }
	}
}
