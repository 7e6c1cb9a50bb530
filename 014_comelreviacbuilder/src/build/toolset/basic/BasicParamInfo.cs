/*
 * Holds one tool parameter's description: its key, texts, separators, quoting rules, count limits,
 * and its ID and value arrays, all read and set through plain accessors. The key is fixed at
 * construction, and every other field can be changed later through a setter. Array setters turn
 * null into a shared empty array and separator setters ignore null. The array and separator
 * getters therefore never return null, unless the long constructor was given a null separator.
 */
namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary>
	/// The description of a tool's parameter, as a tool definition gives it.
	/// </summary>
	public class BasicParamInfo : ParamInfo
	{
		/// <summary>
		/// One empty array shared by all instances stands in for every missing array, so callers
		/// can loop over a getter's result without a null check.
		/// </summary>
		private static readonly string[] EMPTY_STRING = new string[0];
		protected string key;
		protected string displayName;
		protected string description;
		protected string classification;
		/// <summary>
		/// Separators start empty rather than null, so a param built from its key alone returns
		/// empty separators.
		/// </summary>
		protected string preValueSeparator = "";
		protected string postValueSeparator = "";
		protected string separator = "";
		protected bool mergeAllowed;
		protected bool expand = true;
		protected bool skip;
		protected bool project;
		protected bool quote;
		protected bool quoteSpace;
		protected bool duplicatesAllowed;
		protected bool showOnDefaultPropertyPage = true;
		protected bool hasPropertyPage;
		protected int upperLimit;
		protected int lowerLimit;
		protected string[] infoIDs = EMPTY_STRING;
		protected string[] inputIDs = EMPTY_STRING;
		protected string[] quoteChars = EMPTY_STRING;
		protected string[] valueList = EMPTY_STRING;

		/// <summary>
		/// Leaves every field but the key at its default.
		/// </summary>
		public BasicParamInfo(string key)
		{
			this.key = key;
		}

		/// <summary>
		/// Chains to the key constructor, then assigns the arguments directly; unlike the setters,
		/// it stores a null separator as null.
		/// </summary>
		public BasicParamInfo(string key, string displayName, string description, bool mergeAllowed, string preValueSeparator, string separator, bool project, bool expand, int upperLimit, int lowerLimit) : this(key)
		{
			this.displayName = displayName;
			this.description = description;
			this.mergeAllowed = mergeAllowed;
			this.preValueSeparator = preValueSeparator;
			this.separator = separator;
			this.project = project;
			this.expand = expand;
			this.upperLimit = upperLimit;
			this.lowerLimit = lowerLimit;
		}

		public virtual string getKey() { return key; }
		public virtual string getDisplayName() { return displayName; }
		public virtual void setDisplayName(string displayName) { this.displayName = displayName; }
		public virtual string getDescription() { return description; }
		public virtual void setDescription(string description) { this.description = description; }
		public virtual string getClassification() { return classification; }
		public virtual void setClassification(string classification) { this.classification = classification; }
		/// <summary>
		/// Returns the stored array itself, so a caller changing its elements changes this
		/// description.
		/// </summary>
		public virtual string[] getInfoIDs() { return infoIDs; }
		/// <summary>
		/// A null array is replaced by the shared empty one. Any other array is kept as given, not
		/// copied, so later changes to it by the caller show here.
		/// </summary>
		public virtual void setInfoIDs(string[] ids) { infoIDs = ids != null ? ids : EMPTY_STRING; }
		public virtual string[] getInputIDs() { return inputIDs; }
		public virtual void setInputIDs(string[] ids) { inputIDs = ids != null ? ids : EMPTY_STRING; }
		public virtual bool getShowOnDefaultPropertyPage() { return showOnDefaultPropertyPage; }
		public virtual void setShowOnDefaultPropertyPage(bool show) { showOnDefaultPropertyPage = show; }
		public virtual bool getHasPropertyPage() { return hasPropertyPage; }
		public virtual void setHasPropertyPage(bool value) { hasPropertyPage = value; }
		public virtual bool isProject() { return project; }
		public virtual void setIsProject(bool project) { this.project = project; }
		public virtual string getPreValueSeparator() { return preValueSeparator; }
		/// <summary>
		/// A null separator is ignored and the previous value stays.
		/// </summary>
		public virtual void setPreValueSeperator(string separator) { if (separator != null) preValueSeparator = separator; }
		public virtual string getPostValueSeparator() { return postValueSeparator; }
		public virtual void setPostValueSeperator(string separator) { if (separator != null) postValueSeparator = separator; }
		public virtual string getSeparator() { return separator; }
		public virtual void setSeperator(string separator) { if (separator != null) this.separator = separator; }
		public virtual bool skipEmpty() { return skip; }
		public virtual void setSkipEmpty(bool skip) { this.skip = skip; }
		public virtual bool getMergeAllowed() { return mergeAllowed; }
		public virtual void setMergeAllowed(bool mergeAllowed) { this.mergeAllowed = mergeAllowed; }
		public virtual bool getExpand() { return expand; }
		public virtual void setExpand(bool expand) { this.expand = expand; }
		public virtual bool getQuote() { return quote; }
		public virtual void setQuote(bool quote) { this.quote = quote; }
		public virtual bool getQuoteSpace() { return quoteSpace; }
		public virtual void setQuoteSpace(bool quoteSpace) { this.quoteSpace = quoteSpace; }
		public virtual string[] getQuoteChars() { return quoteChars; }
		public virtual void setQuoteChars(string[] chars) { quoteChars = chars != null ? chars : EMPTY_STRING; }
		public virtual int getUpperLimit() { return upperLimit; }
		public virtual void setUpperLimit(int limit) { upperLimit = limit; }
		public virtual int getLowerLimit() { return lowerLimit; }
		public virtual void setLowerLimit(int limit) { lowerLimit = limit; }
		public virtual string[] getValueList() { return valueList; }
		public virtual void setValueList(string[] values) { valueList = values != null ? values : EMPTY_STRING; }
		public virtual bool allowDuplicates() { return duplicatesAllowed; }
		public virtual void setAllowDuplicates(bool allow) { duplicatesAllowed = allow; }
		/// <summary>
		/// MemberwiseClone copies shallowly, so the clone shares the arrays with this object. The
		/// setters replace arrays instead of writing into them, so setting one on either object
		/// leaves the other alone.
		/// </summary>
		public virtual object Clone() { return MemberwiseClone(); }
	}
}
