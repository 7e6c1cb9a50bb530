/*
 * Holds the description of an option's argument: display text, the separator strings around its
 * value, flags such as merge, expand, split and quote, the two limits, and two string collections
 * (quote characters and allowed values). Each collection is created on first add or set. Each
 * collection getter copies into a fresh array, falling back to EMPTY_STRING when the list is
 * missing or empty, so callers never get null and cannot alter the stored list through the array.
 * The string and collection setters ignore null and keep the old value, while the flag and limit
 * setters overwrite unconditionally.
 */
namespace com.elrevia.cbuilder.build.toolset.basic {
    using System.Collections;
    
    
    [ com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/OptionArgInfo;")]
    public partial class BasicOptionArgInfo : com.elrevia.cbuilder.build.toolset.OptionArgInfo {
        
        /// <summary>
        /// Both separators start as empty strings, so their getters return non-null text before any
        /// setter runs.
        /// </summary>
        public BasicOptionArgInfo() : 
                base() {
            this.preValueSeparator = "";
            this.separator = "";
        }
        
        /// <summary>
        /// These parameters are assigned directly. Unlike setSeparator and setPreValueSeparator, a
        /// null argument is stored here, overwriting the "" set just above.
        /// </summary>
        public BasicOptionArgInfo(string displayName, string description, string separator, string preValueSeparator) : 
                base() {
            this.preValueSeparator = "";
            this.separator = "";
            this.displayName = displayName;
            this.description = description;
            this.separator = separator;
            this.preValueSeparator = preValueSeparator;
        }
        
        /// <summary>
        /// Chains to the four-argument constructor, passing preArgSeparator as the pre-value
        /// separator, then fills the flags and limits. Mind that upperLimit comes before lowerLimit
        /// in the parameter order. quote, quoteSpace and duplicatesAllowed are not set by any
        /// constructor and keep their field values.
        /// </summary>
        public BasicOptionArgInfo(string displayName, string description, string separator, string preArgSeparator, bool mergeAllowed, bool expand, bool split, int upperLimit, int lowerLimit) : 
                this(displayName, description, separator, preArgSeparator) {
            this.mergeAllowed = mergeAllowed;
            this.expand = expand;
            this.split = split;
            this.upperLimit = upperLimit;
            this.lowerLimit = lowerLimit;
        }
        
        public virtual string getDisplayName() {
            return this.displayName;
        }
        
        public virtual void setDisplayName(string displayName) {
            this.displayName = displayName;
        }
        
        public virtual string getDescription() {
            return this.description;
        }
        
        public virtual void setDescription(string description) {
            this.description = description;
        }
        
        public virtual string getPreValueSeparator() {
            return this.preValueSeparator;
        }
        
        /// <summary>
        /// A null argument is ignored and the current separator kept; an empty string is accepted
        /// and stored.
        /// </summary>
        public virtual void setPreValueSeparator(string preValueSeparator) {
            if ((preValueSeparator != null)) {
                this.preValueSeparator = preValueSeparator;
            }
        }
        
        public virtual string getSeparator() {
            return this.separator;
        }
        
        public virtual void setSeparator(string separator) {
            if ((separator != null)) {
                this.separator = separator;
            }
        }
        
        public virtual bool getMergeAllowed() {
            return this.mergeAllowed;
        }
        
        public virtual void setMergeAllowed(bool mergeAllowed) {
            this.mergeAllowed = mergeAllowed;
        }
        
        public virtual bool getExpand() {
            return this.expand;
        }
        
        public virtual void setExpand(bool expand) {
            this.expand = expand;
        }
        
        public virtual bool getQuote() {
            return this.quote;
        }
        
        public virtual void setQuote(bool quote) {
            this.quote = quote;
        }
        
        public virtual bool getQuoteSpace() {
            return this.quoteSpace;
        }
        
        public virtual void setQuoteSpace(bool quoteSpace) {
            this.quoteSpace = quoteSpace;
        }
        
        /// <summary>
        /// Copies the list into a new array sized to it. For example, two stored entries yield a
        /// two-element array, and editing that array leaves the list unchanged.
        /// </summary>
        public virtual string[] getQuoteChars() {
            if (((this.quoteChars == null) 
                        || (this.quoteChars.size() <= 0))) {
                return EMPTY_STRING;
            }
            java.util.ArrayList t = this.quoteChars;
            int size = this.quoteChars.size();
            return ((string[])(t.toArray(new string[size])));
        }
        
        /// <summary>
        /// A null or zero-length array is ignored and the existing entries stay, so this cannot
        /// clear the list. Otherwise the list is reused and its contents replaced in array order,
        /// duplicates included.
        /// </summary>
        public virtual void setQuoteChars(string[] quoteChars) {
            if (((quoteChars != null) 
                        && (quoteChars.Length > 0))) {
                if ((this.quoteChars == null)) {
                    this.quoteChars = new java.util.ArrayList();
                }
                this.quoteChars.clear();
                for (int i = 0; (i < quoteChars.Length); i = (i + 1)) {
                    this.quoteChars.add(quoteChars[i]);
                }
            }
        }
        
        /// <summary>
        /// Appends without looking for an equal entry, so adding the same character twice stores it
        /// twice.
        /// </summary>
        public virtual void addQuoteChar(string quoteChar) {
            if (((quoteChar != null) 
                        && !("" == quoteChar))) {
                if ((this.quoteChars == null)) {
                    this.quoteChars = new java.util.ArrayList();
                }
                this.quoteChars.add(quoteChar);
            }
        }
        
        /// <summary>
        /// java.util.ArrayList.remove(Object) drops only the first equal entry, so after two adds
        /// of the same string one copy remains.
        /// </summary>
        public virtual void removeQuoteChar(string quoteChar) {
            if (((quoteChar != null) 
                        && (!("" == quoteChar) 
                        && ((this.quoteChars != null) 
                        && (this.quoteChars.size() > 0))))) {
                this.quoteChars.remove(quoteChar);
            }
        }
        
        public virtual bool getSplit() {
            return this.split;
        }
        
        public virtual void setSplit(bool split) {
            this.split = split;
        }
        
        public virtual int getUpperLimit() {
            return this.upperLimit;
        }
        
        public virtual void setUpperLimit(int upperLimit) {
            this.upperLimit = upperLimit;
        }
        
        public virtual int getLowerLimit() {
            return this.lowerLimit;
        }
        
        public virtual void setLowerLimit(int lowerLimit) {
            this.lowerLimit = lowerLimit;
        }
        
        public virtual string[] getValueList() {
            if (((this.valueList == null) 
                        || (this.valueList.size() <= 0))) {
                return EMPTY_STRING;
            }
            java.util.List li = this.valueList;
            int size = this.valueList.size();
            return ((string[])(li.toArray(new string[size])));
        }
        
        /// <summary>
        /// Unlike setQuoteChars, this replaces the list reference with the one built by
        /// JavaUtil.asList instead of refilling the current list. Null or empty input is ignored.
        /// </summary>
        public virtual void setValueList(string[] valueList) {
            if (((valueList != null) 
                        && (valueList.Length > 0))) {
                this.valueList = JavaUtil.asList(valueList);
            }
        }
        
        /// <summary>
        /// Null and empty items are skipped, and the list is created on first use.
        /// </summary>
        public virtual void addValueListItem(string valueListItem) {
            if (((valueListItem != null) 
                        && !("" == valueListItem))) {
                if ((this.valueList == null)) {
                    this.valueList = new java.util.ArrayList();
                }
                this.valueList.add(valueListItem);
            }
        }
        
        public virtual void removeValueListItem(string valueListItem) {
            if (((valueListItem != null) 
                        && (!("" == valueListItem) 
                        && ((this.valueList != null) 
                        && (this.valueList.size() > 0))))) {
                this.valueList.remove(valueListItem);
            }
        }
        
        public virtual bool allowDuplicates() {
            return this.duplicatesAllowed;
        }
        
        public virtual void setAllowDuplicates(bool allow) {
            this.duplicatesAllowed = allow;
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
