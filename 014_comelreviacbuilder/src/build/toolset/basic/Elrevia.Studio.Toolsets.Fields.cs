/*
 * Fields for the file-list and plain option arguments, the params and their descriptions. The file
 * lists start null, and EMPTY_FILE is one empty array shared within each class.
 */
namespace com.elrevia.cbuilder.build.toolset.basic
{
	public partial class BasicFileListOptionArg
	{
		private static readonly java.io.File[] EMPTY_FILE = new java.io.File[0];
		protected java.util.List files;
	}

	public partial class BasicFileListOptionArgInfo
	{
		/// <summary>
		/// The file-list descriptions' limit and flags start at 0 and false.
		/// </summary>
		protected bool dirOnly;
		protected bool osSeparatorEnabled;
		protected int limit;
	}

	public partial class BasicFileListParam
	{
		private static readonly java.io.File[] EMPTY_FILE = new java.io.File[0];
		protected java.util.List files;
	}

	public partial class BasicFileListParamInfo
	{
		protected bool dirOnly;
		protected bool osSeparatorEnabled;
		protected int limit;
	}

	public partial class BasicOptionArg
	{
		protected OptionArgInfo info;
		protected string value;
		protected string merge;

		/// <summary>
		/// Clone copies shallowly, so the clone shares the info object with the original.
		/// </summary>
		public virtual object Clone() { return MemberwiseClone(); }
	}

	public partial class BasicParam
	{
		protected static readonly string[] EMPTY_STRING = new string[0];
		protected ParamInfo info;
		protected string value;
		protected bool merge;
		protected int flags;

		public virtual object Clone() { return MemberwiseClone(); }
	}
}
