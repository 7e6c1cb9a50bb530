/*
 * Describes one tool option: its key, display and help text, and the text used when it is enabled
 * or disabled. It also records whether the option takes an argument, with an attached
 * OptionArgInfo, and holds lists of info IDs, input IDs and internal tool defines. The
 * constructors chain from the key-only form, each adding more fields, and the key-only form sets
 * the default flags. Equality follows the key alone, while CompareTo sorts by the "displayName
 * (enabledText)" string from ToString. List getters return fresh arrays and fall back to shared
 * empty constants instead of null.
 */
namespace com.elrevia.cbuilder.build.toolset.basic {
    using System;
    using System.Collections;
    
    
    [ com.ms.vjsharp.cor.JavaInterfaces("2;com/elrevia/cbuilder/build/toolset/OptionInfo;System/IComparable;")]
    public partial class BasicOptionInfo : com.elrevia.cbuilder.build.toolset.OptionInfo, 
            IComparable {
        
        /// <summary>
        /// Every other constructor chains here. Options therefore start not enabled by default,
        /// with no argument, no required argument, no property page and no parent option.
        /// </summary>
        public BasicOptionInfo(string key) : 
                base() {
            this.enabledByDefault = false;
            this.hasArg = false;
            this.argRequired = false;
            this.hasPropertyPage = false;
            this.dependentOf = null;
            this.key = key;
        }
        
        public BasicOptionInfo(string key, string enabledText) : 
                this(key) {
            this.enabledText = enabledText;
        }
        
        public BasicOptionInfo(string key, string enabledText, string displayName, string description) : 
                this(key, enabledText) {
            this.displayName = displayName;
            this.description = description;
        }
        
        /// <summary>
        /// hasArg is derived from the argument info, so passing null marks the option as taking no
        /// argument.
        /// </summary>
        public BasicOptionInfo(string key, string enabledText, string displayName, string description, com.elrevia.cbuilder.build.toolset.OptionArgInfo optArgInfo) : 
                this(key, enabledText, displayName, description) {
            this.argInfo = optArgInfo;
            this.hasArg = (optArgInfo != null);
        }
        
        public BasicOptionInfo(string key, string enabledText, string displayName, string description, com.elrevia.cbuilder.build.toolset.OptionArgInfo optArgInfo, bool enabledByDefault, string disabledText) : 
                this(key, enabledText, displayName, description, optArgInfo) {
            this.enabledByDefault = enabledByDefault;
            this.disabledText = disabledText;
        }
        
        public BasicOptionInfo(string key, string enabledText, string displayName, string description, com.elrevia.cbuilder.build.toolset.OptionArgInfo optArgInfo, bool enabledByDefault, string disabledText, bool project) : 
                this(key, enabledText, displayName, description, optArgInfo, enabledByDefault, disabledText) {
            this.project = project;
        }
        
        public virtual string getKey() {
            return this.key;
        }
        
        public virtual void setKey(string key) {
            this.key = key;
        }
        
        public virtual string getDisplayName() {
            return this.displayName;
        }
        
        public virtual void setDisplayName(string displayname) {
            this.displayName = displayname;
        }
        
        public virtual string getDescription() {
            return this.description;
        }
        
        public virtual void setDescription(string description) {
            this.description = description;
        }
        
        public virtual string getEnabledText() {
            return this.enabledText;
        }
        
        public virtual void setEnabledText(string enabledText) {
            this.enabledText = enabledText;
        }
        
        public virtual string getDisabledText() {
            return this.disabledText;
        }
        
        public virtual void setDisabledText(string disabledText) {
            this.disabledText = disabledText;
        }
        
        public virtual bool isEnabledByDefault() {
            return this.enabledByDefault;
        }
        
        public virtual void setEnabledByDefault(bool enabledByDefault) {
            this.enabledByDefault = enabledByDefault;
        }
        
        public virtual bool hasArgument() {
            return this.hasArg;
        }
        
        public virtual void sethasArgument(bool hasArgument) {
            this.hasArg = hasArgument;
        }
        
        public virtual bool getArgRequired() {
            return this.argRequired;
        }
        
        public virtual void setArgRequired(bool argRequired) {
            this.argRequired = argRequired;
        }
        
        public virtual bool isProject() {
            return this.project;
        }
        
        public virtual void setIsProject(bool project) {
            this.project = project;
        }
        
        public virtual com.elrevia.cbuilder.build.toolset.OptionArgInfo getOptionArgInfo() {
            return this.argInfo;
        }
        
        /// <summary>
        /// Only argInfo changes here and hasArg keeps its value. A caller swapping argument info in
        /// or out must set hasArg separately through sethasArgument.
        /// </summary>
        public virtual void setOptionArgInfo(com.elrevia.cbuilder.build.toolset.OptionArgInfo optArgInfo) {
            this.argInfo = optArgInfo;
        }
        
        /// <summary>
        /// Any OptionInfo with an equal key counts as equal, not just a BasicOptionInfo. Display
        /// text, argument info and flags are ignored.
        /// </summary>
        public override bool Equals(object o) {
            return (((o is com.elrevia.cbuilder.build.toolset.OptionInfo) 
                        && com.ms.vjsharp.lang.StringImpl.equals(((com.elrevia.cbuilder.build.toolset.OptParamInfo)((com.elrevia.cbuilder.build.toolset.OptionInfo)(o))).getKey(), this.getKey())));
        }
        
        /// <summary>
        /// Returns a new array copy. When the list is missing or empty, the shared EMPTY_STRING is
        /// returned instead of null.
        /// </summary>
        public virtual string[] getInfoIDs() {
            if (((this.infoIDs == null) 
                        || (this.infoIDs.size() <= 0))) {
                return EMPTY_STRING;
            }
            java.util.List t = this.infoIDs;
            int size = this.infoIDs.size();
            return ((string[])(t.toArray(new string[size])));
        }
        
        /// <summary>
        /// A null or empty array leaves the existing IDs untouched. Otherwise the list is cleared
        /// and refilled in order, so the call replaces rather than appends.
        /// </summary>
        public virtual void setInfoIDs(string[] infoIDs) {
            if (((infoIDs != null) 
                        && (infoIDs.Length > 0))) {
                if ((this.infoIDs == null)) {
                    this.infoIDs = new java.util.ArrayList();
                }
                this.infoIDs.clear();
                for (int i = 0; (i < infoIDs.Length); i = (i + 1)) {
                    string id = infoIDs[i];
                    this.infoIDs.add(id);
                }
            }
        }
        
        public virtual string[] getInputIDs() {
            if (((this.inputIDs == null) 
                        || (this.inputIDs.size() <= 0))) {
                return EMPTY_STRING;
            }
            java.util.List t = this.inputIDs;
            int size = this.inputIDs.size();
            return ((string[])(t.toArray(new string[size])));
        }
        
        /// <summary>
        /// Follows the same rule as setInfoIDs: null or empty input never clears the current input
        /// IDs.
        /// </summary>
        public virtual void setInputIDs(string[] inputIDs) {
            if (((inputIDs != null) 
                        && (inputIDs.Length > 0))) {
                if ((this.inputIDs == null)) {
                    this.inputIDs = new java.util.ArrayList();
                }
                this.inputIDs.clear();
                for (int i = 0; (i < inputIDs.Length); i = (i + 1)) {
                    this.inputIDs.add(inputIDs[i]);
                }
            }
        }
        
        public virtual bool getShowOnDefaultPropertyPage() {
            return this.showOnDefaultPropertyPage;
        }
        
        public virtual void setShowOnDefaultPropertyPage(bool show) {
            this.showOnDefaultPropertyPage = show;
        }
        
        public virtual bool getHasPropertyPage() {
            return this.hasPropertyPage;
        }
        
        public virtual void setHasPropertyPage(bool value) {
            this.hasPropertyPage = value;
        }
        
        /// <summary>
        /// Copies the list into a new InternalToolDefine array. An absent or empty list yields
        /// EMPTY_TOOL_DEFINES.
        /// </summary>
        public virtual com.elrevia.cbuilder.build.toolset.InternalToolDefine[] getInternalDefines() {
            if (((this.iDefines == null) 
                        || (this.iDefines.size() <= 0))) {
                return EMPTY_TOOL_DEFINES;
            }
            java.util.List t = this.iDefines;
            int size = this.iDefines.size();
            return ((com.elrevia.cbuilder.build.toolset.InternalToolDefine[])(t.toArray(new com.elrevia.cbuilder.build.toolset.InternalToolDefine[size])));
        }
        
        /// <summary>
        /// The caller's list is kept by reference, so later changes to it show up in
        /// getInternalDefines. Null is accepted and reads back as EMPTY_TOOL_DEFINES. Its elements
        /// must be InternalToolDefine instances for the typed array copy to succeed.
        /// </summary>
        public virtual void setInternalDefinesList(java.util.List list) {
            this.iDefines = list;
        }
        
        /// <summary>
        /// A null classification is ignored and the previous value kept.
        /// </summary>
        public virtual void setClassification(string classification) {
            if ((classification != null)) {
                this.classification = classification;
            }
        }
        
        public virtual string getClassification() {
            return this.classification;
        }
        
        public virtual string getDependentOf() {
            return this.dependentOf;
        }
        
        /// <summary>
        /// Stores the key of another option. Null, which is the constructor default, clears it.
        /// </summary>
        public virtual void setDependentOf(string optionKey) {
            this.dependentOf = optionKey;
        }
        
        /// <summary>
        /// For example, display name Alpha with enabled text -a gives "Alpha (-a)". A null part
        /// renders as empty text under String.Format.
        /// </summary>
        public override string ToString() {
            return String.Format("{0} ({1})", this.getDisplayName(), this.getEnabledText());
        }

        /// <summary>
        /// Orders by the ToString text using culture-sensitive string comparison. As a result, two
        /// options sharing a key can compare non-zero, while options with equal text but different
        /// keys compare as zero.
        /// </summary>
        public virtual int CompareTo(object obj) {
            return ToString().CompareTo(com.ms.vjsharp.lang.ObjectImpl.toString(obj));
        }
        
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227076)]
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
