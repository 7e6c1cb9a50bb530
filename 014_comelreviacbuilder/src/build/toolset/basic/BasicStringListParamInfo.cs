namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary>
	/// A parameter whose value is a list of strings; the limit bounds its length (-1: none).
	/// </summary>
	public class BasicStringListParamInfo : BasicParamInfo, StringListParamInfo
	{
		private int limit = -1;

		public BasicStringListParamInfo(string key) : base(key)
		{
		}

		public virtual int getLimit() { return limit; }
		public virtual void setLimit(int limit) { this.limit = limit; }
	}
}
