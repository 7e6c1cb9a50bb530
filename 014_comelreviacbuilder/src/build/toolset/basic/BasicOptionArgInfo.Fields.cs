/*
 * Fields of an option argument's description, with expand starting true. Clone copies shallowly,
 * so a copy shares the quoteChars and valueList lists with the original.
 */
namespace com.elrevia.cbuilder.build.toolset.basic
{
	public partial class BasicOptionArgInfo
	{
		protected static readonly string[] EMPTY_STRING = new string[0];
		protected string displayName;
		protected string description;
		protected string preValueSeparator;
		protected string separator;
		protected bool mergeAllowed;
		protected bool expand = true;
		protected bool split;
		protected bool quote;
		protected bool quoteSpace;
		protected bool duplicatesAllowed;
		protected int upperLimit;
		protected int lowerLimit;
		protected java.util.ArrayList quoteChars;
		protected java.util.List valueList;

		public virtual object Clone() { return MemberwiseClone(); }
	}
}
